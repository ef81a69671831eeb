/*
 * Exposes the inspector-assigned cut-in Animation so other code can play it.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIMissionCutIn : MonoBehaviour {
		[SerializeField]
		private Animation cutInAnimation_;
		public Animation cutInAnimation {
			get { return cutInAnimation_; }
		}
	}
}
