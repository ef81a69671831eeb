/*
 * Records whether gear or monster is selected and shows the matching object while hiding the
 * other.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// 防具(武器限定)詳細画面モデル切替サブメニュー
    /// </summary>
    public class SimUIDetailModelSubSwitch : MonoBehaviour
    {
        private bool isSelectGear_;

        [SerializeField]
        private SimUIButton _switchButton;
        [SerializeField]
        private GameObject _gearObject;
        [SerializeField]
        private GameObject _monsterObject;

        public SimUIDetailModelSubSwitch()
        {
            // Starts with gear selected, but neither object is toggled until SetButtonObject is
            // called.
            isSelectGear_ = true;
        }

        public SimUIButton switchButton
        {
            get{ return _switchButton; }
            set
            {
                // Assignment only happens when a button is already set, so a null field can never
                // be filled through this setter.
                if (_switchButton != null)
                {
                    _switchButton = value;
                }
            }
        }

        public bool isSelectGear
        {
            get{ return isSelectGear_; }
        }

        public void SetButtonObject(bool isGear)
        {
            isSelectGear_ = isGear;
            _gearObject.SetActive(isSelectGear_);
            _monsterObject.SetActive(!isSelectGear_);
        }
    }
}
