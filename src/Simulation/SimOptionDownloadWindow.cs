/*
 * Downloads every content entry not yet on the device, using one button to start, pause, resume or
 * cancel. cmdInput waits for either a button press or a result from SimUIManager; a press runs
 * cmdDownload. cmdDownload first scans SysContentsDownloader's infos in time slices, collecting
 * entries not yet loaded into statuses_. It then flags those entries for download and polls
 * updateProgress_ until all are done, recording completion through SimOptionDownloadUtil.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// ウィンドウ：ダウンロード
	/// </summary>
	public class SimOptionDownloadWindow : SimWindowBase
	{
		/// <summary>
		/// The button handler sets this flag, and cmdInput and cmdDownload read and clear it.
		/// Depending on the phase, a press means start, cancel the scan or pause.
		/// </summary>
		private bool isPressed_ = false;
		private SimOptionDownloadView view_ = null;

		// コールバック
		private SimWindowInputResult inputResult_ = null;

		// 取得したステータス
		private DRAROTEC.SysContentsDownloadStatus[] allStatus_ = null;
		/// <summary>
		/// Index into allStatus_ of the next entry to check; it keeps its value between calls so
		/// the scan resumes where the last time slice stopped.
		/// </summary>
		private int checked_ = 0;
		private float time_ = 0.0f;

		/// <summary>
		/// Kept between cmdDownload runs. A non-empty list means a paused download, which the next
		/// press resumes without scanning again.
		/// </summary>
		private List<DRAROTEC.SysContentsDownloadStatus> statuses_ = new List<DRAROTEC.SysContentsDownloadStatus>();
		private float total_ = 0;
		private float num_ = 0;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimOptionDownloadWindow()
		{
		}

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_option_download");
			view_ = new SimOptionDownloadView();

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
				// ビューの生成
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;
			case 1:
				view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_begin");
				view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_begin");
				view_.download.slider.value = 0.0f;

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
			SimUIManager.ticker.Setup(SimUITicker.UITickerEnum.OPTION_DOWNLOAD);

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
				phase = 0;
				inputResult_ = null;

				// コールバック 追加
				addCallback_();

				// ボタン押下の受付開始
				SimUIManager.BeginAcceptButtonPress();

				phase++;
				break;
			case 1:
				// ボタンの有効化
				SimUIManager.menuButtons.isEnable = true;
				SimUIManager.menuTitle.buttonBack.isEnable = true;

				if (isPressed_)
				{
					SimUIManager.menuButtons.isEnable = false;
					SimUIManager.menuTitle.buttonBack.isEnable = false;

					// ダウンロード開始
					SelfCommand(cmdDownload);

					// phase stays at 1, so the next pass checks the flag and the result again.
					break;
				}

				// メッセージダイアログコールバック待ち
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

				// 終了
				Done(inputResult_);
				break;
			}
		}

		/// <summary>
		/// 実際にダウンロードする
		/// </summary>
		private void cmdDownload()
		{
			switch(phase)
			{
			case 0:
				// Clearing the flag stops the press that started this command from being read at
				// once as a cancel or pause.
				phase = 0;
				isPressed_ = false;
				view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_pause");
				// An empty list starts a new scan; a non-empty list means a paused download, so
				// execution goes straight to re-flagging those entries.
				if (statuses_.Count == 0) {
					allStatus_ = DRAROTEC.SysContentsDownloader.instance.infos;
					view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_check");
					checked_ = 0;
				} else {
					phase = 200;
					goto case 200;
				}
				
				phase++;
				goto case 100;
			case 100: //ダウンロードリストの作成
				phase = 100;

				// A press during the scan cancels it: the partial list and scan position are
				// cleared and the labels go back to their starting text, so the next press scans
				// from the beginning.
				if(isPressed_)
				{
					isPressed_ = false;
					checked_ = 0;
					statuses_.Clear();
					view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_begin");
					view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_begin");
					view_.download.slider.value = 0.0f;
					
					Done();
					return;
				}

				time_ = Time.realtimeSinceStartup;

				// Entries that are null or already loaded are left out of statuses_.
				while (checked_ < allStatus_.Length) 
				{
					// 0.033333335 s is about 1/30 s. When the slice runs out, the method returns
					// with phase still at 100 and checked_ kept, so the next call continues the
					// scan.
					if (Time.realtimeSinceStartup - time_ >= 0.033333335f)
						return;

					var status = allStatus_ [checked_];


					if (status != null && !status.IsFileLoaded ()) {
						statuses_.Add (status);
					}
					
					checked_++;
				}


				// Complete for the first
				if(statuses_.Count == 0)
				{
					// The scan found nothing to download, so completion is recorded at once
					// without flagging any entry.
					view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_finished");
					view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_finish");
					view_.download.button.isEnable = false;
					view_.download.slider.value = 1.0f;
					
					SimOptionDownloadUtil.Complete();
					
					//ダウンロード完了の表示
					WaitSequence(SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("option_download_msg_finished")));
					
					Done();
					
					break;
				}
				   
				goto case 200;
			case 200: // ダウンロード開始
				phase = 200;
				
				// Both flags are set on every collected entry; on resume they are set again after
				// a pause cleared them.
				foreach(var status in statuses_)
				{
					status.requestDownload = true;
					status.forceDownload = true;
				}
				
				phase++;
				goto case 201;
			case 201: //ダウンロード更新
				phase = 201;

				if(updateProgress_())
				{
					// ダウンロード完了
					view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_finish");
					view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_finish");
					view_.download.button.isEnable = false;

					SimOptionDownloadUtil.Complete();

					// メッセージダイアログ表示
					WaitSequence(SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("option_download_msg_finish")));

					Done();

					break;
				}
				
				// A press during the download pauses it. The flags are cleared but statuses_ is
				// kept, so the next cmdDownload jumps to case 200.
				if(isPressed_)
				{
					isPressed_ = false;
					// 停止中
					view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress_pause", ((int)(num_ * 100.0f / total_)).ToString());
					view_.download.labelButton.text = DRAROTEC.SysTextData.GetText("option_download_resume");

					foreach(var status in statuses_)
					{
						status.requestDownload = false;
						status.forceDownload = false;
					}

					Done();
				}

				break;
			}
		}

		/// <summary>
		/// 進捗状況の更新
		/// </summary>
		private bool updateProgress_()
		{
			// Progress counts every entry in allStatus_ as done unless it is in statuses_ and not
			// yet Downloaded or Created. For example, with 100 entries and 20 collected, 5 of
			// which are done: num_ = 100 - (20 - 5) = 85, so the label shows 85 and the slider
			// 0.85.
			var checkedCount = 0;
			var checkedSize = 0;

			foreach(var status in statuses_)
			{
				checkedCount++;

				if ( status.state == DRAROTEC.SysContentsDownloadStatus.State.Downloaded || status.state == DRAROTEC.SysContentsDownloadStatus.State.Created)
				{
					// ダウンロード完了
					checkedSize++;
				}

			}

			// allStatus_ is never empty here, because an empty scan ends in the finished branch
			// before any download starts; total_ is a float, so the division is a float division.
			total_ = allStatus_.Length;
			num_ = total_ - ( checkedCount - checkedSize );
			
			view_.download.labelProgress.text = DRAROTEC.SysTextData.GetText("option_download_progress", ((int)(num_ * 100.0f / total_)).ToString());
			view_.download.slider.value = num_ / total_;

			// The result is the same as num_ == total_: true only when every collected entry is
			// Downloaded or Created.
			return num_ == total_ == false ? false : true;
		}

		//-------------------------------------------------------------------
		//  WindowイベントListenr
		//-------------------------------------------------------------------
		/// <summary>
		/// イベントListener追加
		/// </summary>
		private void addCallback_()
		{
			view_.download.button.onPressOn += OnPressDownload;
		}

		/// <summary>
		/// イベントListener削除
		/// </summary>
		private void removeCallback_()
		{
			view_.download.button.onPressOn -= OnPressDownload;
		}

		/// <summary>
		/// ダウンロードボタンを押した時に呼ばれる
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressDownload(int buttonNo)
		{
			// This only sets the flag; the current phase of cmdInput or cmdDownload acts on it at
			// its next pass.
			isPressed_ = true;
		}
	}
}
