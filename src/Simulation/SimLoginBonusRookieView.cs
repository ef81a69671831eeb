/*
 * Builds and animates the rookie login bonus panel: a grid of daily reward cells plus an optional
 * special cell for the continuous-login bonus. cmdCreate reads the daily rewards, today's login
 * day and the continuation data from args, and loads four prefabs asynchronously. It then builds
 * the cells, a hidden stamp on today's cell and, when the continuation has a reward, the special
 * cell with its own hidden stamp if that reward is due now. The window reads these through Base,
 * Cell, Stamp, SpCell and SpStamp.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ログインボーナス
	/// </summary>
	public class SimLoginBonusRookieView : SimPanelView
	{
		/// <summary>
		/// Indexes requests_ and ResourceNames in parallel; Num gives the load count, so a new
		/// entry goes before Num with a matching path.
		/// </summary>
		enum ResourceType
		{
			Base,
			Stamp,
			Cell,
			GearIcon,
			Num
		}

		private SysResourceRequest[] requests_;
		private SimUILoginBonusRookie base_;
		private SimUILoginBonusStamp stamp_;
        private SimUICellLoginBonus spCell_;
		private SimUILoginBonusStamp spStamp_;
		private System.Collections.Generic.List<SimUICellLoginBonus> cell_ = new System.Collections.Generic.List<SimUICellLoginBonus>();
		private SimJsonLoginBonusRewardData[] rewards_;
		private int dayLogin_;
		SimJsonContinueLoginBonusData continuation_;
        public SimUILoginBonusRookie Base { get { return base_; } }
        public System.Collections.Generic.List<SimUICellLoginBonus> Cell { get { return cell_; } }
        public SimUILoginBonusStamp Stamp { get { return stamp_; } }
		public SimUILoginBonusStamp SpStamp { get { return spStamp_; } }
		public SimUICellLoginBonus SpCell { get { return spCell_; } }
        private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonusRookie.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonusStamp.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellLoginBonus.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab"
		};
		// 作成
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					{
						rewards_ = (SimJsonLoginBonusRewardData[])args[0];
						dayLogin_ = (int)args[1];
						continuation_ = (SimJsonContinueLoginBonusData)args[2];
						SetDepth(10);
						requests_ = new SysResourceRequest[(int)ResourceType.Num];
						for (int i = 0; i < (int)ResourceType.Num; ++i)
						{
							requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
						}

						++phase;
					}

					break;

				case 1:
					{
						for (int i = 0; i < (int)ResourceType.Num; ++i)
						{
							// Returns without advancing while any load is pending, so this step
							// repeats on later calls.
							if (!requests_[i].isDone)
								return;
						}

						base_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Base].prefab).GetComponent<SimUILoginBonusRookie>();

						// Cell count is the smaller of rewards and slots, so 10 rewards and 7
						// slots give 7 cells, and Cell index i always matches rewards_ index i.
						int max = Math.Min(rewards_.Length, base_.posCell.Length);
						for (int i = 0; i < max; ++i)
						{
							SimUICellLoginBonus cell = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Cell].prefab, base_.posCell[i]).GetComponent<SimUICellLoginBonus>();
							cell.SetupIcon(rewards_[i].reward.itemId, rewards_[i].reward.num, rewards_[i].reward.itemParameter);
							cell_.Add(cell);
							// Today's cell gets a stamp that starts hidden for the window to
							// reveal; with no matching day, stamp_ stays null.
							if (dayLogin_ == rewards_[i].day)
							{
								stamp_ = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Stamp].prefab, base_.posCell[i]).GetComponent<SimUILoginBonusStamp>();
								stamp_.gameObject.SetActive(false);
							}
						}

						// An itemId of 0 means there is no continuation reward, which leaves
						// spCell_ and spStamp_ null and SpCell null for the window.
						if (continuation_.reward.itemId != 0)
						{
							base_.numBonusDate = continuation_.days;
							spCell_ = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Cell].prefab, base_.posBonusCell).GetComponent<SimUICellLoginBonus>();
							spCell_.isGet = false;
							spCell_.SetupIcon(continuation_.reward.itemId, continuation_.reward.num, continuation_.reward.itemParameter);
							// A days value of 0 means the continuation reward is due now, so only
							// then is a special stamp created; the window's continueRewardGet_
							// uses the same test.
							if (continuation_.days == 0)
							{
								spStamp_ = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Stamp].prefab, base_.posBonusCell).GetComponent<SimUILoginBonusStamp>();
								spStamp_.gameObject.SetActive(false);
							}

							// The window overwrites this date with totalDays_ plus days once
							// create finishes.
							spCell_.strDate = SimLoginBonusUtil.GetOrdinalDate(continuation_.days);
						}

						++phase;
					}
					break;

				case 2:
					Done();
					break;
			}
		}

		// 表示
		public override void cmdShow()
		{
			switch (phase)
			{
				case 0:
					{
						// Only the Open phase plays the animation; other values hand the command
						// and its args to SelfCommand and end this run.
						if ((int)args[0] != (int)SimWindowShowPhase.Open)
						{
							//再試行リトライ
							SelfCommand(cmdShow, args);
							Done();
							return;
						}

						ShowPanel();
						base_.gameObject.SetActive(true);
						base_.animeOpen.PlayForward("common_window_01");
						++phase;
					}
					break;
				case 1:
					{
						if (base_.animeOpen.IsAnimating("common_window_01"))
							break;

						Done();
					}
					break;
			}
		}

		// 非表示
		public override void cmdHide()
		{
			switch (phase)
			{
				case 0:
					{
						if ((int)args[0] != (int)SimWindowHidePhase.Close)
						{
							//再試行リトライ
							SelfCommand(cmdHide, args);
							Done();
							return;
						}

						// Hiding reuses the open animation in reverse and completes once it stops.
						base_.animeOpen.PlayReverse("common_window_01");
						++phase;
					}
					break;
				case 1:
					{
						if (base_.animeOpen.IsAnimating("common_window_01"))
							break;

						Done();
					}
					break;
			}
		}

		// 解放
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		// 後始末
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		protected void release_()
		{
			// Null checks and the list clear stop a second call, from cmdRelease and then
			// OnDestroy, from repeating work.
			if (base_ != null)
			{
				GameObject.Destroy(base_.gameObject);
				base_ = null;
			}

			if (stamp_ != null)
			{
				GameObject.Destroy(stamp_.gameObject);
				stamp_ = null;
			}

			foreach(var it in cell_)
			{
				it.releaseData_();
			}

			cell_.Clear();
		}
	};
}
