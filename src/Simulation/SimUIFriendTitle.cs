/*
 * Wraps a title label and a count label; FriendNum writes the count as num/max, so 3 and 50 show
 * as 3/50.
 */
using UnityEngine;

namespace Simulation {
    public class SimUIFriendTitle : MonoBehaviour {
        [SerializeField]
        private UILabel _labelTitle;
        public UILabel labelTitle {
            get { return _labelTitle; }
        }

        [SerializeField]
        private UILabel _labelFriendNum;

        public string menuTitle {
            set { _labelTitle.text = value; }
        }

        public void FriendNum(int num, int max) {
            _labelFriendNum.text = num.ToString() + "/" + max.ToString();
        }
    }
}
