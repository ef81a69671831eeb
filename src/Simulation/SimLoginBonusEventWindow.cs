/*
 * Runs one event login bonus window, picked by its index into the stored event list. It has the
 * view build the reward grid, marks the days already got and finds today's reward. cmdInput then
 * waits, reveals the stamp, opens an item-get dialog for that reward and finally waits for a touch
 * to close. The header ticker and menu buttons stay hidden in the meantime.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// ログインボーナスのウィンドウ
	public class SimLoginBonusEventWindow : SimWindowBase
	{
		private SimLoginBonusEventView view_;
		public SimJsonEventLoginBonusData loginBonus_;
		private SimWindowInputResult inputResult_;
		private SimJsonRewardData eventReward_;
		private int eventNum_;
		private float waitTime_ = 1.0f;

		public SimLoginBonusEventWindow(int num)
		{
			eventNum_ = num;
		}

		// ウィンドウの初期化.
		public override SimViewBase OnInitialize()
		{
			// Takes this event's data and nulls its slot so it is shown only once; eventNum_ must
			// be a valid index into events.
			loginBonus_ = SimParamManager.loginBonus.events[eventNum_];

			// 保持していたデータを消してクリア
			SimParamManager.loginBonus.events[eventNum_] = null;

			view_ = new SimLoginBonusEventView();
			return view_;
		}

		// ビューの作成.
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					{
						// The rewards become the view's args[0] and days its args[1], the login
						// day used to place the stamp.
						WaitCommand(view_, view_.cmdCreate, loginBonus_.rewards, loginBonus_.days);
						++phase;
					}
					break;

				case 1:
					{
                        view_.Base.Setup(loginBonus_.banner, loginBonus_.bg);
                        for (int i=0; i<view_.Cell.Count; ++i)
                        {
                            // Status 1 marks a cell as already got; status 2 picks the reward
                            // granted in cmdInput, and the last such reward wins.
                            view_.Cell[i].isGet = loginBonus_.rewards[i].status == 1;
                            view_.Cell[i].strDate = SimLoginBonusUtil.GetOrdinalDate(loginBonus_.rewards[i].day);
                            if(loginBonus_.rewards[i].status == 2)
                            {
                                eventReward_ = loginBonus_.rewards[i].reward;
                            }
                        }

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
						phase = 0;
						// An itemId of 0 means nothing to grant, so the flow skips straight to the
						// close wait.
						if (eventReward_.itemId == 0)
						{
							goto case 1000;
						}
                        goto case 100;
					}

				case 100:
					phase = 100;
					// Two one-second waits follow: one before the stamp appears, then one before
					// the dialog, which a touch can cut short.
					waitTime_ = 1.0f;
					++phase;
					break;

				case 101:
					waitTime_ -= Time.deltaTime;
					if (waitTime_ <= 0)
					{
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
							nextWindow = new SimItemGetDialogWindow(eventReward_),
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
						// Zeroing itemId makes the next pass through case 0 go to the close wait
						// instead of granting again.
						eventReward_.itemId = 0;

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
