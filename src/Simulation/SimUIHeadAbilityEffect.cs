/*
 * Sets the per-part match and mismatch labels for the helmet's ability effect. If either helmet
 * weapon type matches the equipped weapon, the helmet is shown as matched and armor, gauntlet and
 * weapon are checked for a shared class or family. Otherwise every part shows the weapon mismatch
 * text. SetMismatchVisible and SetMatchVisible set all labels of one kind at once, and InitObject
 * uses them to start from the all-mismatch state.
 */
namespace Simulation
{
    using UnityEngine;
    using DRAROTEC;

    /// <summary>
    /// 装備詳細のヘッド
    /// </summary>
    public class SimUIHeadAbilityEffect : MonoBehaviour
    {
        /// <summary>
        /// Indexes into _matchLabel and _mismatchLabel, so both arrays need at least four entries
        /// ordered helmet, armor, gauntlet, weapon.
        /// </summary>
        private enum WeaponsType : int
        {
			helmet = 0x00,
            Armor = 0x01,
            Gauntlet = 0x02,
            Weapon = 0x03,
            Num = 0x04,
        }

        [SerializeField]
        private UILabel[] _matchLabel;
        [SerializeField]
        private UILabel[] _mismatchLabel;

        //-----------------------------------------------------------------------
        // Function
        //-----------------------------------------------------------------------
        public void InitObject()
        {
            SetMismatchVisible(true, SysTextData.GetText("equip_mismatch_weapon"));
            SetMatchVisible(false, SysTextData.GetText("equip_match_family"));
        }

        /// <summary>
        /// 装備効果を設定する
        /// </summary>
        public void Setup(SimJsonHunterData hunterData)
        {
            InitObject();

            // A helmet with id 1010000000 keeps the reset state and skips all lookups.
            if (hunterData.helmet.id == 1010000000)
            {
                return;
            }

			// Six values are read from the helmet's ability base data: two classes, two families
			// and two weapon types, each compared below.
			int classis1 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1;
			int familia1 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).familia1;
			int classis2 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis2;
			int familia2 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).familia2;
			int weapon1  = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon1;
			int weapon2  = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon2;

            // Either weapon type may match. On a match every mismatch label is reset to the family
            // mismatch text before the parts are checked; without one the weapon mismatch text
            // stays and the method returns.
            if (weapon1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).type ||
				weapon2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).type)
            {
                SetMismatchVisible(true, SysTextData.GetText("equip_mismatch_family"));
                SetMatchVisible(false, SysTextData.GetText("equip_match_family"));
            }
            else
            {
                SetMismatchVisible(true, SysTextData.GetText("equip_mismatch_weapon"));
                SetMatchVisible(false, SysTextData.GetText("equip_match_family"));
                return;
            }

			//-----------------------------------------------------------------------

			// 頭
			_matchLabel[(int)WeaponsType.helmet].gameObject.SetActive(true);
			// The helmet itself always counts as matched once the weapon type matches.
			_matchLabel[(int)WeaponsType.helmet].text = SysTextData.GetText("equip_match_family");
            _mismatchLabel[(int)WeaponsType.helmet].gameObject.SetActive(false);

			// 胴
			if (classis1 == SimBaseDataUtil.GetBaseData(hunterData.armor).classis||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.armor).classis||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.armor).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.armor).familia)
            {
                // A part matches when its class equals either helmet class or its family equals
                // either helmet family. For example, armor whose class equals classis2 matches
                // even if no family agrees. Unmatched parts keep the family mismatch label.
                _matchLabel[(int)WeaponsType.Armor].gameObject.SetActive(true);
                _matchLabel[(int)WeaponsType.Armor].text = SysTextData.GetText("equip_match_family");
                _mismatchLabel[(int)WeaponsType.Armor].gameObject.SetActive(false);
            }

			// 腕
			if (classis1 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).classis ||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).classis ||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).familia)
            {
                _matchLabel[(int)WeaponsType.Gauntlet].gameObject.SetActive(true);
                _matchLabel[(int)WeaponsType.Gauntlet].text = SysTextData.GetText("equip_match_family");
                _mismatchLabel[(int)WeaponsType.Gauntlet].gameObject.SetActive(false);
            }

			// 武器
			if (classis1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).classis ||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).classis ||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).familia)
            {
                _matchLabel[(int)WeaponsType.Weapon].gameObject.SetActive(true);
                _matchLabel[(int)WeaponsType.Weapon].text = SysTextData.GetText("equip_match_family");
                _mismatchLabel[(int)WeaponsType.Weapon].gameObject.SetActive(false);
            }
        }

        private void SetMismatchVisible(bool isVisible, string text)
        {
			// Every label gets both its visibility and its text, so a later call fully overrides
			// an earlier one.
			foreach (UILabel label in _mismatchLabel)
			{
                label.gameObject.SetActive(isVisible);
                label.text = text;
            }
        }

        private void SetMatchVisible(bool isVisible, string text)
        {
			foreach (UILabel label in _matchLabel)
			{
                label.gameObject.SetActive(isVisible);
                label.text = text;
            }
        }
    }
}
