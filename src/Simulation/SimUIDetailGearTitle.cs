/*
 * Fills a gear's title labels and kind sprite from the base data looked up for that gear.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// 防具(武器限定)詳細ウィンドウタイトル
    /// </summary>
    public class SimUIDetailGearTitle : MonoBehaviour
    {
        [SerializeField]
        private UILabel _labelClassis;

        [SerializeField]
        private UILabel _labelFamilia;

        [SerializeField]
        private UILabel _labelRarity;

        [SerializeField]
        private UILabel _labelName;

        [SerializeField]
        private UILabel _labelKind;

        [SerializeField]
        private UISprite _spriteKind;


        public void Setup(SimJsonGearData gearData)
        {
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData);
            // When no base data is found, the method returns and the labels keep their earlier
            // values.
            if (!DRAROTEC.SysDebug.VerifyNotNull(baseData))
            {
                return;
            }
            _labelClassis.text = baseData.classisText;
            _labelFamilia.text = baseData.familiaText;
            // The rarity number is passed as text into the "common_rarity" string.
            _labelRarity.text = DRAROTEC.SysTextData.GetText(
                "common_rarity", baseData.rarity.ToString());
            _labelName.text = baseData.name;
            _labelKind.text = baseData.attackType.ToString();
            _spriteKind.spriteName = SimIconUtil.GetEquipIconName(baseData);
        }
    }
}
