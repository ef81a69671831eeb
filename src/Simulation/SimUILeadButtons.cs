/*
 * Exposes the main lead buttons and updates their badges: the daily mission count, the event-quest
 * mark, the mission-reward mark and a mission number label. Each setter checks its target for null
 * and skips it when missing, so a layout can leave any badge unassigned.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUILeadButtons : MonoBehaviour
	{
		[SerializeField]
		private SimUIButton			_buttonQuest;
		[SerializeField]
		private SimUIButton			_buttonContest;
		[SerializeField]
		private SimUIButton			_buttonSearch;
		[SerializeField]
		private SimUIButton			_buttonDailyMission;
		[SerializeField]
		private UILabel				_labelDailyMission;
		[SerializeField]
		private GameObject			_goDailyMissionBatch;
		[SerializeField]
		private GameObject			_goMarkEventQuest;
		[SerializeField]
		private GameObject			_goMissionRewardMark;
		[SerializeField]
		private UILabel				_labelMissionNo;

		public SimUIButton buttonQuest
		{
			get
			{
				return _buttonQuest;
			}
		}
		
		public SimUIButton buttonContest
		{
			get
			{
				return _buttonContest;
			}
		}

		public SimUIButton buttonSearch
		{
			get
			{
				return _buttonSearch;
			}
		}

		public SimUIButton buttonDailyMission
		{
			get
			{
				return _buttonDailyMission;
			}
		}

		public int numberDailyMission
		{
			set
			{
				if (_goDailyMissionBatch != null) {
					_goDailyMissionBatch.SetActive(value > 0);
				}
				if (_labelDailyMission != null) {
					// Counts above 999 display as 999, so 1500 shows "999"; the badge itself is
					// active for any positive value.
					_labelDailyMission.text = (value > 999 ? 999 : value).ToString();
				}
			}
		}

		public bool markMissionReward
		{
			set
			{
				if (_goMissionRewardMark != null) {
					_goMissionRewardMark.SetActive(value);
				}
			}
		}

		public bool markEventQuest
		{
			set
			{
				if (_goMarkEventQuest != null) {
					_goMarkEventQuest.SetActive(value);
				}
			}
		}

		public int missionNo
		{
			set
			{
				if (_labelMissionNo != null) {
					// Zero or negative values hide the label, though its text is still written.
					_labelMissionNo.enabled = value > 0;
					_labelMissionNo.text    = value.ToString();
				}
			}
		}
	}
}
