/*
 * Finishes once waitTime seconds of unscaled time have passed, counting down by
 * Time.unscaledDeltaTime each call, so Time.timeScale has no effect.
 */
using DRAROTEC;

using UnityEngine;

namespace Simulation
{
    public class SimSeqWaitForSeconds : SysSequenceBase
    {
		private float waitTime_;


		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqWaitForSeconds(float waitTime) : base()
		{
			waitTime_ = waitTime;
		}
		
		
		/// <summary>
		/// エントリー
		/// </summary>
		protected override void cmdEntry()
		{
			// A zero or negative wait finishes on the first call.
			if (waitTime_ <= 0f)
			{
				Done(null);
				return;
			}
			waitTime_ -= Time.unscaledDeltaTime;
		}
    }
}
