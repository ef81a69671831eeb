/*
 * Window that shows the daily login bonus and hands out its rewards one dialog at a time.
 * OnInitialize takes the normal bonus, the continuation bonus and the total login days from
 * SimParamManager, clearing the shared normal entry. cmdCreate waits for the view, fills labels
 * and obtained marks from reward statuses, records the status-2 reward as today's reward, and
 * hides the ticker and menu buttons. cmdInput is a phase machine. The 100 series stamps today's
 * cell, waits, and opens an item dialog. The 200 series does the same for the continuation reward.
 * Phase 1000 waits for a touch, then restores the ticker and menu and closes the window.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスWindow.
	/// </summary>
	public class SimLoginBonusWindow : SimWindowBase
	{
		SimLoginBonusView view_;

		public SimJsonNormalLoginBonusData loginBonus_;		//!< ログインボーナスデータ
		SimJsonContinueLoginBonusData continuation_;		//!< 連続ログインボーナスデータ
		int totalDays_;			//!< ログイン総日数
		string scenario_;
		float waitTime_ = 1.0f;	//!< ウェイトタイム

		SimWindowInputResult inputResult_;		//!< Window戻り値

		SimJsonRewardData everydayReward_;		//!< 毎日ボーナス
		SimJsonRewardData continueReward_;		//!< 連続ログインボーナス
		bool everydayRewardGet_;		//!< 毎日ボーナスの取得フラグ
		bool continueRewardGet_;		//!< 連続ログインボーナスの取得フラグ

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <returns>使用するViewを返します。</returns>
		public override SimViewBase OnInitialize()
		{
			loginBonus_ = SimParamManager.loginBonus.normal;
			// From here on, SimParamManager no longer holds the normal data; this window keeps the
			// reference in loginBonus_.
			SimParamManager.loginBonus.normal = null;
			continuation_ = SimParamManager.loginBonus.continuation;
			totalDays_ = SimParamManager.loginBonus.totalDays;

			view_ = new SimLoginBonusView();
			return view_;
		}

		/// <summary>
		/// 生成コマンドの処理
		/// </summary>
		public override void cmdCreate()
		{
			switch(phase) {
				case 0:
					WaitCommand(view_, view_.cmdCreate, loginBonus_, continuation_);
					phase++;
					break;

				case 1:
					view_.Base.strLoginDate = DRAROTEC.SysTextData.GetText("login_title", loginBonus_.month.ToString(), loginBonus_.days.ToString());
					// Cell i pairs with rewards[i] because the view built cells in reward order.
					// Cell.Count never exceeds the rewards length, so the index stays in range.
					for (int i = 0; i < view_.Cell.Count; i++)
					{
						view_.Cell[i].isGet = (loginBonus_.rewards[i].status == 1);
						view_.Cell[i].strDate = SimLoginBonusUtil.GetOrdinalDate(loginBonus_.rewards[i].day);

						// Status 2 marks the reward handed out now; if several rewards have that
						// status, the last one wins.
						if (loginBonus_.rewards[i].status == 2)
						{
							everydayReward_ = loginBonus_.rewards[i].reward;
						}
					}

					view_.Base.strLoginTotal = DRAROTEC.SysTextData.GetText("login_total", totalDays_.ToString());
					continueReward_ = continuation_.reward;
					if (view_.SpCell != null)
					{
						// Replaces the view's date with the ordinal of the summed days; for
						// example, totalDays_ 12 and days 3 give the ordinal for 15.
						view_.SpCell.strDate = SimLoginBonusUtil.GetOrdinalDate(totalDays_ + continuation_.days);
					}

					// These two flags decide which reward stages cmdInput runs: the daily stage
					// needs a non-zero item, and the continuation stage needs days of 0 and a
					// non-zero item.
					everydayRewardGet_ = (everydayReward_.itemId != 0);
					continueRewardGet_ = (continuation_.days == 0 && continueReward_.itemId != 0);

					phase++;
					break;

				case 2:
					SimUIManager.ticker.isDisplay = false;
					SimUIManager.menuButtons.isDisplay = false;

					Done();
					break;
			}
		}

		/// <summary>
		/// 入力コマンドの処理
		/// </summary>
		public override void cmdInput()
		{
			switch(phase) {
				case 0:
					phase = 0;

					// With no daily reward to give, the daily stage is skipped entirely.
					if (!everydayRewardGet_)
					{
						phase = 200;
						goto case 200;
					}
					goto case 100;

				// 通常ボーナスデータ表示検査
				case 100:
					phase = 100;
					// One-second delay before the stamp appears.
					waitTime_ = 1.0f;
					phase++;
					break;

				case 101:
					// Counts down by frame time, so at 60 frames per second the stamp appears
					// after about 60 calls.
					waitTime_ -= Time.deltaTime;

					if (waitTime_ <= 0.0f)
					{
						view_.Stamp.gameObject.SetActive(true);
						waitTime_ = 1.0f;
						phase++;
					}

					break;

				case 102:
					waitTime_ -= Time.deltaTime;

					// A touch cuts the second wait short.
					if (waitTime_ <= 0.0f || SimTouch.isTouchBegin)
					{
						phase++;
					}

					break;

				case 103:
					// The dialog opens through the window result rather than directly, and raycast
					// priority is pushed to the dialog layer while it is shown.
					inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Open, nextWindow = new SimItemGetDialogWindow(everydayReward_) };
					DRAROTEC.SysUIPanelManager.PushRaycastPriority(DRAROTEC.SysUILayerId.Dialog);
					phase++;
					break;

				case 104:
					// inputResult_ was set in phase 103, so this phase finishes straight away with
					// the dialog-open result.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							return;
						}
					}

					// Clearing the flag makes a later pass through phase 0 skip the daily stage
					// and go on to the continuation stage.
					everydayRewardGet_ = false;

					Done(inputResult_);
					return;

				// 連続ログインボーナスデータ表示検査
				case 200:
					phase = 200;
					// With no continuation reward pending, control jumps straight to the wait for
					// a closing touch.
					if (!continueRewardGet_)
					{
						phase = 1000;
						goto case 1000;
					}

					waitTime_ = 1.0f;
					phase++;
					break;

				case 201:
					waitTime_ -= Time.deltaTime;

					if (waitTime_ <= 0.0f)
					{
						view_.SpStamp.gameObject.SetActive(true);
						waitTime_ = 1.0f;
						phase++;
					}

					break;

				case 202:
					waitTime_ -= Time.deltaTime;

					if (waitTime_ <= 0.0f ||
						SimTouch.isTouchBegin)
					{
						phase++;
					}

					break;

				case 203:
					inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Open, nextWindow = new SimItemGetDialogWindow(continueReward_) };
					DRAROTEC.SysUIPanelManager.PushRaycastPriority(DRAROTEC.SysUILayerId.Dialog);
					phase++;
					break;

				case 204:
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							return;
						}
					}

					continueRewardGet_ = false;

					Done(inputResult_);
					return;

				// Waits for a touch, restores the ticker and menu buttons hidden in cmdCreate, and
				// closes the window.
				case 1000:
					phase = 1000;
					if (SimTouch.isTouchBegin)
					{
						SimWindowInputResult inputResult = new SimWindowInputResult() { changeType = SimWindowChangeType.Close };
						SimUIManager.ticker.isDisplay = true;
						SimUIManager.menuButtons.isDisplay = true;
						Done(inputResult);
						return;
					}
					break;
			}
		}
	}
}
