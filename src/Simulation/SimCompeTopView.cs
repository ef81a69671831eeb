/*
 * Builds the competition top panel. cmdCreate loads three prefabs asynchronously and waits until
 * all are done. It then instantiates the hunter-rank block, the reward list and the KOs button
 * into this panel. The reward list is filled either from the hunter-rank table in base data or,
 * when the event has a limit, from the event's total-point rewards; isEvent records which was
 * used. release_ destroys the created objects and is shared by cmdRelease and OnDestroy.
 */
namespace Simulation
{
	using DRAROTEC;
	using UnityEngine;
	
	/// <summary>
	/// 上陸作戦のトップ画面.
	/// </summary>
	public class SimCompeTopView : SimPanelView
	{
		/// <summary>
		/// Num is the count used to size the request array; the order must match ResourceNames.
		/// </summary>
		private enum ResourceType
		{
			HunterRank,
			ScrollView,
			Button,
			Num
		}
		
		SysResourceRequest[] requests_;
		/// <summary>
		/// Indexed by ResourceType, so the paths must stay in the same order as the enum.
		/// </summary>
		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/SimCompeHunterRank.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/SimHunterRankList.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/SimUIKOsButton.prefab",
		};
		
		SimUICompeHunterRank hunterRank_;
		public SimUICompeHunterRank hunterRank { get { return hunterRank_; } }
		SimUICompeRewardList rewardList_;
		public SimUICompeRewardList rewardList { get { return rewardList_;}}
		SimUIButton buttonKOs_;
		public SimUIButton buttonKOs { get { return buttonKOs_;}}
		
		bool isEvent_;
		public bool isEvent{get{return isEvent_;}}

		public override void cmdCreate()
		{
			switch(phase)
			{
				case 0:
					{
						requests_ = new SysResourceRequest[(int)ResourceType.Num];
						for(int ii = 0; ii < (int)ResourceType.Num; ++ii)
						{
							requests_[ii] = SysResourceLoader.Load(ResourceNames[ii], SysResourceLoadType.Async);
						}
						++phase;
					}
					break;
				case 1:
					for(int ii = 0; ii < (int)ResourceType.Num; ++ii)
					{
						// Returns without advancing until every request is done; the check repeats
						// on the next call.
						if(!requests_[ii].isDone){ return; }
					}
					
					hunterRank_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HunterRank].prefab).GetComponent<SimUICompeHunterRank>();
					hunterRank_.Setup(SimParamManager.jsonCompeTop);

					rewardList_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ScrollView].prefab).GetComponent<SimUICompeRewardList>();
					rewardList_.Initialize(SysUIPanelManager.GetPanel(panelId), panelId);
					// The scroll view anchors to hunterRank_'s ruler root, so the hunter-rank
					// block must be created first.
					rewardList_.simScrollView.SetAnchor(hunterRank_.rulerRoot, SimUIScrollView.AnchorType.CompeRank);
					rewardList_.simScrollView.scrollView.verticalScrollBar.gameObject.SetActive(false);
					buttonKOs_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Button].prefab).GetComponent<SimUIButton>();

					// A limit other than string.Empty adds an extra step, so phase goes from 1 to
					// 3 (event rewards) instead of 2 (hunter-rank rewards).
					if(SimParamManager.jsonCompeTop.eventInfo.limit != string.Empty)
					{
						++phase;
					}				
					++phase;
				break;
				case 2:
					for(int ii = 0; ii < SimParamManager.jsonGameBaseData.hunterRank.Length; ++ii)
					{
						var cell = rewardList_.AddCell();
						if(ii == 0)
						{
							// Only the first hunter-rank cell is set up with true.
							cell.Setup(SimParamManager.jsonGameBaseData.hunterRank[ii], true);
						}
						else
						{
							cell.Setup(SimParamManager.jsonGameBaseData.hunterRank[ii], false);
						}
					}
					// Sorting happens once, after all cells are added.
					rewardList_.Sort();
					isEvent_ = false;
					Done(null);
					break;
				case 3:
					for(int ii = 0; ii < SimParamManager.jsonCompeTop.eventInfo.totalPointReward.Length; ++ii)
					{
						var cell = rewardList_.AddCell();
						cell.Setup(SimParamManager.jsonCompeTop.eventInfo.totalPointReward[ii]);
					}

                    rewardList_.Sort();

					isEvent_ = true;
					Done(null);
					break;
			}
		}
		
		public override void cmdRelease()
		{
		    release_();
		    Done(null);
		}
		
		protected override void OnDestroy()
		{
			release_();
		    base.OnDestroy();
		}
		
		/// <summary>
		/// Each field is set to null after destruction, so whichever of cmdRelease and OnDestroy
		/// runs second finds nothing left to destroy.
		/// </summary>
		protected void release_()
		{
			if(hunterRank_ != null)
			{
				Destroy(hunterRank_.gameObject);
				hunterRank_ = null;
			}
			
			if (rewardList_ != null) 
			{				
				// The cell list is emptied before the list object itself is destroyed.
				rewardList_.cells.Clear();
				Destroy (rewardList_.gameObject);
				rewardList_ = null;
			}
			
			if (buttonKOs_ != null) 
			{				
				Destroy (buttonKOs_.gameObject);
				buttonKOs_ = null;
			}
		}
	}
}
