/*
 * Drives the gear ability panel. Setup fills four SimUIGearAbilityPlate entries from a hunter's
 * helmet, armor, gauntlet and weapon in that order, then passes the hunter to the head ability
 * effect view. MoveAnimation slides the panel in or out, and isMoveAnimation lets callers wait for
 * that clip to finish.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// 装備の詳細を表示する管理クラス
	/// </summary>
	public class SimUIGearAbilityPlates : MonoBehaviour
	{
		[SerializeField]
		private SimUIGearAbilityPlate[] _abilityPlates;
		[SerializeField]
		private Animation _moveAnimation;

		[SerializeField]
		private SimUIHeadAbilityEffect _abilityEffect;

		// Get/Set

		public SimUIGearAbilityPlate[] abilityPlates
		{
			get
			{
				return _abilityPlates;
			}
		}

		//Public Method

		public void MoveAnimation(bool isIn)
		{
			// The object is activated before the in clip plays so the clip runs on a visible
			// panel; the out clip leaves it active.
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
			// Helmet
			_abilityPlates[0].Setup(hunterData.helmet);
			// Armor
			_abilityPlates[1].Setup(hunterData.armor);
			// Gauntlet
			_abilityPlates[2].Setup(hunterData.gauntlet);
			// Weapon
			_abilityPlates[3].Setup(hunterData.weapon);

			// Effect
			_abilityEffect.Setup(hunterData);
		}

		//Manager Function

		public void Update()
		{
		}

		/// <summary>
		/// Maps a weapon gear type to its icon sprite name. Bow types pick a variant for affectType
		/// 8, 9 or 22, the default 0 gives the plain bow sprite, and any non-weapon type returns an
		/// empty string.
		/// </summary>
		private string SetupGearSprite(int type, int affectType = 0)
		{
			switch (type)
			{
				case GameDef.GEAR_TYPE_W_T_SWORD://"Twin Sword":
					return "spr_icon_twinsword";
				case GameDef.GEAR_TYPE_W_LANCE://"Lance":
					return "spr_icon_lance";
				case GameDef.GEAR_TYPE_W_HAMMER://"Hammer":
					return "spr_icon_hammer";
				case GameDef.GEAR_TYPE_W_L_SWORD://"Sword":
					return "spr_icon_sword";
				case GameDef.GEAR_TYPE_W_BOW://"Bowgun":
					if (affectType == 8)
					{
						return "spr_icon_bow_poison";
					}
					else if (affectType == 9)
					{
						return "spr_icon_bow_blind";
					}
					else if (affectType == 22)
					{
						return "spr_icon_bow_weak";
					}
					else
					{
						return "spr_icon_bow";
					}
				default:
					break;
			}

			// アイコンが特定できない場合は空を返す
			return string.Empty;
		}
	}
}
