/*
 * Loads the ranking rule prefab asynchronously, places it as a centered, scaled 2D panel, calls
 * its Setup and exposes the component as rankingRule. Show and hide play the shared window
 * animation forward or in reverse, but only for the Open and Close change types; other types go
 * straight to the base behaviour. release_ runs from cmdRelease and from OnDestroy. It destroys
 * the panel before unloading its asset and nulls both, so whichever call runs second skips the
 * work.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimRankingRuleView : SimPanelView
	{
        /// <summary>
        /// Each name before Num is also the prefab file name, so renaming a member changes which
        /// asset is loaded.
        /// </summary>
        enum ResourceType
        {
            SimRankingRule,

            Num
        }
        private DRAROTEC.SysResourceRequest[] requests_;

        private SimUIRankingRule _rankingRule;
        public SimUIRankingRule rankingRule { get { return _rankingRule; } }

		public SimRankingRuleView()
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
                        // Returns without Done until every request has finished, so this step
                        // repeats.
                        if (!requests_[i].isDone) return;
                    }

                    _rankingRule = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimRankingRule].prefab).GetComponent<SimUIRankingRule>();
                    // Setup runs once at creation, before the window sets the first page.
                    _rankingRule.Setup();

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
				if((int)args[0] != (int)SimWindowChangeType.Open)
				{
					SelfCommand(base.cmdShow, args);
					Done();
					return;
				}
				ShowPanel();

                _rankingRule.gameObject.SetActive(true);
                _rankingRule.anime.PlayForward("common_window_01");
                
                phase += 1;

				break;
			case 1:
				// Returns on each call until the open animation ends, so Done follows the
				// animation.
				if(_rankingRule.anime.IsAnimating("common_window_01")) return;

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
                _rankingRule.anime.PlayReverse("common_window_01");
                phase += 1;
				break;
			case 1:
                // Done waits for the reverse animation to finish.
                if (_rankingRule.anime.IsAnimating("common_window_01")) return;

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
            if (_rankingRule != null)
            {
                GameObject.Destroy(_rankingRule.gameObject);
                _rankingRule = null;
            }

            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }
        }
	}
}
