/*
 * Builds the reward list screen from five prefabs: a title, a loop scroll view, a switch button
 * and two hidden template cells, one for rank rewards and one for point rewards. cmdCreate
 * requests all assets asynchronously, waits until every request is done, then instantiates the
 * parts. SetActiveCell later hands one of the two templates to the scroll view as its list item.
 * release_ destroys the instances first and then unloads the assets. It runs from both cmdRelease
 * and OnDestroy and nulls each field, so a second run skips the work.
 */
using UnityEngine;

namespace Simulation
{
	public class SimRankingRewardListView : SimPanelView
	{
        public enum CellType
        {
            Rank,
            Point,
        }
        private enum ResourceType
        {
            LoopScrollView,
            SimRankingListTitle,
            SimRankingListSwitch,
            SimRankingRewardListCell_Rank,
            SimRankingRewardListCell_Point,
            Num,
        }
        /// <summary>
        /// Paths are indexed by ResourceType, so their order must match that enum, and Num must not
        /// exceed the array length or the load loop goes out of range.
        /// </summary>
        private string[] ResourceNames = {
                "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUILoopScrollView.prefab",
                "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingListTitle.prefab",
                "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingListSwitch.prefab",
                "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingRewardListCell_Rank.prefab",
                "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingRewardListCell_Point.prefab",
        };
        private SimUIScrollView.AnchorType _anchorType;

        private DRAROTEC.SysResourceRequest[] requests_;

        private SimUILoopScrollView scrollView_;
        public SimUILoopScrollView scrollView { get { return scrollView_; } }

        private SimUIRankingListSwitch _buttonSwitch;
        public SimUIRankingListSwitch buttonSwitch { get { return _buttonSwitch; } }

        private SimUIRankingListTitle _title;
        public SimUIRankingListTitle title { get { return _title; } }

        private SimUIRankingRewardListCell_Rank _cell_rank;
        private SimUIRankingRewardListCell_Point _cell_point;

        /// <summary>
        /// Records the last type passed to SetActiveCell.
        /// </summary>
        private CellType _acrive_cell_type;
        private SimUICell _acrive_cell;


        /// <summary>
        /// Any type other than Rank selects the point template. Must be called after cmdCreate has
        /// built scrollView_ and both templates.
        /// </summary>
        public void SetActiveCell(CellType type)
        {
            _acrive_cell_type = type;

            SimUICell em = null;
            if (_acrive_cell_type == CellType.Rank)
            {
                em = _cell_rank;
            }
            else
            {
                em = _cell_point;
            }

            scrollView_.SetListItem(em);
        }

		public SimRankingRewardListView()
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
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					
					for(int i = 0; i < (int)ResourceType.Num; ++i)
					{
						//ResourceTypeに応じて、リソース名を変える
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
					
					phase += 1;
				}
				break;
			case 1:
				{
					for(int i = 0; i < (int)ResourceType.Num; ++i)
					{
						// A single unfinished request ends this step early so it is retried;
						// nothing is instantiated until all five are ready.
						if(!requests_[i].isDone) return;
					}

                    _title = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.SimRankingListTitle].prefab).GetComponent<SimUIRankingListTitle>();
                    _title.Setup("たいとる");

                    GameObject go = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.LoopScrollView].prefab);
                    scrollView_ = go.GetComponent<SimUILoopScrollView>();

                    _buttonSwitch = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimRankingListSwitch].prefab).GetComponent<SimUIRankingListSwitch>();

                    // Template cells are instantiated directly, not under the panel, and kept
                    // inactive; in this class they are used only as the item passed to
                    // SetListItem.
                    GameObject coRank = GameObject.Instantiate(requests_[(int)ResourceType.SimRankingRewardListCell_Rank].prefab) as GameObject;
                    coRank.SetActive(false);
                    _cell_rank = coRank.GetComponent<SimUIRankingRewardListCell_Rank>();

                    GameObject coPoint = GameObject.Instantiate(requests_[(int)ResourceType.SimRankingRewardListCell_Point].prefab) as GameObject;
                    coPoint.SetActive(false);
                    _cell_point = coPoint.GetComponent<SimUIRankingRewardListCell_Point>();

                    phase += 1;
				}
				break;
			case 2:
				Done();
				break;
			}
		}

		/*
		 * 解放
		 */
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
            _acrive_cell = null;

            if (_cell_point != null)
            {
                GameObject.Destroy(_cell_point.gameObject);
                _cell_point = null;
            }

            if (_cell_rank != null)
			{
                GameObject.Destroy(_cell_rank.gameObject);
                _cell_rank = null;
			}

			if (scrollView_ != null)
			{
				GameObject.Destroy(scrollView_.gameObject);
				scrollView_ = null;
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

			// Assets are unloaded last, after every object made from them has been destroyed.
			if(requests_ != null)
			{
				for(int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
        }
	}
}
