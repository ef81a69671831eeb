/*
 * Builds the simulation home screen panel, runs its scroll commands and tears it down. cmdCreate
 * runs in phases: phase 0 starts async loads for one prefab per ResourceType value, plus a mission
 * cut-in prefab when event mission scenarios exist. Phase 1 waits for every load, then
 * instantiates the UI pieces, fills the ranking carousel with chara cells, subscribes to badge
 * updates and calls Done. cmdShow reapplies badge data before the base show, and cmdScrollRanking
 * tweens the ranking strip to a chosen cell. release_ destroys what was created and unloads the
 * requests; both cmdRelease and OnDestroy call it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimHomeView : SimPanelView {
		// ================================================================ //
		// enum type
		// ---------------------------------------------------------------- //
		private enum ResourceType {
			SimMainBanner,
			SimScrollBanner,
			SimMainLeadButtons,
			SimMainLeadButtons_Launch,
			SimMainTopButtons,
			SimMainTopButtons_Launch,
			SimMainRanking,
			SimHomeRanking,
			SimHomeCharaCenter,
			SimCharaProfileEasy_Launch,
			/// <summary>
			/// Must stay last, because its value sizes requests_ and bounds every load, poll and
			/// unload loop.
			/// </summary>
			Num
		}
		// ================================================================ //

		const int MaxCellNum = 5;
		const int MinCellNum = 3;

		UITweener tweener_;
		SysResourceRequest[] requests_;
		/// <summary>
		/// Stays null unless event mission scenarios existed at load time, so every use of it
		/// checks for null first.
		/// </summary>
		SysResourceRequest requestsCutIn_;
		SimUIMainBanner mainBanner_ = null;
		SimUIScrollBanner scrollBanner_ = null;
		SimUILeadButtons leadButtons_ = null;
		SimUITopButtons topButtons_ = null;
		SimUIRankingButtons rankingButtons_ = null;
		SimUIHomeRanking homeRanking_ = null;
		SimUICharaProfileEasy profileEasy_ = null;
		SimUIMissionCutIn missionCutIn_ = null;

		GameObject goSimCharaName_=null;

		public SimUILeadButtons leadButtons { get { return this.leadButtons_; } }
		public SimUITopButtons topButtons { get { return this.topButtons_; } }
		public SimUICharaProfileEasy profileEasy { get { return this.profileEasy_; } }
		public SimUIHomeRanking homeRanking { get { return this.homeRanking_; } }
		public SimUIRankingButtons rankingButtons { get { return this.rankingButtons_; } }
		public SimUIMainBanner mainBanner { get { return this.mainBanner_; } }
		public SimUIScrollBanner scrollBanner { get { return this.scrollBanner_; } }
		public List<SimUIHomeCharaCenter> charas { get { return this.charas_; } }
		public SimUIMissionCutIn missionCutIn { get { return this.missionCutIn_; } }

		/// <summary>
		/// Filled once in cmdCreate phase 1, with one entry per ranking cell.
		/// </summary>
		List<SimUIHomeCharaCenter> charas_ = new List<SimUIHomeCharaCenter>();

		public int rankingLength { get; set; }
		public int cellNum { get; set; }

		/// <summary>
		/// Picks the chara whose local x best cancels the scroll view's offset, which makes it the
		/// one nearest the view centre. For example, with the scroll at x -400 a chara at 400 gives
		/// distance 0. On a tie the earlier chara wins because the test is strict. If the list is
		/// empty the result is null, and homeRanking must already exist.
		/// </summary>
		public SimUIHomeCharaCenter centerChara {
			get {
				SimUIHomeCharaCenter minChara = null;
				float minDist = 0.0f;
				float x = homeRanking.scrollView.transform.localPosition.x;
				foreach (var chara in this.charas) {
					float dist = Mathf.Abs(chara.transform.localPosition.x + x);
					if (minChara == null || dist < minDist) {
						minChara = chara;
						minDist = dist;
					}
				}
				return minChara;
			}
		}


		// `args[0]`: Refetch home.
		public override void cmdCreate() {
			// A nonzero value means the home data was refetched, which later nudges the ranking
			// scroll by one cell.
			int refetch = (int)this.args[0];
			switch (phase) {
			// ------------------------------------------------ //
			case 0: // Load prefabs
				// Each prefab path is built from the enum member's name, so renaming a member
				// changes which asset is requested.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(
						"Assets/Sim Assets/Interfaces/Prefabs/Home/" +
							((ResourceType)i).ToString() + ".prefab", SysResourceLoadType.Async);
				}
				if (SimParamManager.eventMissionOpenScenario.Count > 0) {
					requestsCutIn_ = SysResourceLoader.Load(
						"Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimMissionCutIn.prefab", SysResourceLoadType.Async);
				}
				++phase;
				break;

			// ------------------------------------------------ //
			case 1: // Prefabs loaded? Instantiate prefabs
				// Prefabs loaded?
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					// Returning leaves phase at 1, so this case runs again on later calls until
					// every request, and the optional cut-in request, reports done.
					if (requests_[i].isDone == false) {
						return;
					}
					if (requestsCutIn_ != null && requestsCutIn_.isDone == false) {
						return;
					}
				}

				// Scroll banner
				this.scrollBanner_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.TopLeft,
					requests_[(int)ResourceType.SimScrollBanner].prefab).GetComponent<SimUIScrollBanner>();
				this.scrollBanner_.Setup(SimParamManager.jsonHome.banners, 0);

				// Lead button
				this.leadButtons_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Bottom,
					requests_[(int)ResourceType.SimMainLeadButtons_Launch].prefab).GetComponent<SimUILeadButtons>();

				// Top buttons
				this.topButtons_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.TopRight,
					requests_[(int)ResourceType.SimMainTopButtons_Launch].prefab).GetComponent<SimUITopButtons>();

				// Ranking buttons
				this.rankingButtons_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Top,
					requests_[(int)ResourceType.SimMainRanking].prefab).GetComponent<SimUIRankingButtons>();

				// Home ranking
				this.homeRanking_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Top,
					requests_[(int)ResourceType.SimHomeRanking].prefab).GetComponent<SimUIHomeRanking>();

				// Chara profile easy
				this.profileEasy_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Top,
					requests_[(int)ResourceType.SimCharaProfileEasy_Launch].prefab).GetComponent<SimUICharaProfileEasy>();
				// The profile popup starts hidden.
				this.profileEasy.gameObject.SetActive(false);

				// Create chara prefab for home ranking
				var parent = this.homeRanking_.wrapContent.transform;
				this.rankingLength = SimParamManager.jsonHome.friendList.Length;
				// Adds one extra slot when the user can still add friends. For example, 4 friends
				// with friendNum 4 below friendMax 10 gives loopLength 5.
				int loopLength = this.rankingLength + ((SimParamManager.jsonHome.userParam.friendNum < SimParamManager.jsonHome.userParam.friendMax) ? 1 : 0);

				// Determine the number of cells around
				this.cellNum = 5;
				// Each cell receives its own index for both position arguments.
				for (int i = 0; i < this.cellNum; ++i) {
					var chara = requests_[(int)ResourceType.SimHomeCharaCenter].prefab.InstantiateAsChild(
						parent).GetComponent<SimUIHomeCharaCenter>();
					chara.Setup(SimParamManager.jsonHome.friendList, i, i,
						SimParamManager.jsonHome.friendRankingRankList);
					chara.transform.parent = parent;
					this.charas_.Add(chara);
				}
				this.homeRanking_.wrapContent.loopLength = loopLength;
				// Replaces the value set just above with a floor of 3. For example, a single
				// friend at the friend limit gives 1, which becomes 3.
				this.homeRanking_.wrapContent.loopLength = Math.Max(3, loopLength);
				this.homeRanking_.wrapContent.cellNum = this.cellNum;
				// Sort before calculation
				this.homeRanking_.wrapContent.SortBasedOnScrollMovement();

				// Move actually if it has refetched
				if (refetch != 0) {
					// Shifts the strip by 200 units, the cell width that cmdScrollRanking also
					// uses.
					this.homeRanking_.scrollView.MoveRelative(new Vector3(-200.0f, 0.0f, 0.0f));
				}

				// Badge
				SimParamManager.onBadgeData += OnBadgeData;
				OnBadgeData(SimParamManager.jsonBadgeData);
				if(requestsCutIn_ != null) {
					this.missionCutIn_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.Center,
							requestsCutIn_.prefab).GetComponent<SimUIMissionCutIn>();
					this.missionCutIn_.gameObject.SetActive(false);
					// Stops the animation so it does not play while the object is hidden.
					this.missionCutIn_.cutInAnimation.Stop();
				}

				this.Done();
				break;

			// ------------------------------------------------ //
			} // switch (phase)
		} // cmdCreate


		public override void cmdShow() {
			// Badges are refreshed on every show, not only when new data arrives through the
			// event.
			OnBadgeData(SimParamManager.jsonBadgeData);
			updateRepeatQuestButton();
			SelfCommand(base.cmdShow, this.args);
			this.Done();
		}// cmdShow


		public override void cmdRelease() {
			// Each field is nulled after cleanup, so the second call from OnDestroy finds nothing
			// left to release.
			release_();
			this.Done();
		}

		protected override void OnDestroy() {
			release_();
			base.OnDestroy();
		}

		protected void release_() {
			// ------------------------------------------------ //
			if (this.mainBanner_ != null) {
				GameObject.Destroy(this.mainBanner_.gameObject);
				this.mainBanner_ = null;
			}

			// ------------------------------------------------ //
			if (this.scrollBanner_ != null) {
				GameObject.Destroy(this.scrollBanner_.gameObject);
				this.scrollBanner_ = null;
			}

			// ------------------------------------------------ //
			if (this.leadButtons_ != null) {
				GameObject.Destroy(this.leadButtons_.gameObject);
				this.leadButtons_ = null;
			}

			// ------------------------------------------------ //
			if (this.goSimCharaName_ !=null){
				GameObject.Destroy(this.goSimCharaName_);
				this.goSimCharaName_ = null;
			}

			// ------------------------------------------------ //
			if (this.rankingButtons_ != null) {
				GameObject.Destroy(this.rankingButtons_.gameObject);
				this.rankingButtons_ = null;
			}

			// ------------------------------------------------ //
			if (this.homeRanking_ != null) {
				GameObject.Destroy(this.homeRanking_.gameObject);
				this.homeRanking_ = null;
			}

			// ------------------------------------------------ //
			if (this.profileEasy_ != null) {
				GameObject.Destroy(this.profileEasy_.gameObject);
				this.profileEasy_ = null;
			}

			// ------------------------------------------------ //
			if (this.topButtons_ != null) {
				GameObject.Destroy(this.topButtons_.gameObject);
				this.topButtons_ = null;

				// Badge
				SimParamManager.onBadgeData -= OnBadgeData;
			}

			// ------------------------------------------------ //
			if (requests_ != null) {
				// Every slot was filled in phase 0, so no entry is checked for null here.
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}

			// ------------------------------------------------ //
			if (this.missionCutIn_ != null) {
				GameObject.Destroy(this.missionCutIn_.gameObject);
				this.missionCutIn_ = null;
			}

			// ------------------------------------------------ //
			if (requestsCutIn_ != null) {
				requestsCutIn_.UnloadAsset();
				requestsCutIn_ = null;
			}
		}

		public void cmdScrollRanking() {
			switch (this.phase) {
			// ------------------------ //
			case 0: // Scroll ranking
				// Snapping is turned off so it does not fight the tween, and it is turned back on
				// when the tween ends.
				this.homeRanking.centerOnChild.enabled = false;
				// loopWidth is the length of one full lap of the strip, at 200 units per cell.
				int loopWidth = (int)(this.homeRanking_.wrapContent.loopLength * 200.0f);
				float x1 = this.homeRanking.scrollView.transform.localPosition.x;
				// The target is the cell offset plus x1 truncated toward zero to a whole lap. For
				// example, with loopLength 5 (loopWidth 1000), x1 -2300 and args[0] 2: -2300/1000
				// gives -2, so x2 = -400 - 2000 = -2400.
				float x2 = (int)this.args[0] * -200.0f + (int)x1 / loopWidth * loopWidth;
				// These adjustments keep the move within half a lap in either direction, so the
				// strip takes the shorter way round. In the example, x2 - x1 is -100, so neither
				// branch applies.
				if (x2 - x1 < -loopWidth / 2.0f) {
					x2 += loopWidth;
				}
				if (x2 - x1 > loopWidth / 2.0f) {
					x2 -= loopWidth;
				}

				Vector3 pos = this.homeRanking.scrollView.transform.localPosition;
				pos.x = x2;
				// The duration grows with distance at 13 cells per second. In the example, 100
				// units take 100/2600, about 0.038 s.
				float t = Mathf.Abs((pos.x - x1) / (200.0f * 13.0f));
				this.tweener_ = TweenScrollViewPosition.Begin(this.homeRanking.scrollView.gameObject, t, pos);
				this.tweener_.method = UITweener.Method.EaseOut;
				++this.phase;
				break;

			// ------------------------ //
			case 1: // TweenScrollViewPosition completed?
				// The phase stays 1 until the tweener disables itself at the end of the tween.
				if (this.tweener_.enabled) {
					return;
				}

				// Enable snapping
				this.homeRanking.centerOnChild.enabled = true;

				this.Done();
				break;

			// ------------------------ //
			} // switch (this.phase)
		} // cmdScrollRanking


		/// <summary>
		/// Null data is ignored, so the initial call in cmdCreate is harmless before any badge data
		/// has arrived.
		/// </summary>
		void OnBadgeData(SimJsonBadgeData badgeData) {
			if (badgeData == null) {
				return;
			}
			// Lead button (mission badge)
			this.leadButtons.missionNo = badgeData.missionNo;

			// Top buttons (gift badge)
			this.topButtons.numberPresent = badgeData.gift;

			// Top buttons (numberMiniMenu badge)
			this.topButtons.numberMiniMenu = badgeData.friendRequest + badgeData.newMonster;

			// Reward badge
			this.leadButtons.markMissionReward = badgeData.missionReward > 0;

			// Event quest badge
			this.leadButtons.markEventQuest = badgeData.eventQuest;
		}// OnBadgeData

		/// <summary>
		/// Reads topButtons_ without a null check, so it needs cmdCreate to have passed its
		/// instantiate phase; cmdShow calls it.
		/// </summary>
		public void updateRepeatQuestButton() {
			if (topButtons_.buttonRepeatQuest != null) {
			}
		}
	}
}
