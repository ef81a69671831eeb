/*
 * Drives a two-panel gear comparison dialog: the left panel shows the current gear and the right
 * panel shows the candidate. The right panel is tinted against the current gear. Setup also sets
 * the ability title text, using the head-ability text when the current gear is head type. SetupOrb
 * does only the panel filling and tinting. The OK and Cancel buttons are exposed for the caller to
 * wire up.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIEquipGearChangeWindow : MonoBehaviour
    {
        /// <summary>
        /// Indices into _gearChangeParams; Num is the panel count.
        /// </summary>
        private enum GearParamType
        {
            Left = 0,
            Right,
            Num
        }

        [SerializeField]
        private SimUIEquipGearChangeParam[] _gearChangeParams;

        [SerializeField]
        private SimUIButton _buttonOk;

        [SerializeField]
        private SimUIButton _buttonCancel;
        
        [SerializeField]
        private UILabel[] _labelAbilityTitle;

        public SimUIEquipGearChangeParam[] equipPlates
        {
            get
            {
                return _gearChangeParams;
            }
        }

        public SimUIButton buttonOk
        {
            get
            {
                return _buttonOk;
            }
        }

        public SimUIButton buttonCancel
        {
            get
            {
                return _buttonCancel;
            }
        }
        //構築.
        public void Setup(SimJsonGearData baseGearData, SimJsonGearData changeGearData)
        {
            _gearChangeParams[(int)GearParamType.Left].Setup(baseGearData);
            _gearChangeParams[(int)GearParamType.Right].Setup(changeGearData);
            // Only the right panel is tinted, comparing the candidate against the current gear
            // passed as the target.
            _gearChangeParams[(int)GearParamType.Right].SetupColor(baseGearData, changeGearData);

            foreach (var label in _labelAbilityTitle)
            {
                // The text key depends on the current gear's type, not the candidate's, and every
                // title label gets the same text.
                label.text = DRAROTEC.SysTextData.GetText(SimBaseDataUtil.GetBaseData(baseGearData).type == GameDef.GEAR_TYPE_G_HEAD ? "common_head_ability" : "common_ability", new string[0]);    
            }
            
        }
        
        //構築.
        public void SetupOrb(SimJsonGearData baseGearData, SimJsonGearData changeGearData)
        {
            _gearChangeParams[(int)GearParamType.Left].Setup(baseGearData);
            _gearChangeParams[(int)GearParamType.Right].Setup(changeGearData);
            _gearChangeParams[(int)GearParamType.Right].SetupColor(baseGearData, changeGearData);
        }
    }
}
