/*
 * Moves each living hunter in rank order 5 units along z, then waits half a second before ending.
 */
using System.Collections;
using UnityEngine;

namespace Rpg.Battle.MicroThread {

	public class MoveStageSequence : MicroThread {

		public MoveStageSequence (
			BattleMaster battleMaster
		) {
			task = Build(battleMaster);
		}

		private IEnumerator Build(BattleMaster battleMaster) {

			int leaderId = -1;
			foreach (var hunter in battleMaster.HunterRankList) {
				if (hunter.Status.IsAlive) {
					float delayTime = 0.3f;
					// The first living hunter starts at once, and the rest start after 0.3
					// seconds.
					if (leaderId < 0) {
						delayTime = 0f;
						leaderId = hunter.Id;
					}
					var root = hunter.View.transform;
					hunter.MoveRound ( battleMaster,
						root.position,
			            root.position + new Vector3(0f, 0f, 5f),
						delayTime, null
					);
				}
			}

			float startTime = Time.time;

			while (Time.time - startTime < 0.5f) {
				yield return null;
			}
		}
	}

}
