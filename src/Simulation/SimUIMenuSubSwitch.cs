/*
 * Holds the sub-menu switch button and its sprite for other code to reach.
 */
namespace Simulation
{
    using UnityEngine;
    using DRAROTEC;

    /// <summary>
    /// サブメニュー管理クラス
    /// </summary>
    public class SimUIMenuSubSwitch : MonoBehaviour
    {
        [SerializeField]
        private SimUIButton _switchButton;
        [SerializeField]
        private UISprite _switchSprite;
        
        /// <summary>
        /// サブメニュースイッチボタン
        /// </summary>
        public SimUIButton switchButton
        {
            get
            {
                return _switchButton;
            }

            set
            {
                // The button is replaced only when one is already assigned. While the field is
                // null, any assignment is ignored, so it has to be set in the inspector first.
                if (_switchButton != null)
                {
                    _switchButton = value;
                }
            }
        }

        /// <summary>
        /// サブメニュースプライト
        /// </summary>
        public UISprite switchSprite
        {
            get
            {
                return _switchSprite;
            }
        }
    }
}
