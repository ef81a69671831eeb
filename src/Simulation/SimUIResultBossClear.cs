/*
 * Gives callers the boss-clear animation, and setting clearDetail replaces the text of the detail
 * label.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIResultBossClear : MonoBehaviour
	{
		[SerializeField]
		private Animation				_animationClear;
		[SerializeField]
		private UILabel					_labelClearDetail;
		
		public Animation animationClear {
			get { return _animationClear; }
		}
		public string clearDetail {
			set { _labelClearDetail.text = value; }
		}
	}
}
