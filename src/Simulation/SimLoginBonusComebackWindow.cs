/*
 * Drives the comeback login bonus window. It takes the pending comeback data from SimParamManager,
 * has the view build its panel, and fills in the banner, period, title and day text. cmdInput then
 * grants today's rewards one dialog at a time before waiting for a touch to close. The header
 * ticker and menu buttons are hidden while the window is up and restored on close.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// ログインボーナスのウィンドウ
	public class SimLoginBonusComebackWindow : SimWindowBase
	{
		private SimLoginBonusComebackView view_;
		private SimJsonComebackLoginBonusData loginBonus_;
		private SimWindowInputResult inputResult_;
		private List<SimJsonRewardData> listReward_ = new List<SimJsonRewardData>();

		private float waitTime_ = 1.0f;

		// ウィンドウの初期化.
		public override SimViewBase OnInitialize()
		{
			// Takes the data and clears the shared slot so the same comeback bonus is not shown
			// again; today's rewards are copied into listReward_ for granting.
			loginBonus_ = SimParamManager.loginBonus.comeback;

			// 保持していたデータを消してクリア
			SimParamManager.loginBonus.comeback = null;

			listReward_.AddRange(loginBonus_.todayRewards);

			view_ = new SimLoginBonusComebackView();
			return view_;
		}

		// ビューの作成.
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					{
						// Passes loginBonus_ as the view's args[0] and waits for its create to
						// finish before case 1 touches view_.Base.
						WaitCommand(view_, view_.cmdCreate, loginBonus_);
						++phase;
					}
					break;

				case 1:
					{
						view_.Base.Setup(loginBonus_.banner, loginBonus_.bg);
						view_.Base.labelPeriod.text = loginBonus_.period;
						view_.Base.strTitle = loginBonus_.title;

						view_.Base.strDays = SimLoginBonusUtil.GetOrdinalDate(loginBonus_.loginDays);

						// The tomorrow section only appears while remainDays is above zero.
						view_.Base.tomorrowBonus.SetActive(loginBonus_.remainDays > 0);

						++phase;
					}
					break;

				case 2:
					//ヘッダ、フッタを隠す
					SimUIManager.ticker.isDisplay = false;
					SimUIManager.menuButtons.isDisplay = false;

					Done();
					break;
			}
		}

		public override void cmdInput()
		{
			switch (phase)
			{
				case 0:
					{
						// Each pass grants the first remaining reward; once listReward_ is empty
						// the flow goes to the close wait at 1000.
						if (listReward_.Count > 0)
						{
							goto case 100;
						}
						else
						{
							phase = 1000;
							goto case 1000;
						}
					}

				case 100:
					{
						phase = 100;

						// waitTime_ starts at 1.0 and is not refilled, so only the first reward
						// waits up to a second; a touch skips the wait.
						waitTime_ -= Time.deltaTime;
						if (waitTime_ <= 0 || SimTouch.isTouchBegin)
						{
							++phase;
						}
					}

					break;

				// 報酬獲得ダイアログの表示
				case 101:
					{
						// 獲得ダイアログの表示
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Open,
							nextWindow = new SimItemGetDialogWindow(listReward_[0]),
						};
						// ダイアログのタップ受付開始。
						SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);

						++phase;
					}

					break;

				// 報酬獲得ダイアログのタップを待つ
				case 102:
					{
						if (inputResult_ == null)
						{
							inputResult_ = SimUIManager.inputResult;
							if (inputResult_ == null)
								break;
						}
						// The granted reward is removed before returning, so the next pass through
						// case 0 moves on to the next reward.
						listReward_.RemoveAt(0);

						Done(inputResult_);
					}
					break;

				case 1000:
					{
						phase = 1000;

						if (SimTouch.isTouchBegin)
						{
							SimWindowInputResult inputResult = new SimWindowInputResult()
							{
								changeType = SimWindowChangeType.Close
							};

							//ヘッダ、フッタを表示
							SimUIManager.ticker.isDisplay = true;
							SimUIManager.menuButtons.isDisplay = true;

							Done(inputResult);
						}
					}
					break;
			}
		}
	}
}
