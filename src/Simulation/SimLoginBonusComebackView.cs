/*
 * Builds and animates the comeback login bonus panel. cmdCreate takes the bonus data from args[0],
 * loads the panel prefab asynchronously, then instantiates it and fills today's reward icons and
 * tomorrow's reward labels; the owning window reads the panel through Base only after create has
 * finished. cmdShow and cmdHide play the same window animation forward or in reverse. release_ is
 * shared by cmdRelease and OnDestroy to tear the panel down.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	// カムバック報酬画面
	public class SimLoginBonusComebackView : SimPanelView
	{
		/// <summary>
		/// Indexes requests_ and ResourceNames in step; Num is the count, so a new resource needs
		/// an entry before Num and a matching path in ResourceNames.
		/// </summary>
		enum ResourceType
		{
			Base,
			Num
		}

		private SysResourceRequest[] requests_;
		private SimUILoginBonusComeback base_;

		private SimJsonComebackLoginBonusData loginBonus_;
		public SimUILoginBonusComeback Base { get { return base_; } }

		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonusComeback.prefab"
		};

		// 作成
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					{
						loginBonus_ = (SimJsonComebackLoginBonusData)args[0];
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
							// Any request still loading returns without advancing phase, so this
							// check runs again on the next call until every load is done.
							if (!requests_[i].isDone)
								return;
						}

						base_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Base].prefab).GetComponent<SimUILoginBonusComeback>();

						// 本日のボーナス
						for (int i = 0; i < base_.todayBonus.Length; ++i)
						{
							// Slots beyond the reward count are hidden: with 3 slots and 2
							// rewards, the third icon is deactivated.
							if (i < loginBonus_.todayRewards.Length)
							{
								base_.todayBonus[i].SetupIcon(loginBonus_.todayRewards[i].itemId, loginBonus_.todayRewards[i].num, loginBonus_.todayRewards[i].itemParameter);
							}
							else
							{
								base_.todayBonus[i].gameObject.SetActive(false);
							}
						}
						// 明日のボーナス
						for(int i=0; i<base_.labelTomorrow.Length; ++i)
						{
							if(i < loginBonus_.tomorrowRewards.Length)
							{
								// Each label holds the item name, a space, then the count text
								// from SimItemUtil; unused labels are blanked rather than hidden.
								base_.labelTomorrow[i].text = SimItemUtil.GetItemName(loginBonus_.tomorrowRewards[i].itemId) + " " + SimItemUtil.GetItemNum(loginBonus_.tomorrowRewards[i].itemId, loginBonus_.tomorrowRewards[i].num);
							}
							else
							{
								base_.labelTomorrow[i].text = string.Empty;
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
						// Only the Open show phase plays the animation; any other value passes
						// this command and its args to SelfCommand and ends the current run.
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
						// Waits on each call until the open animation finishes before completing.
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
							SelfCommand(cmdHide, args);
							Done();
							return;
						}

						// Hiding reuses the open animation, played in reverse.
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
			// The null check lets release_ run from both cmdRelease and OnDestroy, and the second
			// call does nothing once base_ is cleared. Icon data is released before the panel
			// object holding the icons is destroyed.
			if (base_ != null)
			{
				for (int i = 0; i < base_.todayBonus.Length; ++i)
				{
					base_.todayBonus[i].releaseData_();
				}
				GameObject.Destroy(base_.gameObject);
				base_ = null;
			}
		}
	};
}
