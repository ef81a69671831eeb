/*
 * Carries a quest id, a new-quest flag and the caller's identity as plain fields, for code that
 * moves to another scene.
 */
using UnityEngine;

namespace Simulation
{
	//========================================================================
	/// <summary>
    /// 別のシーンを呼び出し元情報
	/// </summary>
	public class SimCallOtherScene
	{
        public int                      questId;
        public bool                     isNewQuest;
        /// <summary>
        /// Stays Bootstrap unless the caller sets it.
        /// </summary>
        public SimCallFrom		        callFrom        = SimCallFrom.Bootstrap;
	}
}
