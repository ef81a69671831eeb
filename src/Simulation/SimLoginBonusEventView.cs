/*
 * Builds and animates an event login bonus panel laid out as one cell per reward day. cmdCreate
 * takes the reward list and today's login day from args and loads four prefabs asynchronously. It
 * then places a reward cell under each position slot and a hidden stamp on today's cell. The
 * window later marks cells and reveals the stamp through Cell and Stamp. cmdShow and cmdHide run
 * the window animation forward or in reverse, and release_ destroys everything from either
 * cmdRelease or OnDestroy.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimLoginBonusEventView : SimPanelView
	{
		/// <summary>
		/// Indexes requests_ and ResourceNames in parallel; Num is the number of loads, so new
		/// entries go before Num with a matching path.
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
		private SimUILoginBonusEvent base_;
		private SimUILoginBonusStamp stamp_;
		private System.Collections.Generic.List<SimUICellLoginBonus> cell_ = new System.Collections.Generic.List<SimUICellLoginBonus>();
		private SimJsonLoginBonusRewardData[] rewards_;
		private int dayLogin_;
		public SimUILoginBonusEvent Base { get { return base_; } }
		public System.Collections.Generic.List<SimUICellLoginBonus> Cell { get { return cell_; } }
		public SimUILoginBonusStamp Stamp { get { return stamp_; } }
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonusEvent.prefab",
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
							// repeats until all four are done.
							if (!requests_[i].isDone)
								return;
						}

						base_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Base].prefab).GetComponent<SimUILoginBonusEvent>();

                        // Only as many cells as both rewards and slots allow are built: 7 rewards
                        // and 5 slots give 5 cells. The window relies on each Cell index matching
                        // the same rewards_ index.
                        int max = Math.Min(rewards_.Length, base_.posCell.Length);
                        for(int i=0; i< max; ++i)
                        {
                            SimUICellLoginBonus cell = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Cell].prefab, base_.posCell[i]).GetComponent<SimUICellLoginBonus>();
							cell.SetupIcon(rewards_[i].reward.itemId, rewards_[i].reward.num, rewards_[i].reward.itemParameter);
							cell_.Add(cell);
							// The stamp goes on the cell whose day equals the login day and starts
							// hidden; if no day matches, stamp_ stays null.
							if (dayLogin_ == rewards_[i].day)
							{
								stamp_ = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.Stamp].prefab, base_.posCell[i]).GetComponent<SimUILoginBonusStamp>();
								stamp_.gameObject.SetActive(false);
							}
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
			// Null checks and the list clear let release_ run twice, from cmdRelease and then
			// OnDestroy, without repeating work.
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
