/*
 * Records one solo battle's outcome: score, coin, clear time, win, abort and continue flags, and
 * arrays of dropped items and per-round results.
 */
using UnityEngine;

namespace Simulation
{
	//========================================================================
	/// <summary>
	/// ソロバトルの結果
	/// </summary>
	public class SimSoloBattleResult
	{
		public int					score;
		public int					coin;
		public int					clearTime;
		public bool					isWin;
		public bool					isAbort;
		public bool					isContinue;
		/// <summary>
		/// Empty arrays rather than null, so readers can use Length without a null check.
		/// </summary>
		public int[]				dropItemIds		= new int[0];
		public int[]				roundResults	= new int[0];
	}
}
