/*
 * Loads four prefabs and instantiates the ranking list's title bar, a loop scroll view, a page
 * switch button and a rank cell, each anchored on the window's panel. The last creation phase sets
 * the cell as the scroll view's list item. The cell is also exposed through cell, which the
 * ranking list window uses to show a single highlighted entry. release_ destroys each instance and
 * unloads the assets, whether called from cmdRelease or OnDestroy.
 */
using UnityEngine;

/// <summary>
/// ビュー
/// </summary>
namespace Simulation
{
	public class SimRankingListView : SimPanelView
	{
        /// <summary>
        /// リソース種類
        /// </summary>
		enum ResourceType
		{
			LoopScrollView,
            SimRankingListTitle,
            SimRankingListSwitch,
            SimRankingRankListCell,

			Num,
		}
        /// <summary>
        /// Same order as ResourceType: request i loads path i, and Num (4) sets how many are
        /// loaded.
        /// </summary>
        private string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUILoopScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingListTitle.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingListSwitch.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingRankListCell.prefab",
        };

		// リソース
		private DRAROTEC.SysResourceRequest[] requests_;

        /// <summary>
        /// スクロールビュー
        /// </summary>
        private SimUIScrollView.AnchorType _anchorType;
        /// <summary>
        /// The scroll view's whole GameObject is kept so release_ can destroy it directly.
        /// </summary>
        private GameObject goScrollView_;
        private SimUILoopScrollView scrollView_;
        public SimUILoopScrollView scrollView{get { return scrollView_; }}
        /// <summary>
        /// rankingList表示切替ボタン
        /// </summary>
        private SimUIRankingListSwitch _buttonSwitch;

        /// <summary>
        /// 表示ページタイトル
        /// </summary>
        private SimUIRankingListTitle _title;

        /// <summary>
        /// 自身のランキング情報
        /// </summary>
        private SimUIRankingListCell _cell;

        public SimUIRankingListCell cell
        {
            get
            {
                return _cell;
            }
        }

        public SimUIRankingListTitle title { get { return _title; } }
        public SimUIRankingListSwitch buttonSwitch { get { return _buttonSwitch; } }
        //---------------------------------------------------------
        public override void cmdCreate()
        {
            // Phase 0 starts async loads. Phase 1 retries on later calls until every request is
            // done, then instantiates. Phase 2 hands the cell to the scroll view and finishes.
            switch (phase)
            {
				case 0:
					// リソースロード
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
					phase++;
					break;
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						if (!requests_[i].isDone)
						{
							return;
						}
					}

					// インスタンス
                    _title = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top,requests_[(int)ResourceType.SimRankingListTitle].prefab).GetComponent<SimUIRankingListTitle>();
                    // Placeholder label; the ranking list window sets title.label for each page
                    // afterwards.
                    _title.Setup("たいとる");

                    goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.LoopScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUILoopScrollView>();

                     _buttonSwitch = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimRankingListSwitch].prefab).GetComponent<SimUIRankingListSwitch>();

                     _cell = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.SimRankingRankListCell].prefab).GetComponent<SimUIRankingListCell>();

					phase++;
					break;
                case 2:
                    // Runs only after phase 1, because SetListItem needs both the scroll view and
                    // the cell to exist.
                    scrollView_.SetListItem(_cell);
					// 終了
                    Done();
                    break;
            }
        }

        //---------------------------------------------------------
        public override void cmdRelease()
        {
            release_();
            Done();
        }

        //---------------------------------------------------------
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        //---------------------------------------------------------
        protected void release_()
        {
            // _cell is a child of no other object destroyed here, so it is destroyed on its own.
            if (_cell != null)
            {
                GameObject.Destroy(_cell.gameObject);
                _cell = null;
            }
            // Each field is nulled after being destroyed, so a second call from OnDestroy after
            // cmdRelease does nothing more.
            if (goScrollView_ != null)
            {
                GameObject.Destroy(goScrollView_);
                goScrollView_ = null;
            }
            if (_buttonSwitch != null)
            {
                GameObject.Destroy(_buttonSwitch.gameObject);
                _buttonSwitch = null;
            }
            if (_title != null)
            {
                GameObject.Destroy(_title.gameObject);
                _title = null;
            }

			// リソース
			if (requests_ != null)
			{
				// requests_ stays null if creation never started, and then no unload is attempted.
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}

				requests_ = null;
			}
		}
	}
}
