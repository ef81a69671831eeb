/*
 * Fills four gear burst plates from a hunter's helmet, armor, gauntlet and weapon, and plays the
 * panel's in and out motion; the player overload forwards its hunter.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// 詳細画面内の防具表示の管理クラス
	/// </summary>
	public class SimUIGearBurstPlates : MonoBehaviour
	{
		[SerializeField]
		private SimUIGearBurstPlate[] _gearPlates;
		[SerializeField]
		private Animation _moveAnimation;

		// Get/Set

		public SimUIGearBurstPlate[] gearPlates
		{
			get
			{
				return _gearPlates;
			}
		}

		//Public Method

		public void MoveAnimation(bool isIn)
		{
			// Activating the object first lets the in clip play on a shown panel; after the out
			// clip the object stays active.
			if (isIn)
			{
				this.gameObject.SetActive(true);
				_moveAnimation.PlayForward("profile_in");
			}
			else
			{
				_moveAnimation.PlayForward("profile_out");
			}
		}

		public bool isMoveAnimation()
		{
			// True while any clip of the move animation is playing.
			if (_moveAnimation.isPlaying)
			{
				return true;
			}
			return false;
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
			_gearPlates[0].Setup(hunterData.helmet);
			_gearPlates[1].Setup(hunterData.armor);
			_gearPlates[2].Setup(hunterData.gauntlet);
			_gearPlates[3].Setup(hunterData.weapon);
		}
	}
}
