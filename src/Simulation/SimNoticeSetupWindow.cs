/*
 * Lets the player switch notice categories on or off and saves the choices to the server.
 * OnInitialize starts the option fetch; cmdCreate waits for it, copies its key/value pairs into
 * settingDict_ when the response code is 0, builds the view and sets each button pair from the
 * fetched values. cmdInput hooks the ON/OFF buttons, whose handlers write 1 or 0 into settingDict_
 * and restyle the pair. Once a result comes from SimUIManager, the whole dictionary is sent, and
 * the window finishes with that result.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// ウィンドウ：おしらせ設定
	/// </summary>
	public class SimNoticeSetupWindow : SimWindowBase
	{
		private const int DEPTH_BACK = -100;

		private SimNoticeSetupView view_ = null;
		private DRAROTEC.SysCommandRequest cmdRequest_ = null;

		// コールバック
		private SimWindowInputResult inputResult_ = null;

		/// <summary>
		/// getData_ is created in OnInitialize and read by cmdCreate and buttonSetup; cmdInput
		/// phase 0 sets both requests back to null, so the fetched response is gone once input
		/// starts.
		/// </summary>
		private SimSeqHttpRequestOptionGet getData_ = null;
		private SimSeqHttpRequestOptionSet setData_ = null;

		// オプションのデータ
		private Dictionary<string, int> settingDict_ = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimNoticeSetupWindow()
		{
		}

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("option_notice");
			view_ = new SimNoticeSetupView();

			// The dictionary is created before the fetch so reflectGetOption has something to
			// fill. If the fetch fails it stays empty, so later presses add only the entries they
			// touch, and only those entries are sent.
			settingDict_ = new Dictionary<string, int>();

			// リクエスト生成
			requestGetOption();

			return view_;
		}

		/// <summary>
		/// 生成
		/// </summary>
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				// 通信
				if(getData_ != null)
				{
					// A break keeps phase at 0, so each call polls the request until it is done.
					if(!getData_.request.isDone) { break; }

					// 結果待ち
					reflectGetOption();
				}
				phase++;
				break;
			case 1:
				// ビューの生成
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;
			case 2:
				// buttonSetup reads the raw fetch result rather than settingDict_, so it runs here
				// while getData_ still holds the response.
				buttonSetup();

				// 終了
				Done();
				break;
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		public override void cmdShow()
		{
			// 画面ティック設定
			SimUIManager.ticker.Setup(SimUITicker.UITickerEnum.TITLE_DEQUIP);

			// 標準演出
			SelfCommand(base.cmdShow, args[0]);

			Done();
		}

		/// <summary>
		/// 入力待ち
		/// </summary>
		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				// Execution also arrives here through goto case 0 when sending fails. The player's
				// choices stay in settingDict_, while the callbacks and button acceptance start
				// again, and a new input result is needed before the next send.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				getData_ = null;
				setData_ = null;

				// コールバック 追加
				addCallback_();

				// ボタン押下の受付開始
				SimUIManager.BeginAcceptButtonPress();

				phase++;
				break;
			case 1:
				// A non-null cmdRequest_ skips the wait for input and goes straight to sending.
				if(cmdRequest_ != null) { goto case 100; }

				// コールバック設定
				if(inputResult_ == null)
				{	// コールバック設定
					inputResult_ = SimUIManager.inputResult;
					// コールバックを得るまで戻る
					if(inputResult_ == null) { return; }
				}

				// コールバック 削除
				removeCallback_();

				// ボタン押下の受付終了
				SimUIManager.EndAcceptButtonPress();

				// Sending starts on the next call, in case 100.
				phase = 100;
				break;
			case 100:
				phase = 100;
				// オプションデータの送信
				requestSetOption();
				phase++;
				break;
			case 101:
				// 通信
				if(setData_ != null)
				{	// 通信処理が終わったかどうか
					// A break keeps phase at 101, so each call polls the send until it is done.
					if(!setData_.request.isDone) { break; }

					// エラー再送信
					if(setData_.request.isError) { goto case 0; }

					// レスポンス反映
					reflectSetOption();
				}

				// 終了
				Done(inputResult_);
				break;
			}
		}

		//-------------------------------------------------------------------
		//  WindowイベントListenr
		//-------------------------------------------------------------------
		/// <summary>
		/// イベントListener追加
		/// </summary>
		private void addCallback_()
		{
			// Index 0 of each array is wired to OnPressOn and index 1 to OnPressOff. All six
			// buttons share the two handlers, and the buttonNo each button sends, set in
			// SimUINoticeSetup.Start, tells the handler which category was pressed.
			int i = 0;
			view_.NoticeSetup.staminaButton[i].onPressOn += OnPressOn;
			view_.NoticeSetup.compeButton[i].onPressOn += OnPressOn;
			view_.NoticeSetup.friendButton[i].onPressOn += OnPressOn;

			i = 1;
			view_.NoticeSetup.staminaButton[i].onPressOn += OnPressOff;
			view_.NoticeSetup.compeButton[i].onPressOn += OnPressOff;
			view_.NoticeSetup.friendButton[i].onPressOn += OnPressOff;
		}

		/// <summary>
		/// イベントListener削除
		/// </summary>
		private void removeCallback_()
		{
			// The handlers removed here must match those added in addCallback_. After a failed
			// send, case 0 adds them again, and a handler left attached would then run twice on
			// each press.
			int i = 0;
			view_.NoticeSetup.staminaButton[i].onPressOn -= OnPressOn;
			view_.NoticeSetup.compeButton[i].onPressOn -= OnPressOn;
			view_.NoticeSetup.friendButton[i].onPressOn -= OnPressOn;

			i = 1;
			view_.NoticeSetup.staminaButton[i].onPressOn -= OnPressOff;
			view_.NoticeSetup.compeButton[i].onPressOn -= OnPressOff;
			view_.NoticeSetup.friendButton[i].onPressOn -= OnPressOff;
		}

		/// <summary>
		/// ONボタンを押した時のイベント
		/// </summary>
		private void OnPressOn(int buttonNo)
		{
			// buttonNo is looked up as an id in the option table. If no row matches,
			// UpdateOptionData returns false and the buttons keep their look. The same number is
			// passed to SetupButton as its type, whose cases cover only 1 to 3.
			if(setOptionData(buttonNo, 1))
			{
				view_.NoticeSetup.SetupButton(buttonNo, SimNoticeSetupButton.On);
			}
		}

		/// <summary>
		/// OFFボタンを押した時のイベント
		/// </summary>
		private void OnPressOff(int buttonNo)
		{
			if(setOptionData(buttonNo, 0))
			{
				view_.NoticeSetup.SetupButton(buttonNo, SimNoticeSetupButton.Off);
			}
		}

		/// <summary>
		/// サーバに通知するオプションデータを取得する
		/// </summary>
		private void requestGetOption()
		{
			// オプションデータを取得する
			getData_ = new SimSeqHttpRequestOptionGet();
			getData_.account = DRAROTEC.SysAccount.accountId;
		}

		/// <summary>
		/// サーバから取得したオプションデータを反映する
		/// </summary>
		private void reflectGetOption()
		{
			var json = getData_.jsonResult;
			
			// Response code 0 counts as success; any other code leaves settingDict_ empty.
			if(SimHttpUtil.GetResCode(getData_.request) == 0)
			{	// 通信成功
				// オプションデータ反映
				SimNoticeSetupUtil.GetOptionData(ref settingDict_, json.param_array);
			}
		}

		/// <summary>
		/// オプションデータをサーバに送信する
		/// </summary>
		private void requestSetOption()
		{
			setData_ = new SimSeqHttpRequestOptionSet();
			setData_.account = DRAROTEC.SysAccount.accountId;
			// Every key in settingDict_ is sent, in the dictionary's enumeration order; for
			// example, entries k1=1 and k2=0 become "k1,1:k2,0".
			setData_.p = SimNoticeSetupUtil.CreateOptionSetString(settingDict_);
		}

		/// <summary>
		/// サーバに通知するオプションデータを反映する
		/// </summary>
		private void reflectSetOption()
		{
			if(SimHttpUtil.GetResCode(setData_.request) == 0)
			{	// 通信成功
			}
		}

		/// <summary>
		/// オプションデータを取得する
		/// </summary>
		private int getOptionData(int index_)
		{
			return SimNoticeSetupUtil.GetOptionData(settingDict_, index_);
		}

		/// <summary>
		/// オプションデータを設定する
		/// </summary>
		private bool setOptionData(int index_, int val_)
		{
			return SimNoticeSetupUtil.UpdateOptionData(ref settingDict_, index_, val_);
		}

		/// <summary>
		/// ボタンのセットアップ
		/// </summary>
		private void buttonSetup()
		{
			// param_array entries 0, 1 and 2 set SetupButton types 1, 2 and 3, and any nonzero
			// value counts as on. The array must hold at least three entries.
			if (getData_.jsonResult.param_array[0].val != 0)
			{
				view_.NoticeSetup.SetupButton(1 , SimNoticeSetupButton.On);
			}
			else
			{
				view_.NoticeSetup.SetupButton(1 , SimNoticeSetupButton.Off);
			}
			
			if (getData_.jsonResult.param_array[1].val != 0)
			{
				view_.NoticeSetup.SetupButton(2 , SimNoticeSetupButton.On);
			}
			else
			{
				view_.NoticeSetup.SetupButton(2 , SimNoticeSetupButton.Off);
			}

			if (getData_.jsonResult.param_array[2].val != 0)
			{
				view_.NoticeSetup.SetupButton(3 , SimNoticeSetupButton.On);
			}
			else
			{
				view_.NoticeSetup.SetupButton(3 , SimNoticeSetupButton.Off);
			}

			// This runs after the compe pair has been set, so its value is still loaded and sent,
			// but its buttons and label are hidden.
			view_.NoticeSetup.noneCompe();
		}
	}

	

	
}
