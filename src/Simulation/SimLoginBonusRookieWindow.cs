/*
 * Runs the rookie login bonus window, which can grant up to two rewards in turn: today's daily
 * reward, then the continuous-login reward. It takes the rookie, continuation and total-day data
 * from SimParamManager, has the view build the panel, fills the remaining and total day text, and
 * sets the two pending flags. cmdInput plays a stamp-and-dialog sequence for each pending reward,
 * clearing its flag after each dialog. It then waits for a touch to close and restores the header
 * ticker and menu buttons.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスのウィンドウ
	/// </summary>
	public class SimLoginBonusRookieWindow : SimWindowBase
	{
		private SimLoginBonusRookieView view_;
		public SimJsonRookieLoginBonusData loginBonus_;
		private SimWindowInputResult inputResult_;
		private SimJsonRewardData everydayReward_;
		private SimJsonRewardData continueReward_;
		private bool everydayRewardGet_;
		private bool continueRewardGet_;
		private SimJsonContinueLoginBonusData continuation_;
		private int totalDays_;
		private float waitTime_ = 1.0f;
		
		// ウィンドウの初期化.
		public override SimViewBase OnInitialize()
		{
			// Only the rookie slot is cleared; continuation and totalDays are read but left in
			// SimParamManager.
			loginBonus_ = SimParamManager.loginBonus.rookie;

			// 保持していたデータを消してクリア
			SimParamManager.loginBonus.rookie = null;
			continuation_ = SimParamManager.loginBonus.continuation;
			totalDays_ = SimParamManager.loginBonus.totalDays;
			view_ = new SimLoginBonusRookieView();
			return view_;
		}

		// ビューの作成.
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					{
						// The view receives rewards as args[0], the login day as args[1] and
						// continuation as args[2].
						WaitCommand(view_, view_.cmdCreate, loginBonus_.rewards, loginBonus_.days, continuation_);
						++phase;
					}
					break;

				case 1:
					{
						view_.Base.Setup(loginBonus_.banner, loginBonus_.bg);
						view_.Base.strRemainDate = DRAROTEC.SysTextData.GetText("login_remain", new string[] { loginBonus_.remain.ToString() });
						
						for (int i = 0; i < view_.Cell.Count; ++i)
						{
							// Status 1 marks a day as got; status 2 picks everydayReward_, the
							// reward to grant now.
							view_.Cell[i].isGet = loginBonus_.rewards[i].status == 1;
							view_.Cell[i].strDate = SimLoginBonusUtil.GetOrdinalDate(loginBonus_.rewards[i].day);
							if (loginBonus_.rewards[i].status == 2)
							{
								everydayReward_ = loginBonus_.rewards[i].reward;
							}
						}

						view_.Base.strLoginTotal = DRAROTEC.SysTextData.GetText("login_total", new string[] { totalDays_.ToString() });

						continueReward_ = continuation_.reward;
						if (view_.SpCell != null)
						{
							// The special cell shows the total day it falls on: with 8 total days
							// and 2 more to go, it shows the ordinal for 10.
							view_.SpCell.strDate = SimLoginBonusUtil.GetOrdinalDate(totalDays_ + continuation_.days);
						}

						everydayRewardGet_ = everydayReward_.itemId != 0;
						// This matches the view's test for creating SpStamp, so case 201 only runs
						// when that stamp exists.
						continueRewardGet_ = continuation_.days == 0 && continueReward_.itemId != 0;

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
						// Each pass re-enters here: with the daily reward pending it runs 100 to
						// 104, otherwise it checks the continuation reward at 200, and with
						// neither it ends at the close wait.
						phase = 0;
						if (!everydayRewardGet_)
						{
							goto case 200;
						}
						goto case 100;
					}

				case 100:
					phase = 100;
					waitTime_ = 1.0f;
					++phase;
					break;

				case 101:
					waitTime_ -= Time.deltaTime;
					if (waitTime_ <= 0)
					{
						// Reveals today's stamp after one second, then starts a second wait that a
						// touch can cut short.
						view_.Stamp.gameObject.SetActive(true);
						waitTime_ = 1.0f;
						++phase;
					}
					break;

				case 102:
					waitTime_ -= Time.deltaTime;
					if (waitTime_ <= 0 || SimTouch.isTouchBegin)
					{
						++phase;
					}
					break;

				// 報酬獲得ダイアログの表示
				case 103:
					{
						// 獲得ダイアログの表示
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Open, 
							nextWindow = new SimItemGetDialogWindow(everydayReward_),
						};
						// ダイアログのタップ受付開始。
						SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);

						++phase;
					}

					break;

				// 報酬獲得ダイアログのタップを待つ
				case 104:
					{
						if (inputResult_ == null)
						{
							inputResult_ = SimUIManager.inputResult;
							if (inputResult_ == null)
								break;
						}
						// Clearing the flag sends the next pass from case 0 on to the continuation
						// reward.
						everydayRewardGet_ = false;

						Done(inputResult_);
					}
					break;

				case 200:
					phase = 200;
					if (!continueRewardGet_)
					{
						goto case 1000;
					}
					waitTime_ = 1.0f;
					++phase;
					break;

				case 201:
					waitTime_ -= Time.deltaTime;
					if (waitTime_ <= 0)
					{
						// Reveals the special cell's stamp after one second, mirroring the daily
						// sequence.
						view_.SpStamp.gameObject.SetActive(true);
						waitTime_ = 1.0f;
						++phase;
					}
					break;

				case 202:
					waitTime_ -= Time.deltaTime;
					if (waitTime_ <= 0 || SimTouch.isTouchBegin)
					{
						++phase;
					}
					break;

				// 報酬獲得ダイアログの表示
				case 203:
					{
						// 獲得ダイアログの表示
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Open,
							nextWindow = new SimItemGetDialogWindow(continueReward_),
						};
						// ダイアログのタップ受付開始。
						SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);

						++phase;
					}

					break;

				// 報酬獲得ダイアログのタップを待つ
				case 204:
					{
						if (inputResult_ == null)
						{
							inputResult_ = SimUIManager.inputResult;
							if (inputResult_ == null)
								break;
						}
						// Clearing the flag lets the next pass reach the close wait at 1000.
						continueRewardGet_ = false;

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
