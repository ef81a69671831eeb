/*
 * Loads the resident files and the Bgm and Sim audio files, holding a loading lock, then finishes
 * once all three report ready.
 */
using DRAROTEC;
using UnityEngine;


namespace Simulation
{
	/// <summary>
	/// ResidentFileをロードするよ。
	/// </summary>
	public class SimSeqLoadResidentFile : SysSequenceBase
	{
		
		public SimSeqLoadResidentFile() : base()
		{
		}
		
		protected override void OnDestroy()
		{
			// Unlocking here as well releases the lock if the sequence is destroyed before phase 1
			// completes.
			loading_.Unlock();
			base.OnDestroy();
		}
		
		protected override void cmdEntry()
		{
			switch (phase)
			{
				case 0:
					loading_.Lock();
					SimResourceManager.LoadResidentFile();

					SysAudioClipManager.SetupAcbFile("Bgm");
					SysAudioClipManager.SetupAcbFile("Sim");
					phase++;
					break;
				case 1:
					// Each check returns early and keeps phase 1, so the three loads are polled
					// until all are ready.
					if (!SimResourceManager.isLoaded)
						return;

					if (!SysAudioClipManager.IsReadyAcbFile("Bgm"))
						return;

					if (!SysAudioClipManager.IsReadyAcbFile("Sim"))
						return;

					loading_.Unlock();
					Done(null);
					break;

			}
		}
		
		private SimLoadingAccess loading_ = new SimLoadingAccess(false);
	}
}
