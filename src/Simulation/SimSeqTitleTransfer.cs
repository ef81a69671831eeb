/*
 * Runs the account transfer as a phase state machine. It shows a message dialog, then an input
 * dialog for account id and password, sends a restore request to the server and ends with a
 * success dialog. Each dialog runs the same cycle: instantiate it and play the open animation,
 * register callbacks when that ends, poll buttonType_, remove the callbacks and play the close
 * animation, then destroy it and branch. A successful restore saves the account to SysAccount. The
 * sequence finishes with Done(true) after success or Done(false) on cancel, which the title
 * sequence reads as a bool.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// タイトル引き継ぎシーケンス
	/// </summary>
	public class SimSeqTitleTransfer : SysSequenceBase
	{
		//************************************************************
		// 定義
		//------------------------------------------------------------

		//************************************************************
		// メンバ変数
		//------------------------------------------------------------

		private enum ButtonType
		{
			None,
			OK,
			Cancel,
			Facebook,	//<! fb
		}

		/// <summary>
		/// Names double as prefab file names, and values serve as indices into requests_.
		/// </summary>
		private enum ResourceType
		{
			// 順番変更禁止
			TitleTransfer,			//!< [000]引き継ぎダイアログ
			TitleTransferMessage,	//!< [001]引き継ぎ案内メッセージ
			TitleTransferSucess,	//!< [002]引き継ぎ成功
			TitleTransferFailure,	//!< [003]引き継ぎ失敗
			Num,					//!< 要素数
		}

		private SysResourceRequest[] requests_;	//!< リクエスト
		private SimUITitleTransferDialog dialog_;		//!< ダイアログ
		private ButtonType buttonType_;	//!< ボタン

		/// <summary>
		/// Entered values outlive each dialog instance, so a failed restore reopens the input
		/// dialog with them filled in; they stay null until phase 203 first keeps input.
		/// </summary>
		private string accountId_;
		private string password_;
		private string uuid_;		//!< UUID

		//************************************************************
		// 実装
		//------------------------------------------------------------

		public SimSeqTitleTransfer()
		{
		}

		protected override void OnDestroy()
		{
			if (dialog_ != null)
			{
				UnityEngine.Object.Destroy(dialog_.gameObject);
				dialog_	= null;
			}
			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}
				requests_	= null;
			}
		}

		protected override void cmdEntry()
		{
			switch (phase)
			{
				// リソースロード[Async]
			case 0:
				phase = 0;
				requests_	= new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i] = SysResourceLoader.Load("Assets/Common Assets/Interfaces/Prefabs/Title/" + ((ResourceType)i) + ".prefab", SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
			{
				// Waits for every prefab to load before showing the first dialog.
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					if (!requests_[i].isDone)	{ return; }
				}

				goto case 100;
			}
			case 100:
			{
				phase = 100;
				dialog_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.TitleTransferMessage].prefab).GetComponent<SimUITitleTransferDialog>();
				// ダイアログを表示アニメ開始
				dialog_.anime.PlayForward();
				++phase;
				break;
			}
			case 101:
			{
				// Callbacks are registered only after the open animation ends, so presses during
				// it are not handled.
				if (dialog_.anime.isPlaying)	{ return; }

				// コールバック登録
				addCallback_();
				++phase;
				break;
			}
			case 102:
			{
				// Escape acts as Cancel here and in the input dialog.
				if (Input.GetKeyDown(KeyCode.Escape))	{ OnPressCancel(1); }
				if (buttonType_ == ButtonType.None)		{ return; }

				// コールバック解除
				removeCallback_();
				// ダイアログを閉じるアニメ開始
				dialog_.anime.PlayReverse();
				++phase;
				break;
			}
			case 103:
			{
				if (dialog_.anime.isPlaying)	{ return; }

				// ダイアログ削除
				UnityEngine.Object.Destroy(dialog_.gameObject);
				dialog_	= null;

				// 次の処理を決める
				if (buttonType_ == ButtonType.OK)		{ goto case 200; }
				if (buttonType_ == ButtonType.Cancel)	{ goto case 1000; }
				break;
			}
				// 引き継ぎ入力ダイアログ
			case 200:
			{
				phase = 200;
				dialog_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.TitleTransfer].prefab).GetComponent<SimUITitleTransferDialog>();
				dialog_.accountId	= accountId_;
				dialog_.password	= password_;
				// ダイアログを表示アニメ開始
				dialog_.anime.PlayForward();
				++phase;
				break;
			}
			case 201:
			{
				if (dialog_.anime.isPlaying)	{ return; }

				// コールバック登録
				addCallback_();
				++phase;
				break;
			}
			case 202:
			{
				if (Input.GetKeyDown(KeyCode.Escape))	{ OnPressCancel(1); }
				if (buttonType_ == ButtonType.None)		{ return; }

				// コールバック解除
				removeCallback_();
				// ダイアログを閉じるアニメ開始
				dialog_.anime.PlayReverse();
				++phase;
				break;
			}
			case 203:
			{
				if (dialog_.anime.isPlaying)	{ return; }

				// 入力内容を保持する
				accountId_	= dialog_.accountId;
				password_	= dialog_.password;

				// ダイアログ削除
				UnityEngine.Object.Destroy(dialog_.gameObject);
				dialog_	= null;

				// 次の処理を決める
				if (buttonType_ == ButtonType.OK)		{ goto case 300; }
				if (buttonType_ == ButtonType.Cancel)	{ goto case 1000; }
				if (buttonType_ == ButtonType.Facebook)	{ goto case 500; }
				break;
			}

				// Facebookログイン
			case 500:
			{
				phase = 500;
				// An existing Facebook session skips login and goes straight to the restore
				// request.
				if (SysSingletonBase<FacebookManager>.instance.IsLoggedIn)	{ goto case 300; }

				// The login callback sets phase to 300 on success, or back to the input dialog at
				// 200 on any other result, while phase 501 idles until then.
				SysSingletonBase<FacebookManager>.instance.Login((resultID, resultStruct) =>
				{
					if (resultID == FacebookManager.LoginResult.Success)
					{
						phase = 300;
					}
					else
					{
						phase = 200;
					}
				});
				++phase;
				break;
			}
			case 501:
			{
				break;
			}

				// 引き継ぎリクエスト
			case 300:
			{
				phase = 300;
				// The request carries the typed id and password along with the Facebook user id as
				// FacebookManager holds it.
				WaitSequence(new SimSeqHttpRequestRestore {
					account = accountId_,
					password = password_,
					fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed,
				});
				++phase;
				break;
			}
			case 301:
			{
				// A failed restore returns to the input dialog, which is filled in again from the
				// kept values.
				if (SimHttpUtil.IsFail(lastRequest))	{ goto case 200; }

				// アカウントIDを設定する

				var res = (SimJsonRestore)lastRequest.result;
				// The server's account and uuid replace the typed values and are saved to
				// SysAccount and to the account list for the current server.
				accountId_	= res.account;
				uuid_       = res.uuid;

				SysAccount.accountId	= accountId_;
				SysAccount.uuid				= uuid_;
				SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData {accountId = accountId_, uuid = uuid_});
				SysGlobalSaveData.Save();

				// 引き継ぎ成功
				goto case 400;
			}

				// 引き継ぎ成功ダイアログ
			case 400:
			{
				phase = 400;
				dialog_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.TitleTransferSucess].prefab).GetComponent<SimUITitleTransferDialog>();
				// ダイアログを表示アニメ開始
				dialog_.anime.PlayForward();
				++phase;
				break;
			}
			case 401:
			{
				if (dialog_.anime.isPlaying)	{ return; }

				// コールバック登録
				addCallback_();
				++phase;
				break;
			}
			case 402:
			{
				// Escape acknowledges the success dialog like OK.
				if (Input.GetKeyDown(KeyCode.Escape))	{ OnPressOK(1); }
				if (buttonType_ == ButtonType.None)		{ return; }

				// コールバック解除
				removeCallback_();
				// ダイアログを閉じるアニメ開始
				dialog_.anime.PlayReverse();
				++phase;
				break;
			}
			// Done(true) after the close animation tells the caller that an account was restored.
			case 403:
			{
				// 閉じるアニメ終了
				if (dialog_.anime.isPlaying)	{ return; }
				// シーケンスを終了する
				Done(true);
				break;
			}
				// 引き継ぎ中止
			case 1000:
			{
				phase = 1000;
				// Done(false) reports a cancelled transfer to the caller.
				Done(false);
				break;
			}
			}
		}

				
		private void addCallback_()
		{
			// Resetting buttonType_ means each dialog starts with no recorded choice; buttons
			// absent from a prefab are skipped, and input is enabled only while callbacks are
			// active.
			buttonType_ = ButtonType.None;
			// OKボタン
			if (dialog_.buttonOK != null)
			{
				dialog_.buttonOK.onPressOn += OnPressOK;
			}
			// キャンセルボタン
			if (dialog_.buttonCancel != null)
			{
				dialog_.buttonCancel.onPressOn += OnPressCancel;
			}
			// テキストフォーム入力
			dialog_.EnableInput();
		}

		/// <summary>
		/// Mirrors addCallback_ and disables text input, so the fields cannot change during the
		/// close animation.
		/// </summary>
		private void removeCallback_()
		{
			// OKボタン
			if (dialog_.buttonOK != null)
			{
				dialog_.buttonOK.onPressOn -= OnPressOK;
			}
			// キャンセルボタン
			if (dialog_.buttonCancel != null)
			{
				dialog_.buttonCancel.onPressOn -= OnPressCancel;
			}
			// テキストフォーム入力
			dialog_.EnableInput(false);
		}

		private void OnPressOK(int buttonNo)
		{
			buttonType_	= ButtonType.OK;
		}

		private void OnPressCancel(int buttonNo)
		{
			buttonType_	= ButtonType.Cancel;
		}

		private void OnPressFacebook(int buttonNo)
		{
			buttonType_	= ButtonType.Facebook;
		}

	}
}
