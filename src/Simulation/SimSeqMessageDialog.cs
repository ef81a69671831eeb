/*
 * Shows a modal message dialog as a phased sequence. A constructor or Create helper fixes the
 * title, message and up to three buttons, then registers the instance in the static dialogs_
 * queue. cmdEntry, called repeatedly, does the rest in order: it loads the dialog and button
 * prefabs asynchronously, waits until this instance heads the queue, then builds and opens the
 * dialog. It then waits for a button press, plays the close animation and ends with Done and the
 * pressed button's number. The head of the queue holds the pushed raycast priority, and removing
 * it hands that priority to the next queued dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqMessageDialog : SysSequenceBase
	{
		// 結果 (押されたボタンの番号、SimDialogResult と同じ)
		public enum Result
		{
			First = SimDialogResult.Button1,
		}
		public enum ResultType
		{
			No	= SimDialogResult.No,
			Yes	= SimDialogResult.Yes,
		}
		public enum ButtonType
		{
			OK	= SimDialogResult.Button1,
			NO	= SimDialogResult.No,
			YES	= SimDialogResult.Yes,
		}

		// 外部から使用するパラメータ類
		public System.Action<SimUIMessageDialog> onReadyDialog = null;

		///////////////////////////////////////////////////////////////
		enum ResourceType : int {
			Dialog,
			Button,
			Num,
		}
		/// <summary>
		/// Indexed by ResourceType, so the order here must match the enum; ResourceType.Num is the
		/// array length used when loading.
		/// </summary>
		string[] ResourceNames = {
			"Assets/Common Assets/Interfaces/Prefabs/Dialog/SimMessageDialog.prefab",
			"Assets/Common Assets/Interfaces/Prefabs/Dialog/SimDialogButton.prefab",
		};
		
		/// <summary>
		/// Null before phase 0 and again after release_, which is how release_ tells whether any
		/// assets still need unloading.
		/// </summary>
		SysResourceRequest[] requests_ = null;

		// メッセージダイアログ
		GameObject goDialog_ = null;
		SimUIMessageDialog dialog_ = null;
		/// <summary>
		/// Copied from dialog_.result in phase 3 and kept after dialog_ is released, so phase 4 can
		/// still pass it to Done.
		/// </summary>
		int result_ = 0;
		/// <summary>
		/// When the sequence is destroyed part way through, this still destroys the dialog object,
		/// unloads the prefabs and leaves the queue, so the next queued dialog can be built.
		/// </summary>
		override protected void OnDestroy() {
			release_();
			removeDialogList_(this);
		}

		// タイトルを指定ありの場合
		string title_;

		// メッセージ
		string message_;

		// ボタン情報
		SimDialogButtonInfo[] buttons_ = null;

		// アクティブアニメーション
		ActiveAnimation activeAnimation_ = null;

		/// <summary>
		/// Chooses both the panel the dialog is created on and the layer whose raycast priority is
		/// pushed while this dialog heads the queue.
		/// </summary>
		protected SysUIPanelId panelId_ = SysUIPanelId.Dialog;

		// コンストラクタ
		public SimSeqMessageDialog(string message, SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
		{
			// Constructors without a title use the common confirm title.
			var title = GetConfirmString();
			initialize_(title, message, button1, button2, button3);
		}
		public SimSeqMessageDialog(string title, string message, SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
		{
			initialize_(title, message, button1, button2, button3);
		}
		public SimSeqMessageDialog(string message, SysUIPanelId panelId, SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
		{
			// Set before initialize_, because initialize_ calls addDialogList_, which reads
			// panelId_ to pick the layer for the raycast priority.
			panelId_ = panelId;
			var title = GetConfirmString();
			initialize_(title, message, button1, button2, button3);
		}
		public SimSeqMessageDialog(string title, string message, SysUIPanelId panelId, SimDialogButtonInfo button1 = null, SimDialogButtonInfo button2 = null, SimDialogButtonInfo button3 = null)
		{
			panelId_ = panelId;
			initialize_(title, message, button1, button2, button3);
		}

		// はい、いいえダイアログの作成
		public static SimSeqMessageDialog CreateYesNo(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			// No is passed as button1 and Yes as button2, so No takes index 0 in buttons_ and Yes
			// takes index 1.
			var title = GetConfirmString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.No, SimDialogButtonInfo.Yes);
		}

		// はいダイアログの作成
		public static SimSeqMessageDialog CreateConfirm(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			var title = GetConfirmString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Confirm);
		}

		// とじるダイアログの作成
		public static SimSeqMessageDialog CreateClose(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			var title = GetConfirmString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Close);
		}

		// エラーダイアログの作成
		public static SimSeqMessageDialog CreateError(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			// Same single Confirm button as CreateConfirm, but with the error title.
			var title = GetErrorString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Confirm);
		}

		// YESネガティブダイアログの作成
		public static SimSeqMessageDialog CreateYesNoEnable(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			// Same layout as CreateYesNo, but the No button is built with isDisable set, so its
			// button is set up disabled.
			var title = GetConfirmString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.NoEnable, SimDialogButtonInfo.Yes);
		}

		// 完了ダイアログの作成
		public static SimSeqMessageDialog CreateDone(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			var title = GetConfirmString();
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Done);
		}

		// はい、いいえダイアログの作成
		public static SimSeqMessageDialog CreateYesNo(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.No, SimDialogButtonInfo.Yes);
		}

		// はいダイアログの作成
		public static SimSeqMessageDialog CreateConfirm(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Confirm);
		}

		// とじるダイアログの作成
		public static SimSeqMessageDialog CreateClose(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Close);
		}

		// エラーダイアログの作成
		public static SimSeqMessageDialog CreateError(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Confirm);
		}

		// YESネガティブダイアログの作成
		public static SimSeqMessageDialog CreateYesNoEnable(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.NoEnable, SimDialogButtonInfo.Yes);
		}

		// チュートリアルスキップダイアログの作成
		public static SimSeqMessageDialog CreateTutorialSkip(string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			// Uses the tutorial title, with Skip as the first button and Start as the second.
			var title = SysTextData.GetText ("common_tutorial");
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Skip, SimDialogButtonInfo.Start);
		}

		// 完了ダイアログの作成
		public static SimSeqMessageDialog CreateDone(string title, string message, SysUIPanelId panelId = SysUIPanelId.Dialog)
		{
			return new SimSeqMessageDialog(title, message, panelId, SimDialogButtonInfo.Done);
		}

		// 確認タイトルの作成
		static string GetConfirmString()
		{
			return SysTextData.GetText("common_confirm_dialog_title");
		}

		// エラータイトルの作成
		static string GetErrorString()
		{
			return SysTextData.GetText("common_error");
		}


		// 初期化
		private void initialize_(string message, SimDialogButtonInfo button1, SimDialogButtonInfo button2, SimDialogButtonInfo button3)
		{
			// Title-less overload: fills in the confirm title and defers to the full initializer.
			var title = GetConfirmString();
			initialize_(title, message, button1, button2, button3);
		}
		
		// 初期化
		private void initialize_(string title, string message, SimDialogButtonInfo button1, SimDialogButtonInfo button2, SimDialogButtonInfo button3)
		{
			title_ = title;
			message_ = message;
			
			// ボタン情報
			var buttonInfoList = new List<SimDialogButtonInfo>();
			if (button1 != null)
			{
				buttonInfoList.Add(button1);
			}
			if (button2 != null)
			{
				buttonInfoList.Add(button2);
			}
			if (button3 != null)
			{
				buttonInfoList.Add(button3);
			}
			buttons_ = buttonInfoList.ToArray();
			
			// Registration happens at construction, not when the sequence starts running, so the
			// queue order is the order in which dialogs were created.
			addDialogList_(this);
		}
		
		/// <summary>
		/// Each call advances at most one phase; a return or a break before phase++ leaves the
		/// phase unchanged, so that step is retried on the next call.
		/// </summary>
		protected override void cmdEntry()
		{
			switch(phase)
			{
			case 0: // ダイアログとボタンのロード
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				phase++;
				break;
				
			case 1: // ロード待ち、ロードが終わったらボタンを生成
				foreach(var request in requests_) {
					if (!request.isDone) {
						return;
					}
				}
				// Even when loading is finished, only the dialog at the head of dialogs_ is built,
				// so stacked dialogs appear one at a time in creation order.
				if (dialogs_[0] != this)
				{
					return;
				}

				var panel = SysUIPanelManager.GetPanel(panelId_);
				// ダイアログを作る
				goDialog_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab);
				dialog_ = goDialog_.GetComponent<SimUIMessageDialog>();
				// Buttons are placed one depth above the target panel so they sort in front of it.
				dialog_.Setup(message_, buttons_, requests_[(int)ResourceType.Button].prefab, panel.panel.depth + 1);
				dialog_.SetTitle(title_);
				if (onReadyDialog != null)
				{
					onReadyDialog.Invoke(dialog_);
				}
				// ダイアログを開く
				activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Forward);
				
				phase++;
				break;
				
			case 2: // ボタン押下受付待ち
				// Presses are accepted only after the open animation has finished.
				if (activeAnimation_.isPlaying)
				{
					break;
				}
				dialog_.BeginAcceptButtonPress();
				phase++;
				break;
				
			case 3: // 押下待ち
				// None means no button has been pressed yet.
				if (dialog_.result == SimDialogResult.None)
				{
					break;
				}
				// 結果を保存
				result_ = dialog_.result;
				
				// Stops listening before the close animation, so a later press cannot change
				// dialog_.result while the dialog closes.
				dialog_.EndAcceptButtonPress();
				// ダイアログを閉じる
				activeAnimation_ = ActiveAnimation.Play(dialog_.animation, "common_window_01", AnimationOrTween.Direction.Reverse);
				
				phase++;
				break;
				
			case 4: // ダイアログ閉じ待ち
				// Once the close animation ends, release_ frees the dialog and assets, then Done
				// reports result_, which was saved in phase 3.
				if (activeAnimation_.isPlaying)
				{
					break;
				}
				// ダイアログとアセットを破棄
				release_();
				
				// シーケンス終了
				Done(result_);
				break;
			}
		}

		// ダイアログとリソースをまとめて解放
		void release_()
		{
			// Every step checks for null or clears its field, so release_ can run in phase 4 and
			// again from OnDestroy without acting twice.
			if (goDialog_ != null)
			{
				GameObject.Destroy(goDialog_);
				goDialog_ = null;
			}
			dialog_ = null;
			
			if (requests_ != null) {
				foreach(var request in requests_) {
					request.UnloadAsset();
				}
				requests_ = null;
			}
		}

		// ダイアログリストに追加
		void addDialogList_(SimSeqMessageDialog dialog)
		{
			// Only the first registered dialog pushes a raycast priority; later ones wait in the
			// queue without pushing.
			if (dialogs_.Count == 0)
			{
				SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(dialog.panelId_));
			}

			dialogs_.Add(dialog);
		}

		// ダイアログリストから削除
		void removeDialogList_(SimSeqMessageDialog dialog)
		{
			// An empty queue means nothing is registered, so there is nothing to pop or remove.
			if (dialogs_.Count == 0)
			{
				return;
			}

			// Only the head owns a pushed priority. Example: with queue [A, B], removing A pops
			// A's layer, removes A, then pushes B's layer; removing B instead only drops it from
			// the list.
			var isFirst = (dialogs_[0] == dialog);
			if (isFirst) 
			{
				SysUIPanelManager.PopRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
			}

			dialogs_.Remove(dialog);
			
			if (isFirst && dialogs_.Count > 0)
			{
				SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(dialogs_[0].panelId_));
			}
		}

		/// <summary>
		/// Static, so it is shared by every instance; index 0 is the dialog currently allowed to
		/// build and hold the raycast priority.
		/// </summary>
		static List<SimSeqMessageDialog> dialogs_ = new List<SimSeqMessageDialog>();
	}
}
