/*
 * Checks AtomManager for a queued URL scheme; if one is queued, it sets sendURLScheme and waits
 * until the queued flag clears, then finishes.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 報酬対象チェック
	/// </summary>
	public class SimSeqRewardCheck : SysSequenceBase
	{
		
		public SimSeqRewardCheck() : base()
		{
		}
		
		protected override void OnDestroy()
		{
		}

		protected override void cmdEntry()
		{
			switch(phase)
			{
				case 0:
					{
						phase = 0;
						// With nothing queued, the sequence finishes on its first pass.
						if( ! SysSingletonBase<AtomManager>.instance.cueuedURLScheme )
						{
							AppDebug.Log ( "cueued URL Scheme" );
							goto case 10000;
						}
						
						SysSingletonBase<AtomManager>.instance.sendURLScheme = true;
						phase++;
						break;
					}
				case 1:
					// Breaking without changing the phase keeps this check running until the
					// queued flag clears.
					if( SysSingletonBase<AtomManager>.instance.cueuedURLScheme )
					{
						break;
					}
					goto case 10000;
				case 10000:
					phase = 10000;
					Done(null);
					break;
			}
		}
	}
}
