/*
 * Exposes the first Animation found among its children, inactive ones included, or null if none.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIQuestFog : MonoBehaviour {
		private Animation anime_;

		public Animation anime {
			get { return anime_; }
		}

		public void Setup() {
			var animes = GetComponentsInChildren<Animation>( true );
			anime_ = animes.Length > 0 ? animes[ 0 ] : null;
		}
	}
}
