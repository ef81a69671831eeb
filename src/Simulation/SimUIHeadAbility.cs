/*
 * Shows the helmet's class fit summary in the equipment detail. It shows the weapon type the
 * helmet favors as an icon, and a class caption that adds the family text for ultra awakenings.
 * When the equipped weapon is of that type, it also marks each piece whose monster class matches
 * the helmet's first class. InitObject resets to the unfitted state, and Setup always starts from
 * it.
 */
namespace Simulation
{
    using UnityEngine;
    using DRAROTEC;

    /// <summary>
    /// 装備詳細のヘッド
    /// </summary>
    public class SimUIHeadAbility : MonoBehaviour
    {
        /// <summary>
        /// The part order head, armor, gauntlet, weapon matches the _fitPartsLabel indexes 0 to 3
        /// set in Setup.
        /// </summary>
        private enum GearType : int
        {
            Head = 0x00,
            Armor = 0x01,
            Gauntlet = 0x02,
            Weapon = 0x03,
            Num = 0x04,
        }

        [SerializeField]
        private GameObject _fitObject;
        [SerializeField]
        private UISprite _fitWeaponSprite;
        [SerializeField]
        private GameObject _noneFitObject;
        [SerializeField]
        private UILabel[] _fitPartsLabel;
        [SerializeField]
        private UILabel _classLabel;
        [SerializeField]
        private UILabel _titleClassLabel;

		//-----------------------------------------------------------------------
		// Function
		//-----------------------------------------------------------------------
		public void InitObject()
        {
            _fitObject.SetActive(false);
            _noneFitObject.SetActive(true);
            // Hides every fit part label, so only the ones Setup re-enables stay shown.
            for (int i = 0; i < _fitPartsLabel.Length; i++)
            {
                _fitPartsLabel[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 装備詳細を設定する
        /// </summary>
        /// <param name="hunterData">表示するハンターデータ</param>
        public void Setup(SimJsonHunterData hunterData)
        {
            SimJsonGearBaseData headGearBase = SimBaseDataUtil.GetBaseData(hunterData.helmet);

            InitObject();

            // SetupGearSprite is called with one argument, so affectType is 0 and a bow helmet
            // ability gets the plain bow sprite.
            _fitWeaponSprite.spriteName = SetupGearSprite(SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon1);

            // With no awake entries only the class caption is written and the method returns, so
            // the fit markers stay in the reset state.
            if (headGearBase.awake.Length == 0)
            {
                _titleClassLabel.text = SysTextData.GetText("equip_fit_class");
                _classLabel.text = headGearBase.classisText;
                return;
            }
            else
            {
                // awakeCount must be a valid index into awake. An ultra awakening switches to the
                // class-and-family caption, with both texts on two lines.
                if (headGearBase.awake[hunterData.helmet.awakeCount].isUltra)
                {
                    _titleClassLabel.text = SysTextData.GetText("equip_fit_class_family");
                    _classLabel.text = headGearBase.classisText + "\n" + headGearBase.familiaText;
                }
                else
                {
                    _titleClassLabel.text = SysTextData.GetText("equip_fit_class");
                    _classLabel.text = headGearBase.classisText;
                }
            }

            // Only weapon1 of the helmet ability is compared here; a weapon type match swaps in
            // the fit object and then checks each piece.
            if (SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).type)
            {
                _fitObject.SetActive(true);
                _noneFitObject.SetActive(false);

                // Each piece is marked when its monster's class equals the helmet ability's
                // classis1. For example, if armor and weapon match but helmet and gauntlet do not,
                // only labels 1 and 3 are shown.
                if (SimMonsterUtil.GetMonsterBaseData(SimBaseDataUtil.GetBaseData(hunterData.helmet).monsterId).classis == SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1)
                {
                    _fitPartsLabel[0].gameObject.SetActive(true);
                }
                if (SimMonsterUtil.GetMonsterBaseData(SimBaseDataUtil.GetBaseData(hunterData.armor).monsterId).classis == SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1)
                {
                    _fitPartsLabel[1].gameObject.SetActive(true);
                }
                if (SimMonsterUtil.GetMonsterBaseData(SimBaseDataUtil.GetBaseData(hunterData.gauntlet).monsterId).classis == SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1)
                {
                    _fitPartsLabel[2].gameObject.SetActive(true);
                }
                if (SimMonsterUtil.GetMonsterBaseData(SimBaseDataUtil.GetBaseData(hunterData.weapon).monsterId).classis == SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1)
                {
                    _fitPartsLabel[3].gameObject.SetActive(true);
                }
            }
        }

		/// <summary>
		/// Same mapping as in the ability plates panel: weapon type to sprite, bow variants chosen
		/// by affectType, and an empty string for any other type.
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
