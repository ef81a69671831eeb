/*
 * Drives a row of three mission tab buttons: write-only properties set each tab's labels, badge
 * count and notice mark by fixed index 0 to 2, and Setup highlights one tab.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIDailyMissionTab : MonoBehaviour {
		[SerializeField]
		GameObject	_goInactive;
		[SerializeField]
		UILabel		_labelInactive;
		public GameObject goInactive {
			get { return _goInactive; }
		}
		/// <summary>
		/// Writes the number into the inactive label through the mission_clear_open2 text.
		/// </summary>
		public int	openMission {
			set { 
				_labelInactive.text = SysTextData.GetText("mission_clear_open2", new string[]{value.ToString()}); }
		}
		
		/// <summary>
		/// The arrays default to length 3, but the inspector can change that; the badge setters
		/// always use indices 0 to 2.
		/// </summary>
		[SerializeField] SimUIEquipTabIcon[]	_tabButton = new SimUIEquipTabIcon[3];
		public SimUIEquipTabIcon[] tabButton { get { return _tabButton; } set { _tabButton = value; } }

		[SerializeField]
		UILabel[]	_labelTab0 = new UILabel[3];
		public string tabText0 {
			// Every label in the array gets the same text.
			set { for (int i = 0; i < _labelTab0.Length; ++i) _labelTab0[i].text = value; }
		}
		[SerializeField]
		UILabel[]	_labelTab1 = new UILabel[3];
		public string tabText1 {
			set { for(int i = 0; i < _labelTab1.Length; ++i) _labelTab1[i].text = value; }
		}
		[SerializeField]
		UILabel[]	_labelTab2 = new UILabel[3];
		public string tabText2 {
			set { for(int i = 0; i < _labelTab2.Length; ++i) _labelTab2[i].text = value; }
		}

		[SerializeField]
		GameObject[]	_goBadge = new GameObject[3];
		[SerializeField]
		UILabel[]		_labelBadgeNum = new UILabel[3];
		[SerializeField]
		GameObject[]	_goBadgeNotice = new GameObject[3];
		/// <summary>
		/// The badge is shown only for counts above zero; the label is updated even when it is
		/// hidden.
		/// </summary>
		public int tabBadgeNum0 {
			set {
				_goBadge[0].SetActive(value > 0);
				_labelBadgeNum[0].text = value.ToString();
			}
		}
		public int tabBadgeNum1 {
			set {
				_goBadge[1].SetActive(value > 0);
				_labelBadgeNum[1].text = value.ToString();
			}
		}
		public int tabBadgeNum2 {
			set {
				_goBadge[2].SetActive(value > 0);
				_labelBadgeNum[2].text = value.ToString();
			}
		}
		/// <summary>
		/// true hides the count badge, but false only hides the notice; setting a count above zero
		/// after this shows the count badge again.
		/// </summary>
		public bool tabBadgeNotice0 {
			set {
				_goBadgeNotice[0].SetActive(value);
				if (value) _goBadge[0].SetActive(false);
			}
		}
		public bool tabBadgeNotice1 {
			set {
				_goBadgeNotice[1].SetActive(value);
				if (value) _goBadge[1].SetActive(false);
			}
		}
		public bool tabBadgeNotice2 {
			set {
				_goBadgeNotice[2].SetActive(value);
				if (value) _goBadge[2].SetActive(false);
			}
		}
		/// <summary>
		/// Every tab is first set to Active or Dark, then tab type is set to Select, so type must
		/// be a valid index.
		/// </summary>
		public void Setup(int type, bool isActive = false) {
			for(int i = 0; i < _tabButton.Length; ++i) {
				if (isActive) {
					_tabButton[i].Setup(SimEquipTabType.Active);
				} else {
					_tabButton[i].Setup(SimEquipTabType.Dark);
				}
			}
			_tabButton[type].Setup(SimEquipTabType.Select);
		}
	}
}
