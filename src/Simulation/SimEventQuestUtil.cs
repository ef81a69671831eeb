/*
 * Returns true only for event quest type values 3 and 4; any other value gives false.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimEventQuestUtil {
		
		/// <summary>
		/// イベントクエスト種別で扉が開くかどうかを調べる
		/// </summary>
		public static bool HasLock(int eventQuestType) {
			return eventQuestType == 3 || eventQuestType == 4;
		}
	}
}
