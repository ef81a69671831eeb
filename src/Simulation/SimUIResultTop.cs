/*
 * Write-only setters push gold, experience, remaining experience, level and experience progress
 * into the top labels and slider. The level gets a "Lv." prefix, e.g. 12 shows "Lv.12", and
 * expRate is passed unchanged to the slider.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIResultTop : MonoBehaviour
	{
		[SerializeField]
		private UILabel					_labelGold;
		[SerializeField]
		private UILabel					_labelExp;
		[SerializeField]
		private UILabel					_labelLevel;
		[SerializeField]
		private UILabel					_labelExpLeft;
		[SerializeField]
		private UISlider				_sliderExp;
		[SerializeField]
		private UILabel					_labelConti;
		[SerializeField]
		private UILabel					_labelContiGold;
		[SerializeField]
		private Animation				_animContiNum;

		public int gold {
			set { _labelGold.text = value.ToString(); }
		}
		public int exp {
			set { _labelExp.text = value.ToString(); }
		}
		public int level {
			set { _labelLevel.text = "Lv." + value.ToString(); }
		}
		public int expLeft {
			set { _labelExpLeft.text = value.ToString(); }
		}
		public float expRate {
			set { _sliderExp.value = value; }
		}
	}
}
