/*
 * Settings panel with one row of buttons per LobiSettingType, indexed by the enum value. Start
 * numbers each button and routes its presses to onPress as a type plus an on/off value. Setup
 * repaints every row from the stored settings. A row is enabled only when the recorder supports it
 * and, except for UseRecord, when recording is on.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUILobiSetting : MonoBehaviour
    {
        [System.Serializable]
        public class ButtonInfo
        {
            /// <summary>
            /// Parallel arrays: _spriteButton must be at least as long as _buttons, because
            /// setupButton indexes both by the same position. A null sprite is skipped.
            /// </summary>
            public SimUIButton[] _buttons;
            public UISprite[] _spriteButton;
        }

        [SerializeField]
        ButtonInfo[] _buttonInfo;
        
        //--------------------------------------------------------------------
        /**
        *   @fn     void Setup()
        *   @brief  setup
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public void Setup()
        {
            setupButton( LobiSettingType.UseRecord, SimLobiSetting.useRecord, DRAROTEC.SysLobiRec.isSupported );
            setupButton( LobiSettingType.RecordQuest, SimLobiSetting.recordQuest, DRAROTEC.SysLobiRec.isSupported && SimLobiSetting.useRecord );
            setupButton( LobiSettingType.RecordGacha, SimLobiSetting.recordGacha, DRAROTEC.SysLobiRec.isSupported && SimLobiSetting.useRecord );
            setupButton( LobiSettingType.UseMic, SimLobiSetting.useMic, DRAROTEC.SysLobiRec.isSupported && SimLobiSetting.useRecord );
            setupButton( LobiSettingType.UseWipe, SimLobiSetting.useWipe, DRAROTEC.SysLobiRec.isSupported && SimLobiSetting.useRecord && DRAROTEC.SysLobiRec.isWipeSupported );
            // Preview has no stored value, so its first button is always painted as chosen. The
            // row is enabled only when a movie exists.
            setupButton( LobiSettingType.Preview, true, DRAROTEC.SysLobiRec.isSupported && SimLobiSetting.useRecord && SimLobiSetting.hasMovie );
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void setupButton(LobiSettingType type, bool value, bool enable)
        *   @brief  setupButton
        *   @param  (LobiSettingType type)
        *   @param  (bool value)
        *   @param  (bool enable)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void setupButton( LobiSettingType type, bool value, bool enable )
        {
            int t = (int)type;
            // Button 0 stands for on and button 1 for off. The chosen button is green for on or
            // red for off, and the rest are gray. For example, value false paints button 1 red and
            // button 0 gray.
            int index = value ? 0 : 1;
            for ( int i = 0; i < _buttonInfo[t]._buttons.Length; ++i )
            {
                _buttonInfo[t]._buttons[i].isEnable = enable;
                if ( _buttonInfo[t]._spriteButton[i] != null )
                {
                    _buttonInfo[t]._spriteButton[i].spriteName = i != index ? "btn_option_notice_glay" : ( i == 0 ? "btn_option_notice_green" : "btn_option_notice_red" );
                }
            }
        }

        public event System.Action<LobiSettingType, bool> onPress;
        //--------------------------------------------------------------------
        /**
        *   @fn     void onPressButton_(int buttonNo)
        *   @brief  onPressButton_
        *   @param  buttonNo
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void onPressButton_( int buttonNo )
        {
            // Decodes the number set in Start. For example, 3001 gives row 3, button 1, reported
            // as false because only button 0 means true.
            int t = buttonNo / 1000;
            int index = buttonNo % 1000;

            if ( onPress != null ) { onPress( (LobiSettingType)t, index == 0 ); }
        }

        void Start()
        {
            for ( int i = 0; i < _buttonInfo.Length; ++i )
            {
                for ( int j = 0; j < _buttonInfo[i]._buttons.Length; ++j )
                {
                    // Packs row and position as row*1000 + position, which holds only while each
                    // row has fewer than 1000 buttons.
                    _buttonInfo[i]._buttons[j].buttonNo = i * 1000 + j;
                    _buttonInfo[i]._buttons[j].onPressOn += onPressButton_;
                }
            }
        }
    }
}
