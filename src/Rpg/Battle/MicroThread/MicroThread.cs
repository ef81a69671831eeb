/*
 * Base for sequences: subclasses set task, and Execute steps it once per call, returning false
 * after completion.
 */
using System.Collections;

namespace Rpg.Battle.MicroThread {

	public class MicroThread {
		protected IEnumerator task = null;

		public bool IsDone { get; private set; }

		public MicroThread() {
		}

		public bool Execute() {
			if (IsDone) {
				return false;
			}
			IsDone = (task == null || !task.MoveNext() );
			return !IsDone;
		}
	}

}
