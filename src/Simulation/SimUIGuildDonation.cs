/*
 * Holds the donation screen's labels, inputs, sliders and buttons as assigned in the inspector,
 * and exposes them read-only to the donation window, which fills and watches them.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIGuildDonation : MonoBehaviour
    {
        [SerializeField]
        private UILabel mGuildDonation;			// 0.ギルド寄付

        [SerializeField]
        private UILabel mGold;					// 1.所持ギルド資金

        [SerializeField]
        private UILabel mMedal;					// 2.所持ギルドメダル

        [SerializeField]
        private UILabel mHaveMedalLabel;		// 3.所持メダル数

        [SerializeField]
        private UILabel mHaveGoldLabel;		    // 4.所持金

        /// <summary>
        /// Holds the amount as text; the window parses it and clamps it to the player's holding.
        /// </summary>
        [SerializeField]
        private UIInput mInputMedal;		    // 5.メダル入力

        [SerializeField]
        private UIInput mInputGold;		        // 6.ゴールド入力

        /// <summary>
        /// The window treats slider values as a fraction of the holding, from 0 to 1.
        /// </summary>
        [SerializeField]
        private UISlider mSliderMedal;		    // 7.メダルスライダー

        [SerializeField]
        private UISlider mSliderGold;		    // 8.ゴールドスライダー

        /// <summary>
        /// The window disables these buttons when the matching holding is zero.
        /// </summary>
        [SerializeField]
        private SimUIButton mMedalDonationButton;		    // 9.メダル寄付ボタン

        [SerializeField]
        private SimUIButton mGoldDonationButton;	        // 10.ゴールド寄付ボタン

        /// <summary>
        /// goldLabelText and medalLabelText show the guild's totals, while the haveGold and
        /// haveMedal labels show the player's own holdings.
        /// </summary>
        public UILabel goldLabelText { get { return mGold; } }
        public UILabel medalLabelText { get { return mMedal; } }
        public UILabel haveMedalLabelText { get { return mHaveMedalLabel; } }
        public UILabel haveGoldLabelText { get { return mHaveGoldLabel; } }
        public UIInput inputMedal { get { return mInputMedal; } }
        public UIInput inputGold { get { return mInputGold; } }
        public UISlider sliderMedal { get { return mSliderMedal; } }
        public UISlider sliderGold { get { return mSliderGold; } }

        public SimUIButton buttonMedal { get { return mMedalDonationButton; } }
        public SimUIButton buttonGold { get { return mGoldDonationButton; } }
    }
}
