/*
 * Shows an item's sprite looked up by item id, plus a button that Initialize makes enabled and
 * displayed.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIItemIcon : MonoBehaviour
    {
        [SerializeField]
        private UISprite _spriteIcon;
        [SerializeField]
        private SimUIButton _button;

        public SimUIButton button { get { return _button; } }

        public void Setup(int itemId)
        {
            _spriteIcon.spriteName = SimIconUtil.GetItemIconName(itemId);
        }

        public void Initialize()
        {
            button.isEnable = button.isDisplay = true;
        }
    }
}
