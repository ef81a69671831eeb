/*
 * Record prompt view whose mic state lives in the mic sprite's enabled flag. Writing toggleMic
 * keeps the sprite, the stored useMic and the recorder in step. A mic error from the recorder
 * while the view exists turns the toggle off.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUILobiRecDialog : MonoBehaviour
    {
        [SerializeField]
        SimUIButton _buttonOK;
        public SimUIButton buttonOK { get { return _buttonOK; } }

        [SerializeField]
        SimUIButton _buttonCancel;
        public SimUIButton buttonCancel { get { return _buttonCancel; } }

        [SerializeField]
        SimUIButton _buttonMic;
        public SimUIButton buttonMic { get { return _buttonMic; } }

        [SerializeField]
        UISprite _spriteMic;

        [SerializeField]
        Animation _anime;
        public Animation anime { get { return _anime; } }


        public bool toggleMic
        {
            get { return _spriteMic.enabled; }
            set
            {
                _spriteMic.enabled = value;
                SimLobiSetting.useMic = value;
                SimLobiSetting.SetMicEnable(value);
            }
        }

        void Start()
        {
            DRAROTEC.SysLobiRec.onMicEnableError += OnMicEnableError;
        }
        void OnDestroy()
        {
            DRAROTEC.SysLobiRec.onMicEnableError -= OnMicEnableError;
        }
        private void OnMicEnableError(string message)
        {
            toggleMic = false;
        }
    }
}
