/*
 * Shows the title screen and waits for a tap before starting the version check. cmdEntry advances
 * one phase per call. It fades to black, plays the BGM and starts an async load of the title
 * prefab. It then polls until the load is done, instantiates the panel and fades in. Next it
 * subscribes to the press event and waits for onPress_ to set a flag. Finally it fades out, runs
 * SimSeqUpdateVersionCheck and finishes. OnDestroy destroys the panel and unloads the prefab.
 */
using DRAROTEC;

using UnityEngine;

using Rpg;

namespace Simulation
{
    public class SimSeqTitle : SysSequenceBase
    {
		private SysResourceRequest   request_    = null;
		private RpgIfTitle           title_      = null;
		/// <summary>
		/// Set by onPress_ and polled in phase 3. It is cleared in phase 2 before subscribing, so a
		/// press made before then is not counted.
		/// </summary>
		private bool                 iTap_       = false;

		
		public SimSeqTitle() : base()
		{
		}



		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected override void OnDestroy()
		{
			// タイトル削除
			if (title_ != null)
			{
				GameObject.Destroy(title_.gameObject);
			}

			// リソースクリア
			if (request_ != null)
			{
				request_.UnloadAsset();
				request_ = null;
			}
		}
		
		
		protected override void cmdEntry()
		{
			switch(phase)
			{
				case 0:
					WaitSequence(new SysSeqFadeBlackImmediate());
					SysAudioPlayer.PlayBGM("bgm_title");

					// リソースロード
					request_ = SysResourceLoader.Load(
						"Assets/Test Assets/Interfaces/Prefabs/DummyTopImage.prefab"
						, SysResourceLoadType.Async
					);
					
					phase++;
					break;
					
					
				case 1:
					// Returns with phase unchanged until the async load finishes, so this check
					// runs again on later calls.
					if (!request_.isDone)
					{
						break;
					}
					
					title_ = SysUIPanelManager.Instantiate2d(
						SysUIPanelId.Main,
						SysUIAnchorType.Center,
						request_.prefab
					).GetComponent<RpgIfTitle>();
					
					WaitSequence(new SysSeqFadeClear(0.2f));
					
					phase++;
					break;
					
					
				case 2:
					iTap_ = false;
					title_.eventListener.onPress += onPress_;
					phase++;
					break;
					
					
				case 3:
					if (!iTap_)
					{
						break;
					}
					
					// The handler is removed before the fade, so later presses no longer set the
					// flag.
					title_.eventListener.onPress -= onPress_;
					SysAudioPlayer.PlaySE("se_decision");
					WaitSequence(new SysSeqFadeBlack(0.2f));
					WaitSequence(new SimSeqUpdateVersionCheck());
					phase++;
					break;
					
					
				case 4:
					Done(null);
					break;
			}
		}
		
		
		private void onPress_(GameObject go, bool isPress)
		{
			// Only the press-down edge sets the flag. Releases, where isPress is false, are
			// ignored.
			if (isPress)
			{
				iTap_ = true;
			}
		}
    }
}
