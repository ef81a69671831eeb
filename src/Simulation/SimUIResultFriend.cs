/*
 * Holds the friend panel's Inspector-assigned title label, array of root transforms and close
 * button, and returns them through read-only properties.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIResultFriend : MonoBehaviour
	{
		[SerializeField] private	UILabel							_labelTitle;
		[SerializeField] private	Transform[]						_rootFriends;
		[SerializeField] private	SimUIButton						_buttonClose;

		public UILabel labelTitle {
			get { return _labelTitle; }
		}
		public Transform[] rootFriends {
			get { return _rootFriends; }
		}
		public SimUIButton buttonClose {
			get { return _buttonClose; }
		}
	}
}
