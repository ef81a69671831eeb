/*
 * Shows the terms-of-use dialog as a phased sequence driven by repeated cmdEntry calls. It loads a
 * single prefab, builds the dialog with the given checkbox states and plays the open animation.
 * After the animation it attaches the button handlers. It then waits until Yes or No sets mResult,
 * passes both toggle values to the caller's callback, detaches the handlers and plays the close
 * animation. Finally it releases the assets and ends with mResult. The link buttons open external
 * pages without ending the dialog.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqTermsOfUseDialog : SysSequenceBase
	{


		enum ResourceType : int {
			Dialog,
			Num,
		}

		string[] ResourceNames = {
			"Assets/Common Assets/Interfaces/Prefabs/Dialog/SimTermsOfUseDialog.prefab",
		};
		
		SysResourceRequest[] mRequests = null;
		
		// メッセージダイアログ
		GameObject mGoDialog = null;
		SimUITermsOfUseDialog mDialog = null;
		int mResult = 0;
		ActiveAnimation mActiveAnimation = null;
		protected SysUIPanelId mPanelId = SysUIPanelId.Dialog;

		/// <summary> チェックボックス </summary>
		bool mIsLicenceCheck;
		bool mIsPrivacyCheck;
		Action<bool,bool> mAct;

		/// <summary>
		/// The two flags are the initial toggle states passed to the dialog's Setup; act receives
		/// the final toggle values, and mResult 0 means no answer yet.
		/// </summary>
		public SimSeqTermsOfUseDialog(bool licenceCheck, bool privacyCheck, Action<bool,bool>act) {
			mIsLicenceCheck = licenceCheck;
			mIsPrivacyCheck = privacyCheck;
			mAct = act;
			mResult = 0;

		}
		
		override protected void OnDestroy() {
			release_();
		}
		
		protected override void cmdEntry() {
			switch(phase)
			{
			case 0: // ダイアログとボタンのロード
				mRequests = new SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int)ResourceType.Num; ++i) {
					mRequests[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				phase++;
				break;
				
			case 1: // ロード待ち、ロードが終わったらボタンを生成
				foreach(var request in mRequests) {
					if (!request.isDone) {
						return;
					}
				}

				var panel = SysUIPanelManager.GetPanel(mPanelId);
				// ダイアログを作る
				mGoDialog = SysUIPanelManager.Instantiate2d(mPanelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.Dialog].prefab);
				mDialog = mGoDialog.GetComponent<SimUITermsOfUseDialog>();
				mDialog.Setup(mIsLicenceCheck,mIsPrivacyCheck);
				mActiveAnimation = ActiveAnimation.Play(mDialog.Animation, "common_window_01", AnimationOrTween.Direction.Forward);
				
				phase++;
				break;
				
			case 2: // ボタン押下受付待ち
				if (mActiveAnimation.isPlaying)
				{
					break;
				}

				// Handlers are attached only after the open animation, so presses made while the
				// dialog is opening do nothing.
				addCallback_();

				phase++;
				break;
				
			case 3: // 押下待ち
				// Stays here until OnYesBtn sets mResult to 2 or OnNoBtn sets it to 1.
				if (mResult == 0)
				{
					break;
				}
				// The callback receives the toggle values whether Yes or No was pressed, and it
				// runs before the close animation starts.
				mAct(mDialog.LicenceToggle.value,mDialog.PrivacyToggle.value);
				// Detaching here stops later presses from changing mResult while the dialog
				// closes.
				removeCallback_();
				// ダイアログを閉じる
				mActiveAnimation = ActiveAnimation.Play(mDialog.Animation, "common_window_01", AnimationOrTween.Direction.Reverse);
				
				phase++;
				break;
				
			case 4: // ダイアログ閉じ待ち
				if (mActiveAnimation.isPlaying)
				{
					break;
				}
				// ダイアログとアセットを破棄
				release_();
				
				// シーケンス終了
				Done(mResult);
				break;
			}
		}

		/// <summary>
		/// Must be paired with removeCallback_: each += adds another delegate, so attaching twice
		/// without removing would run each handler twice per press.
		/// </summary>
		void addCallback_(){
			mDialog.YesBtn.onClick += OnYesBtn;
			mDialog.NoBtn.onClick += OnNoBtn;
			mDialog.LicenceBtn.onClick += OnLicenceBtn;
			mDialog.PrivacyBtn.onClick += OnPrivacyBtn;
		}

		void removeCallback_(){
			mDialog.YesBtn.onClick -= OnYesBtn;
			mDialog.NoBtn.onClick -= OnNoBtn;
			mDialog.LicenceBtn.onClick -= OnLicenceBtn;
			mDialog.PrivacyBtn.onClick -= OnPrivacyBtn;
		}


		// Yesが押されたら
		void OnYesBtn(int buttonNo){
			// Any nonzero value ends phase 3, and this value is later passed to Done as the
			// sequence result.
			mResult = 2;
		}

		// Noが押されたら
		void OnNoBtn(int buttonNo){
			mResult = 1;
		}

		// ライセンスリンクが押されたら
		void OnLicenceBtn(int buttonNo){
			// Leaves mResult unchanged, so the dialog stays open after the page is opened.
			Application.OpenURL("http://www.publisher.example/terms");

		}

		// プライバシーリンクが押されたら
		void OnPrivacyBtn(int buttonNo){
			Application.OpenURL("http://www.publisher.example/mprivacy");
		}
		
		// ダイアログとリソースをまとめて解放
		void release_()
		{
			// Each step checks for null or clears its field, so calling release_ from both phase 4
			// and OnDestroy is harmless.
			if (mGoDialog != null)
			{
				GameObject.Destroy(mGoDialog);
				mGoDialog = null;
			}
			mDialog = null;
			
			if (mRequests != null) {
				foreach(var request in mRequests) {
					request.UnloadAsset();
				}
				mRequests = null;
			}
		}
		
	}

}
