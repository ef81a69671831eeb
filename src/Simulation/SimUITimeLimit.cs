/*
 * Exposes the inspector-assigned time-limit label so other code can set its text.
 */
using UnityEngine;

namespace Simulation {
	public class SimUITimeLimit : MonoBehaviour {
		[SerializeField]
		private UILabel _labelTimeLimit;
		public UILabel labelTimeLimit { 
			get { return _labelTimeLimit; }
		}
	}
}
