/*
 * Exposes the reward panel's slots, gold animation, empty label and time-bonus parts. It writes
 * the gold count and the target-time text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIResultReward : MonoBehaviour
	{
		[SerializeField]
		private Transform[]				_trsReward;
		[SerializeField]
		private UILabel					_labelGold;
		[SerializeField]
		private Animation				_animGold;
		[SerializeField]
		private UILabel					_labelEmpty;
		[SerializeField]
		private UILabel					_labelContinue;
		[SerializeField]
		private UILabel					_labelTimeBonus;
		
		[SerializeField]	private GameObject			_bonusTime;
		[SerializeField]	private UISprite			_sprTimeIcon;
		[SerializeField]	private UILabel				_labelTargetTime;

		public Transform[] trsReward {
			get { return _trsReward; }
		}
		public int numGold {
			set { _labelGold.text = value.ToString(); }
		}
		public Animation animGold {
			get { return _animGold; }
		}
		public UILabel labelEmpty {
			get { return _labelEmpty; }
		}
		public bool dispTimeBonus {
			set { 
				// Exactly one of the time-bonus and continue labels is enabled.
				_labelTimeBonus.enabled = value;
				_labelContinue.enabled = !value; 
			}
		}

		public GameObject bonusTime {
			get { return _bonusTime; }
		}
		public UISprite sprTimeIcon {
			get { return _sprTimeIcon; }
		}
		public UILabel labelTargetTime {
			get { return _labelTargetTime; }
		}
		//目標タイム
		public void targetTime(int time){
			// time is in milliseconds. For 83456, msec is 45 hundredths, min is 1 and sec is 23;
			// quest_detail_score gets 01 and 23, ".45" is appended, and the whole is wrapped by
			// result_clear_time.
			int msec			= time % 1000 /10;
			int sec				= time / 1000;
			int min				= sec  / 60;
			sec					= sec  % 60;
			var timeText		= SysTextData.GetText("quest_detail_score",min.ToString("00"),sec.ToString("00")) + "." + msec.ToString("00");
			_labelTargetTime.text = SysTextData.GetText("result_clear_time",timeText);
		}
	}
}
