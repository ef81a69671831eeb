/*
 * Runs the tutorial movie step as a phase machine: it fades to black at once, then loads the
 * first-battle asset bundles with no loading tips shown, and then finishes with no result.
 */
using DRAROTEC;
using UnityEngine;
using Simulation;

namespace Simulation
{
    /// <summary>
    /// チュートリアルムービーシーケンス
    /// </summary>
	public class SimSeqFirstMovie : SysSequenceBase
	{
		
		public SimSeqFirstMovie() : base()
		{
			SimUIButton.IgnorePressIfNoEvent = true;
		}

		protected override void OnDestroy()
		{
		}
		
		protected override void cmdEntry()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				WaitSequence(new SysSeqFadeBlackImmediate());
				phase++;
				break;
				
			case 1:
				// 第一陣
				WaitSequence(new SimSeqLoadingProgress(SimAssetBudleUtil.FirstBattleAssetFiles, SimAssetBudleUtil.FirstBattleSingleFiles, SimLoadingType.None));
				phase++;
				break;

			case 2:
				Done(null);
				break;
			}
		}			
	}
}
