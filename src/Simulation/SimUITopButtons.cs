/*
 * Exposes the top bar buttons and sets their count badges for presents, the mini menu and daily
 * missions. Each badge shows only for a positive count, with the raw number in its label.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUITopButtons : MonoBehaviour
	{
		[SerializeField]
		private SimUIButton			_buttonRepeatQuest;
		[SerializeField]
		private SimUIButton			_buttonPresent;
		[SerializeField]
		private UILabel				_labelPresent;
		[SerializeField]
		private GameObject			_goPresentBatch;
		[SerializeField]
		private SimUIButton			_buttonMiniMenu;
		[SerializeField]
		private UILabel				_labelMiniMenu;
		[SerializeField]
		private GameObject			_goMiniMenuBatch;
		[SerializeField]
		private SimUIButton			_buttonDailyMission;
		[SerializeField]
		private UILabel				_labelDailyMission;
		[SerializeField]
		private GameObject			_goDailyMissionBatch;

		public SimUIButton buttonRepeatQuest
		{
			get
			{
				return _buttonRepeatQuest;
			}
		}

		public SimUIButton buttonPresent
		{
			get
			{
				return _buttonPresent;
			}
		}

		public int numberPresent
		{
			set
			{
				// The present and mini menu setters use their objects without null checks, so
				// those fields must be assigned; only the daily mission badge and label may be
				// left empty.
				_goPresentBatch.SetActive(value > 0);
				_labelPresent.text = value.ToString();
			}
		}

		public SimUIButton buttonMiniMenu
		{
			get
			{
				return _buttonMiniMenu;
			}
		}

		public int numberMiniMenu
		{
			set
			{
				_goMiniMenuBatch.SetActive(value > 0);
				_labelMiniMenu.text = value.ToString();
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
					// No 999 cap is applied here, unlike in SimUILeadButtons.
					_labelDailyMission.text = value.ToString();
				}
			}
		}
	}
}
