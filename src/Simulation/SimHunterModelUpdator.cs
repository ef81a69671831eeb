/*
 * Passes a loading update on to the hunter model it was given, and does nothing when that model is
 * null.
 */
using UnityEngine;

namespace Simulation
{
	public class SimHunterModelUpdator
	{
		private SimUIHunterModel hunterModel_;
		
		public SimHunterModelUpdator(SimUIHunterModel hunterModel)
		{
			hunterModel_ = hunterModel;
		}

		public void UpdateLoading()
		{
			if (hunterModel_ != null) {
				hunterModel_.UpdateLoading();
			}
		}
	}
}
