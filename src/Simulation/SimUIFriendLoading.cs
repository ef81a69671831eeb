/*
 * Exposes a serialized button reference read-only for other code to use.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIFriendLoading : MonoBehaviour {
        [SerializeField]
        private SimUIButton _button;
        public SimUIButton button {
            get { return _button;}
        }
	}
}
