/*
 * Ranking button whose sprite switches between the self-ranking image and the top-ranking image
 * according to buttonType.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingButtons : MonoBehaviour
	{
		private RankingButtonType buttonType_;

		[SerializeField]
		private SimUIButton		_button;
		[SerializeField]
		private UISprite		_spriteButton;
		
		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}

		public RankingButtonType buttonType
		{
			get
			{
				return buttonType_;
			}

			set
			{
				// The sprite is refreshed only on a real change, which is why Start applies it
				// once for the initial value.
				if (buttonType_ != value) {
					buttonType_ = value;
					updateSprite_();
				}
			}
		}

		void Start()
		{
			updateSprite_();
		}

		private void updateSprite_()
		{
			_spriteButton.spriteName = buttonType_ == RankingButtonType.Self ? "btn_main_ranking_myself" : "btn_main_ranking_top1";
		}
	}
}
