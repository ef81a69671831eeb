/*
 * Gets a location fix while showing a waiting animation, as a phase machine that ends with a
 * SimLocationResult. The first run ever shows a one-time confirmation, then turns on polling and
 * waits for SysLocationManager to report a status. A recent enough fix ends the sequence with
 * succeed set to true. Cancelling ends it with a default result. A timeout, a denial, a failure or
 * an unknown status leads to an error dialog offering cancel, retry or a help page. Retrying
 * restarts from phase 0, and so does coming back from the help page.
 */
using DRAROTEC;
using UnityEngine;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// A result built with no initializer has succeed false and both coordinates zero; cancel and
	/// error exits return it that way.
	/// </summary>
	public class SimLocationResult
	{
		/// <summary>
		/// 成功か失敗か
		/// </summary>
		public bool succeed;
		
		/// <summary>
		/// 緯度
		/// </summary>
		public float latitude;
		
		/// <summary>
		/// 経度
		/// </summary>
		public float longitude;
	}
	
	/// <summary>
	/// 測位中のUIると測位本体を行うシーケンス。
	/// 成功したものは返り値とってくだされ。
	/// 失敗系はUI出してごにょごにょしちゃう。
	/// </summary>
	public class SimSeqGetLocation : SysSequenceBase
	{
		const float MinDialogTime = 0.5f;   // 十分な測位成功画面を見る時間

		public SimSeqGetLocation(bool destroyLoadingManually = false) : base()
		{
			// When true, OnDestroy leaves the waiting animation in place, and the caller must
			// remove it with DestroyUI.
			destroyLoadingManually_ = destroyLoadingManually;
		}

		protected override void OnDestroy()
		{
			if (!destroyLoadingManually_)
				releaseLoading_();
		}

		public void DestroyUI()
		{
			releaseLoading_();
		}

		protected override void cmdEntry()
		{
			switch (phase)
			{
				case 0:
				{
					phase = 0;
					// The flag is saved before the dialog opens, so the confirmation appears only
					// once per saved data, even on later retries.
					if (SysGlobalSaveData.GetInt("LocationConfirm", 0) == 0)
					{
						// 測位の最終確認ダイアログ
						SysGlobalSaveData.SetInt("LocationConfirm", 1);
						WaitSequence(SimSeqMessageDialog.CreateConfirm(
							 DRAROTEC.SysTextData.GetText("location_confirm"),
							 DRAROTEC.SysUIPanelId.System
						));
						phase++;
					}
					else
						goto case 1;
					break;
				}

				case 1:
				{
					phase = 1;
					// 以下測位してくだされい
					SysLocationManager.polling = true;
					SysLocationManager.RefreshPolling();
					
					// ここで測位待機アニメーションを表示
					var loadingSour = SysResourceLoader.LoadImmediate("Assets/Sim Assets/Interfaces/Prefabs/Location/SimLocationWaiting.prefab").asset as GameObject;
					loading_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.System,
					                                                    SysUIAnchorType.Center,
					                                                    loadingSour).GetComponent<SimUIFriendLoading>();
					// Pressing the waiting panel's button only sets a flag, and phase 100 checks
					// that flag on its next pass.
					loading_.button.onPressOn += (_) => 
					{
						canceled_ = true;
					};
					
					counter_ = 0;
					phase = 100;
					break;
				}

				case 100:
				{
					// 測位待ち
					phase = 100;
					counter_ += Time.unscaledDeltaTime;
					
					if (canceled_)
					{
						// キャンセルされた
						Done(new SimLocationResult());
						break;
					}
					
					switch (SysLocationManager.status)
					{
						case SysLocationManager.Status.Initializing:
							break;
							
						case SysLocationManager.Status.Running:
						{
							// A fix is used only once at least 5 s have passed and the last fix is
							// under 600 s old. For example, at counter 3 it keeps waiting; at
							// counter 6 with a fix 20 s old it succeeds. With a fix 700 s old it
							// keeps waiting until counter reaches 30, then times out.
							if (counter_ < reuseLasyLocationTime_ || SysLocationManager.timeSinceLastLocation >= expireLastResult_)
							{
								// まだまだ
								if (counter_ >= retrieveTime_)
									phase = 200;   // 時間切れ
								break;
							}

							// 使えそうな測位結果あり
							if (counter_ < MinDialogTime)
								WaitSequence(new SimSeqWaitForSeconds(MinDialogTime - counter_));
							Done(new SimLocationResult()
							     {
									succeed = true,
									latitude = SysLocationManager.latitude,
									longitude = SysLocationManager.longitude,
							     });
							break;
						}
							
						// Denial and timeout both lead to the user-deny message.
						case SysLocationManager.Status.UserDeny:
							phase = 500;
							break;
							
						case SysLocationManager.Status.TimeOut:
							phase = 500;
							break;
							
						case SysLocationManager.Status.Failed:
							phase = 300;
							break;
							
						default:
							phase = 400;
							break;
					}
					break;
				}
					
				case 200:   // 測位時間切れ
				{
					phase = 200;
					error_message_ = DRAROTEC.SysTextData.GetText("location_error_timeout");
					goto case 600;
				}
					
				case 400:   // 未知エラー
				{
					phase = 400;
					error_message_ = DRAROTEC.SysTextData.GetText("location_error_unknown");
					goto case 600;
				}

				case 500: // 正解の位置情報の使用拒否
				{
					phase = 500;
					error_message_ = DRAROTEC.SysTextData.GetText("location_error_user_deny");
					goto case 600;
				}

				case 300:   // 測位失敗
				{
					phase = 300;
					error_message_ = DRAROTEC.SysTextData.GetText("location_error_fail");
					goto case 600;
				}

				// Every error case sets its message and falls through to here, so the waiting
				// animation is removed before the dialog opens.
				case 600:   // エラー処理開始
					phase = 600;
					releaseLoading_();
					WaitSequence(new SimSeqMessageDialog(
						error_message_,
						DRAROTEC.SysUIPanelId.Dialog,
						new SimDialogButtonInfo{
							text = DRAROTEC.SysTextData.GetText("location_error_cancel"),
							color = SimDialogButtonColor.Red
						},
						new SimDialogButtonInfo
						{
							text = DRAROTEC.SysTextData.GetText("location_error_retry"),
							color = SimDialogButtonColor.Green,
						},
						new SimDialogButtonInfo
						{
							text = DRAROTEC.SysTextData.GetText("location_error_help"),
							color = SimDialogButtonColor.Green,
						}
					));
					phase++;
					break;

				case 601:   // エラーメッセージ表示後の分岐
					// Unknown results are handled the same way as Button1 and end with a failed
					// result.
					switch ((int)lastRequest.result)
					{
						default:   // “戻る”が押された
						case SimDialogResult.Button1:   // “キャンセル”が押された
							Done(new SimLocationResult());
							break;
						case SimDialogResult.Button2:   // “再挑戦”が押された
							// On retry, phase 0 finds the confirmation flag already saved, so it
							// goes straight to measuring again.
							phase = 0;
							break;
						case SimDialogResult.Button3:   // “できない場合ヘルプ”が押された
							phase = 700;
							break;
					}
					break;

				case 700:  // できなかった場合ヘルプへ
					phase = 700;
					var data = SimBaseDataUtil.GetWebBaseData(SimWebViewType.LocationInfo);
					// With no help entry nothing opens, but the phase still advances, and the next
					// pass restarts measuring.
					if (data != null)
						Application.OpenURL(data.url);
					phase++;
					break;
				case 701:   // 戻ってきた
					phase = 0;
					break;
			}
		}

		private void releaseLoading_()
		{
			if (loading_ != null)
			{
				Object.Destroy(loading_.gameObject);
				loading_ = null;
			}
		}

		private bool	destroyLoadingManually_;
		private string error_message_;
		private SimUIFriendLoading loading_; // 測位待機アニメーション用
		private float counter_;
		private bool canceled_;
		/// <summary>
		/// Waiting stops with a timeout once counter_ reaches this many seconds, while the status
		/// is still Running.
		/// </summary>
		private float retrieveTime_ = 30.0f;   // 何秒待ち続けるか
		private float reuseLasyLocationTime_ = 5.0f;   // 何秒待ったら昔の測位結果を使うか
		/// <summary>
		/// A fix older than this many seconds is never accepted, however long the wait.
		/// </summary>
		private float expireLastResult_ = 600.0f;   // 何秒前に測位した結果まで有効か
	}
}
