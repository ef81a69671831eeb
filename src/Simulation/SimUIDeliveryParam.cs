/*
 * Holds inspector-assigned labels, buttons and a medal object for a delivery parameter panel and
 * exposes them through properties; Setup resets the gold and medal counts to "0" and the selection
 * label to "0/10".
 */
using UnityEngine;
using DRAROTEC;

using Simulation;

namespace Simulation
{
    public class SimUIDeliveryParam : MonoBehaviour
    {
        [SerializeField]
        private UILabel _gainGoldLabel;

        public UILabel gainGoldLabel {
            get { return _gainGoldLabel; }
            set { _gainGoldLabel = value; }
        }
        
        [SerializeField]
        private UILabel _gainHunterMedalLabel;

        public UILabel gainHunterMedalLabel {
            get { return _gainHunterMedalLabel; }
            set { _gainHunterMedalLabel = value; }
        }

        [SerializeField]
        private UILabel _selectNumberLabel;

        /// <summary>
        /// Exposed as selectNumber, a different name from its backing field _selectNumberLabel.
        /// </summary>
        public UILabel selectNumber {
            get { return _selectNumberLabel; }
            set { _selectNumberLabel = value; }
        }

        [SerializeField]
		private SimUIButton _okButton;
        
		public SimUIButton OkButton {
			get { return _okButton; }
			set { _okButton = value; }
		}

        [SerializeField]
        private SimUIButton _resetButton;

        public SimUIButton ResetButton
        {
            get { return _resetButton; }
            set { _resetButton = value; }
        }

        [SerializeField]
        private GameObject _medalObject;

        /// <summary>
        /// Read-only, unlike the other properties here.
        /// </summary>
        public GameObject medalObject {
			get { return _medalObject; }
		}

		/// <summary>
		/// Writes fixed starting text only; it does not touch the buttons or the medal object.
		/// </summary>
		public void Setup() {
			_gainGoldLabel.text = "0";
			_gainHunterMedalLabel.text = "0";
            _selectNumberLabel.text = "0/10";
		}
	}
}
