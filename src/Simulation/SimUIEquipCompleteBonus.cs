/*
 * Shows the complete-set bonus for a hunter's four gear pieces. When SimEquipEditUtil reports the
 * set complete, it shows the monster tied to the weapon and that monster's bonus detail; otherwise
 * it shows dashes and the unmatched image.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

    /// <summary>
    /// コンプリートボーナス
    /// </summary>
    public class SimUIEquipCompleteBonus : MonoBehaviour
    {
		[SerializeField]
		private UILabel _compNameLabel;
		[SerializeField]
		private UILabel _compBonusLabel;
        [SerializeField]
        private UISprite _unmuchImage;

        public void InitObject()
        {
			_compBonusLabel.text = string.Empty;
        }

        /// <summary>
        /// Setup.
        /// </summary>
        /// <param name="hunterData">装備一式探し.</param>
        public void Setup(SimJsonHunterData hunterData)
        {
            SimJsonGearBaseData weaponBaseData = SimBaseDataUtil.GetBaseData(hunterData.weapon);

            // Clears the bonus text first; both labels are then overwritten with either the found
            // values or the dash defaults.
            InitObject();

            string monsterName  = "-";
			string bonusText    = "-";
            bool isUnmuch = true;

            if(SimEquipEditUtil.CheckGearComplete(
                weaponBaseData,
                SimBaseDataUtil.GetBaseData(hunterData.helmet),
                SimBaseDataUtil.GetBaseData(hunterData.armor),
                SimBaseDataUtil.GetBaseData(hunterData.gauntlet)))
            {
                // A complete set hides the unmatched image even when the monster lookup fails or
                // returns a dummy, in which case both labels stay as dashes.
                isUnmuch = false;

                // Only the weapon's base data decides which monster and bonus are shown.
                SimJsonMonsterBaseData monsterBaseData = SimBaseDataUtil.GetMonsterBaseData(weaponBaseData.monsterId);
                if (monsterBaseData != null && !monsterBaseData.isDummy)
                {
                    monsterName = monsterBaseData.name;

                    SimJsonGearCompleteBaseData completeBaseData = SimBaseDataUtil.GetGearCompleteBaseData_MonsterID(monsterBaseData.monsterId);
                    if (completeBaseData != null)
                    {
                        bonusText = completeBaseData.detail;
                    }
                }
            }

            _compNameLabel.text = monsterName;
			_compBonusLabel.text = bonusText;
            _unmuchImage.gameObject.SetActive(isUnmuch);
        }
    }
}
