/*
 * Holds one level's experience window, where expPrev and expNext bound the level; the derived
 * properties report remaining, gained and fractional progress, fixed at 0, 0 and 1 once levelMax
 * is set.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimPlayerLevelData
	{

		public int level;
		public int exp;
		public int expPrev;
		public int expNext;
		public bool levelMax;

		public int expLeft{
			get{
				return levelMax? 0: expNext - exp;
			}
		}

		public int expGainOnThisLevel{
			get{
				return levelMax? 0: exp - expPrev;
			}
		}

		public float expRate{
			get{
				return levelMax? 1f: (float)(exp - expPrev) / (float)(expNext - expPrev);
			}
		}

	}
}
