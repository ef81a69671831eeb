/*
 * Shows the defeat result: living battlers go idle, and after two seconds the failure view and
 * sound start. The sequence ends after four seconds or on any key press.
 */
using System.Collections;
using Rpg.Battle.Data;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.MicroThread {

	public class ResultFailureSequence : MicroThread {

		public ResultFailureSequence (
			BattleMaster battleMaster
		) {
			task = Build(battleMaster);
		}

		private IEnumerator Build(BattleMaster battleMaster) {

			foreach (var battler in battleMaster.BattlerList) {
				battler.SetActivity(battleMaster, "IdleAction");
				if (battler is Hunter) {
					var hunter = battler.Cast<Hunter>();
					// Captured hunters and dead battlers keep their state, and only their activity
					// is reset.
					if (hunter.Status.IsAlive && !hunter.Status.IsCaptured) {
						battler.SetState(battleMaster, "OnIdle");
					}
				} else if (battler is Monster) {
					var monster = battler.Cast<Monster>();
					if (monster.Status.IsAlive) {
						battler.SetState(battleMaster, "OnIdle");
					}
				}
			}

			float startTime = Time.time;

			while (Time.time - startTime < 2f) {
				yield return null;
			}

			ResultFailureView.Create();
			SysAudioPlayer.PlaySE("se_battle_failure01");

			float endTime = Time.time + 4f;
			while (Time.time < endTime) {
				if (Input.anyKey) {
					break;
				}
				yield return null;
			}
		}
	}

}
