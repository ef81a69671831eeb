/*
 * Fills four SimUIDetailEquipPlate components from one hunter's gear in the fixed order weapon,
 * helmet, armor, gauntlet; the player overload just forwards its hunter.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// 装備の詳細を表示する管理クラス
	/// </summary>
	public class SimUIDetailEquipPlates : MonoBehaviour
	{
		/// <summary>
		/// Must hold at least four plates; indexes 0 to 3 are used and any extra plates are left
		/// untouched.
		/// </summary>
		[SerializeField]
		private SimUIDetailEquipPlate[] _equipPlates;

		//-----------------------------------------------------------------------
		// Get/Set
		//-----------------------------------------------------------------------
		public SimUIDetailEquipPlate[] equipPlates
		{
			get
			{
				return _equipPlates;
			}
		}

		/// <summary>
		/// 防具詳細を設定する
		/// </summary>
		/// <param name="playerData">表示する防具データ</param>
		public void Setup(SimJsonPlayerData playerData)
		{
			Setup(playerData.hunter);
		}

		/// <summary>
		/// 防具詳細を設定する
		/// </summary>
		/// <param name="hunterData">表示する防具データ</param>
		public void Setup(SimJsonHunterData hunterData)
		{
			// Weapon
			_equipPlates[0].Setup(hunterData.weapon);
			// Helmet
			_equipPlates[1].Setup(hunterData.helmet);
			// Armor
			_equipPlates[2].Setup(hunterData.armor);
			// Gauntlet
			_equipPlates[3].Setup(hunterData.gauntlet);
		}
	}
}
