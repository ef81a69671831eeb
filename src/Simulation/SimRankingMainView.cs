/*
 * Loads the ranking top prefab asynchronously, places it as a centered, scaled 2D panel and
 * exposes its component through rankingMain for the owning window. cmdCreate, cmdShow and cmdHide
 * step through phases and return early while assets load or the window animation runs. Only an
 * Open or Close change type plays that animation; any other type falls back to the base show or
 * hide. Both cmdRelease and OnDestroy call release_, which nulls what it frees, so a second run
 * does nothing more.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimRankingMainView : SimPanelView
	{
        /// <summary>
        /// Each member name before Num is also the prefab file name built in cmdCreate, and Num
        /// sizes requests_.
        /// </summary>
        enum ResourceType
        {
            SimRankingMain,

            Num
        }
        private DRAROTEC.SysResourceRequest[] requests_;

        private SimUIRankingMain _rankingMain;
        public SimUIRankingMain rankingMain { get { return _rankingMain; } }

		public SimRankingMainView()
		{
		}

		/*
		 * 生成
		 */
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				{
                    SetDepth(-1);

                    requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];

                    for (int i = 0; i < (int)ResourceType.Num; ++i)
                    {
                        requests_[i] = DRAROTEC.SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Ranking/" + ((ResourceType)i).ToString() + ".prefab", DRAROTEC.SysResourceLoadType.Async);
                    }
                    phase += 1;
				}
				break;
			case 1:
                {
                    for (int i = 0; i < (int)ResourceType.Num; ++i)
                    {
                        // While any request is still loading, this step ends without Done, so the
                        // check repeats on a later call until all requests are ready.
                        if (!requests_[i].isDone) return;
                    }

                    _rankingMain = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimRankingMain].prefab).GetComponent<SimUIRankingMain>();
                    Done();
				}
				break;
			}
		}

		public override void cmdShow()
		{
			switch(phase)
			{
			case 0:
				// args[0] holds the window change type and decides whether this view animates
				// itself or defers to the base.
				if((int)args[0] != (int)SimWindowChangeType.Open)
				{
					SelfCommand(base.cmdShow, args);
					Done();
					return;
				}
				ShowPanel();

                _rankingMain.gameObject.SetActive(true);
                _rankingMain.anime.PlayForward("common_window_01");
                phase += 1;

				break;
			case 1:
				if(_rankingMain.anime.IsAnimating("common_window_01")) return;

                Done();
				break;
			}
		}

		public override void cmdHide()
		{
			switch(phase)
			{
			case 0:
				if((int)args[0] != (int)SimWindowChangeType.Close)
				{
					SelfCommand(base.cmdHide, args);
					Done();
					return;
				}
                _rankingMain.anime.PlayReverse("common_window_01");
                phase += 1;
				break;
			case 1:
                if (_rankingMain.anime.IsAnimating("common_window_01")) return;

				Done ();
				break;
			}
		}

		/** 解放 */
		public override void cmdRelease()
		{
			release_();

            Done();
		}

        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        protected void release_()
        {
            if (_rankingMain != null)
            {
                GameObject.Destroy(_rankingMain.gameObject);
                _rankingMain = null;
            }

            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    // Assets are unloaded only after the instance built from them has been
                    // destroyed above.
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }
        }
	}
}
