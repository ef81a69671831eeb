/*
 * Fills one list row with an icon built from a gear id and level plus a main and a sub label, and
 * exposes both the row's own button and the icon's button.
 */
using UnityEngine;

namespace Simulation {
	public class SimUICommonListIcon : MonoBehaviour {
        [SerializeField] private UILabel _labelText;
        [SerializeField] private UILabel _labelSubText;
        [SerializeField] private SimUICommonIcon _commonIcon;
        [SerializeField] private SimUIButton _button;
        public SimUIButton button { get { return _button; } }
        public SimUIButton buttonIcon { get { return _commonIcon.button; } }

        /// <summary>
        /// level defaults to 0 and goes straight to the icon together with gearId.
        /// </summary>
        public void Setup(int gearId, string text, string subText, int level = 0) {
            _commonIcon.Setup(gearId, level);
            _labelText.text = text;
            _labelSubText.text = subText;
        }
    }
}
