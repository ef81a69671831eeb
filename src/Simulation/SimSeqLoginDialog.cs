/*
 * Drives a login dialog: cmdEntry clears the fade, loads and opens the dialog, and then, every
 * frame, enables the create and login buttons from the entered text. A button press sets a flag
 * through the click callbacks, and cmdEntry then runs cmdCreate or cmdLogin as a sub-command. That
 * command's Done(true or false) is read back as lastRequest.result in phase 4. On false the dialog
 * waits for input again. On true the account ID is stored in SysAccount, the dialog closes, and
 * the sequence ends with Done(null).
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	/// @brief ログインダイアログ
	public class SimSeqLoginDialog : SysSequenceBase
    {
		/// @brief リソースタイプ
		private enum ResourceType {
			Dialog,

			Num,
		};

		private string[] ResourceNames = new string[] {
			// Dialog.
			"Assets/Test Assets/Interfaces/Prefabs/DummyLoginDialog.prefab",
		};
		
		private SysResourceRequest[] requests_;

        /// <summary>
        /// Set by the click handlers and read in phase 3; addCallback_ clears both.
        /// </summary>
        private bool isCreate_;
        private bool isLogin_;

        /// <summary>
        /// Captured from the dialog at the moment of the press, so later edits to the input fields
        /// do not change the requests; phase 4 stores it in SysAccount.
        /// </summary>
        private string accountId_;
        private string name_;

		private GameObject goDialog_;
		private SimUILoginDialog dialog_;

		public SimSeqLoginDialog()
			:base() {
		}

        protected override void OnDestroy()
        {
            release_();
        }

        /// @brief シーケンスエントリーポイント.
        protected override void cmdEntry() {
			switch(phase) {
			case 0:
                // Clears any fade immediately before the dialog is loaded.
                this.WaitSequence(new SysSeqFadeClearImmediate());

				// アセット読込開始.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				++phase;
				break;

			// Waits until the prefab has been loaded before it is used.
			case 1:
                if (requests_[(int)ResourceType.Dialog].prefab == null) {
                    break;
                }
                goDialog_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Dialog].prefab);
				dialog_ = goDialog_.GetComponent<SimUILoginDialog>(); 

                SysUIUtil.PlayForward(dialog_.animation);

                ++phase;
                break;

			case 2:
                phase = 2;
				// アニメーション完了待ち.
                if (dialog_.animation.isPlaying == true) {
					break;
				}

                // Click handlers are attached only after the opening animation has finished
                // playing.
                addCallback_();

                ++phase;
                break;

            case 3:
                // Create needs both ID and name, and login needs an ID. This is checked again
                // every frame while waiting.
                dialog_.buttonCreate.isEnable = !SysStringExtension.IsNullOrEmpty(dialog_.createAccountId) && !SysStringExtension.IsNullOrEmpty(dialog_.createName);
                dialog_.buttonLogin.isEnable = !SysStringExtension.IsNullOrEmpty(dialog_.loginAccountId);

                // Callbacks are removed first so further clicks during the server exchange do
                // nothing.
                if (isCreate_ == true || isLogin_ == true)
                {
                    removeCallback_();
                    if (isCreate_ == true)
                    {
                        // Create takes precedence if both flags were set before this check ran.
                        SelfCommand(cmdCreate);
                    }
                    else
                    {
                        SelfCommand(cmdLogin);
                    }
                    ++phase;
                }
                break;

            case 4:
                // On failure the callbacks and flags are reset and the wait for input starts
                // again.
                if ((bool)lastRequest.result == false)
                {
                    addCallback_();
                    phase = 3;
                    break;
                }
                
                //セーブデータを初期化する
                SysAccount.accountId = accountId_;
                // The new account ID is paired with an empty uuid, matching the entry cmdCreate
                // adds to the account list.
                SysAccount.uuid = string.Empty;
                // Starts the close animation; phase 5 waits for it to finish before releasing the
                // dialog.
                SysUIUtil.PlayReverse(dialog_.animation);
                ++phase;
                break;

            case 5:
                if (dialog_.animation.isPlaying == true)
                {
                    break;
                }

                release_();
                // Ends with no result, since the outcome is already held in SysAccount and
                // SimParamManager.
                Done(null);
                break;
            }
		}

        /// <summary>
        /// Register, then log in, then set the name. Any non-zero res stops the chain and returns
        /// false.
        /// </summary>
        private void cmdCreate()
        {
            switch (phase)
            {
            case 0:
                // Registers the ID captured in OnPressCreate.
                WaitSequence(new SimSeqHttpRequestDebugRegistAccount { dbg_account = accountId_ });
                ++phase;
                break;

            case 1:
                // The cast type must match the request waited on in the previous phase, because
                // lastRequest holds only the most recent one.
                if (((SimJsonDebugRegistAccount)lastRequest.result).res != CommonResCode.SUCCESS)
                {
                    // プレイヤー作成失敗ならダイアログを開き直す
                    Done(false);
                    return;
                }
                WaitSequence(new SimSeqHttpRequestLogin { account = accountId_ });
                ++phase;
                break;

            case 2:
                if (((SimJsonLogin)lastRequest.result).res != CommonResCode.SUCCESS)
                {
                    // 開始失敗ならダイアログを開き直す
                    Done(false);
                    return;
                }
                // Login data is stored before the name is registered, so a failure in the last
                // step leaves it set.
                SimParamManager.jsonLoginData = (SimJsonLogin)lastRequest.result;
                WaitSequence(new SimSeqHttpRequestDebugUserNameRegist { user_name = name_ });
                ++phase;
                break;

            case 3:
                if (((SimJsonDebugUserNameRegist)lastRequest.result).res != CommonResCode.SUCCESS)
                {
                    // 名前登録失敗ならダイアログを開き直す
                    Done(false);
                    return;
                }
                // The account is added to the saved list only after all three steps succeed.
                SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData { accountId = accountId_, uuid = string.Empty });

                Done(true);
                break;
            }
        }

        /// <summary>
        /// Logs in with an existing ID; on success the reply is stored in SimParamManager and the
        /// command returns true, otherwise false so phase 4 reopens input.
        /// </summary>
        private void cmdLogin()
        {
            switch (phase)
            {
            case 0:
                // ログイン処理へ
                WaitSequence(new SimSeqHttpRequestLogin { account = this.accountId_ });
                ++phase;
                break;

            case 1:
                if(((SimJsonLogin)lastRequest.result).res != CommonResCode.SUCCESS) {
                    // ログイン失敗ならダイアログを開き直す
                    Done(false);
                    return;
                }

                SimParamManager.jsonLoginData=(SimJsonLogin)lastRequest.result;
                Done(true);
                break;
            }
        }

        /// <summary>
        /// Also clears the flags, so a press from an earlier attempt does not start a new one.
        /// </summary>
        private void addCallback_()
        {
            // Handlers are added with +=, so each call must be balanced by removeCallback_ before
            // the next addCallback_; phase 3 removes them before phase 4 can add them again.
            dialog_.buttonCreate.onClick += this.OnPressCreate;
            dialog_.buttonLogin.onClick += this.OnPressLogin;

            isCreate_ = false;
            isLogin_ = false;
        }

        private void removeCallback_()
        {
            dialog_.buttonCreate.onClick -= this.OnPressCreate;
            dialog_.buttonLogin.onClick -= this.OnPressLogin;
        }

        /// <summary>
        /// buttonNo is not used; the ID and name are read from the dialog at press time.
        /// </summary>
        private void OnPressCreate(int buttonNo)
        {
            isCreate_ = true;
            accountId_ = dialog_.createAccountId;
            name_ = dialog_.createName;
        }

        /// <summary>
        /// Only the login ID is taken; name_ keeps whatever an earlier create press stored.
        /// </summary>
        private void OnPressLogin(int buttonNo)
        {
            isLogin_ = true;
            accountId_ = dialog_.loginAccountId;
        }

		/// @brief 一時リソース破棄.
		private void release_() {
			// Destroys the instance before the prefab it was created from is unloaded below.
			if (goDialog_ != null) {
				GameObject.Destroy(goDialog_);
				goDialog_ = null;
			}
			dialog_ = null;

            if (requests_ != null) {
                foreach (SysResourceRequest request in requests_) {
                    request.UnloadAsset();
                }
                requests_ = null;
            }
        }
	}
}
