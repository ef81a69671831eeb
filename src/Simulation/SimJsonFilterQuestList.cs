using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	////////////////////////////////////////////////////////////////
	// Json Class
	////////////////////////////////////////////////////////////////	
	public class SimJsonFilterQuestList {
		/** Result code */
		public int                         res = default(int);
		/**  Error Message  */
		public string                      msg = default(string);
		/**  Response code */
		public int                         stat = default(int);
		/**  Item Filter Data List  */
		public SimJsonFilterQuestData[]    filterQuest = new SimJsonFilterQuestData[0];
		/**  Quest Genre List  */
		public SimJsonQuestGenreList[]    questGenreList = new SimJsonQuestGenreList[0];
	}
}
