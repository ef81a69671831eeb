/*
 * Runs one HTTP call as a per-frame state machine in cmdEntry, with subclasses supplying the URL,
 * extra fields, JSON parsing and result accessors through the virtual members. Each instance
 * registers with SimSeqHttpRequestManager when constructed, waits until the manager lets it send,
 * builds and sends a SysHttpRequest, then polls it. Network errors, timeouts and broken JSON lead
 * either to a silent retry after about one second or, once the retry count is used up, to a
 * confirm dialog before starting over. Server errors show a dialog and finish with the error
 * result; maintenance and quit statuses fade out and reload the first scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// HTTP通信の基底シーケンス.
	/// </summary>
	public class SimSeqHttpRequestBase : SysSequenceBase
	{
		public const string MAINTENANCE_URL = "http://game.example/webview/game/mente/index.html";

		/// <summary>
		/// Counted per non-parallel request: with 2, the first network or JSON failure retries
		/// silently and the second shows the error dialog.
		/// </summary>
		private const int RetryCount = 2; // リトライ回数
		/// <summary>
		/// Seconds to wait before each retry; the waits compare with &lt;=, so they end on the
		/// first frame past one second.
		/// </summary>
		private const float RetryWait = 1.0f; // リトライまでの待ち時間
		/// <summary>
		/// Copied into timeoutTime_ by the constructor; callers can change it through timeoutTime.
		/// </summary>
		private const float DefaultTimeoutTime = 20.0f; // HTTP通信のデフォルトタイムアウト時間
		private const float AccessWarnTime = 10000000000.0f; // これを超えるとローカルデバッグ警告

		//==============================================================

		/// <summary>
		/// フィールド情報.
		/// </summary>
		private class Field
		{
			public string key;
			public string value;

			public Field( string key, string value )
			{
				this.key = key;
				this.value = value;
			}
		}

		//==============================================================

		/// <summary>
		/// HTTPリクエスト.
		/// </summary>
		private SysHttpRequest httpRequest_;

		/// <summary>
		/// ダミーサーバ用HTTPリクエスト.
		/// </summary>
		private SysCommandRequest dummyRequest_;

		/// <summary>
		/// 再試行までの待機時間のカウンタ.
		/// </summary>
		private float retryWait_;

		/// <summary>
		/// HTTP通信の経過時間.
		/// </summary>
		private float accessTime_;
		
		/// <summary>
		/// 再試行のカウンタ.
		/// </summary>
		private int retryCounter_;

		private int errorCode_;

		/// <summary>
		/// Caller-added key/value pairs, sent after whatever setupField_ adds; they are kept across
		/// retries, so each new SysHttpRequest gets the same fields.
		/// </summary>
		private List<Field> fields_ = new List<Field>();

		private bool accessing_;
		/// <summary>
		/// True while this instance has called SimLoading.Show without the matching Hide, so the
		/// icon is shown and hidden at most once per transition.
		/// </summary>
		private bool usingAccessingIcon_;
		private bool enableAccessIcon_ = true;

		/// <summary>
		/// HTTP POST通信を利用するか否か（標準はHTTP GETを利用する）.
		/// </summary>
		private bool usePostMethod_;
		
		/// <summary>
		/// タイムアウトの時間（秒）.
		/// </summary>
		private float timeoutTime_;

		private bool isWarned_;

		/// <summary>
		/// タイムアウトを起こした場合の繰り返し通信を抑制するか.
		/// </summary>
		private bool isAccessParallel_;

		/// <summary>
		/// 加算通信かどうか.
		/// 加算通信とは、本来の通信と別に追加的に行われる通信.
		/// 加算通信である場合、エラーが発生しても通信エラーではない.
		/// </summary>
		private bool isAdditive_;

		/// <summary>
		/// Jsonデータに変換された結果.
		/// </summary>
		private object jsonResult_;

		/// <summary>
		/// エラー発生時の一時停止を設定します.
		/// </summary>
		private bool suspendOnError_;

		/// <summary>
		/// エラーコード設定を無視
		/// </summary>
		private bool ignoreErrorCode_;

		/// <summary>
		/// Ticks string created at construction and reused on every retry; only an
		/// HTTP_STATUS_RETRY response replaces it.
		/// </summary>
		private string timestamp_;

		/// <summary>
		/// Dialog text for the network-failure path (phase 4000), set just before each jump there.
		/// </summary>
		private string errorMessage_;

		/// <summary>
		/// レスポンスのテキストデータ.
		/// </summary>
		private string rawText_;

		/// <summary>
		/// サーバのパス.
		/// </summary>
		private string simServer_;

		//==============================================================
		private static int[] ResCodeInfomation = new int[]
		{
			CommonResCode.SESSION_TIMEOUT,
			CommonResCode.MAINTENANCE_NOW,
			CommonResCode.DATA_VERSION_UPDATE,
			CommonResCode.ASSET_BUNDLE_UPDATE,
			CommonResCode.ACCESS_RESTRICTION,
			50208,
		};

		//==============================================================

		/// <summary>
		/// 暗号化キーの生成.
		/// </summary>
		public static string EncryptKey()
		{
			// Uses the account id once login data exists; before that a fixed fallback string is
			// the key.
			return SimParamManager.jsonLoginData != null ? SysAccount.accountId : "__DEFAULT_ENCRYPT_KEY__";
		}

		public void EnableAccessIcon()
		{
			enableAccessIcon_ = true;
			updateAccessIcon_();
		}

		public void DisableAccessIcon()
		{
			enableAccessIcon_ = false;
			updateAccessIcon_();
		}

		//==============================================================

		/// <SUMMARY>
		/// メンバ変数の初期化などなど.
		/// </SUMMARY>
		public SimSeqHttpRequestBase()
		{
			// Registering here puts the request in the manager's list in creation order, which
			// isEnableNetAccess uses to decide who may send first.
			timeoutTime_ = DefaultTimeoutTime;
			SysSingletonBase<SimSeqHttpRequestManager>.instance.AddRequest( this );
			timestamp_ = DateTime.Now.Ticks.ToString();
			simServer_ = SysBuildSetting.simServer;
		}

		/// <SUMMARY>
		/// メンバの取得、または入力.
		/// </SUMMARY>
		public bool isAccessParallel
		{
			get { return isAccessParallel_; }
			set { isAccessParallel_ = value; }
		}
		
		/// <SUMMARY>
		/// メンバの取得、または入力.
		/// </SUMMARY>
		public float timeoutTime
		{
			get { return timeoutTime_; }
			set { timeoutTime_ = value; }
		}

		/// <SUMMARY>
		/// メンバの取得、または入力.
		/// </SUMMARY>
		public bool usePostMethod
		{
			get { return usePostMethod_; }
			set { usePostMethod_ = value; }
		}

		/// <summary>
		/// エラー発生時の一時停止を取得、または設定します.
		/// </summary>
		public bool suspendOnError
		{
			get { return suspendOnError_; }
			set { suspendOnError_ = value; }
		}

		/// <summary>
		/// エラーコード無視を設定。
		/// </summary>
		public bool ignoreErrorCode
		{
			get { return ignoreErrorCode_; }
			set { ignoreErrorCode_ = value; }
		}

		public string rawText
		{
			get { return rawText_; }
		}

		public int resCode
		{
			get { return GetResCode(); }
		}

		public bool isSuccess
		{
			get { return GetResCode() == CommonResCode.SUCCESS; }
		}

		public bool isFail
		{
			get { return !isSuccess; }
		}

		public string simServer
		{
			get { return simServer_; }
			set { simServer_ = value; }
		}

		public void AddField( string key, string value )
		{
			fields_.Add( new Field( key, value ) );
		}

		// 処理の破棄.
		protected override void OnDestroy()
		{
			// HTTPリクエストの破棄
			if ( httpRequest_ != null )
			{
				httpRequest_.Dispose();
				httpRequest_ = null;
			}

			// 破棄のタイミングでこのクラスがListに存在しているかどうかに依存してはならない。
			// ここで再試行など記述されると、OnDestroyの呼び出しタイミング次第で問題が起こる。
			if ( SysSingletonBase<SimSeqHttpRequestManager>.instance != null )
			{
				// newしたタイミングでListに保存しておく。
				// このクラスのシーケンスが正常に処理できない場合、メモリ不足などが原因でOnDestroyされるまで
				// 存在し続けます。
				SysSingletonBase<SimSeqHttpRequestManager>.instance.RemoveRequest( this );
			}

			// "アクセス中"アイコンを消去する
			accessing = false;
		}
		
		protected override void cmdEntry()
		{
			// Accumulated on every call with unscaled time, so slowing Time.timeScale does not
			// stretch the timeout; reset when the request is sent.
			accessTime_ += Time.unscaledDeltaTime;
			switch( phase )
			{
			// ========================================================
			case 0:
			// Phase 0 falls into 1000, the entry point that every retry path jumps back to.
			case 1000: // ローカルサーバの場合はダミーサーバ処理へ
				phase = 1000;
				if ( SysSingletonBase<SimSeqHttpRequestManager>.instance.IsDummyServer( this ) )
				{
					// Dropped from the manager list before the dummy path, so it no longer blocks
					// other requests.
					SysSingletonBase<SimSeqHttpRequestManager>.instance.RemoveRequest( this );
					goto case 7000;
				}

				if ( ! SysSingletonBase<SimSeqHttpRequestManager>.instance.isEnableNetAccess( this ) )
				{
					// Stays in phase 1000 and asks again on the next call while an earlier
					// non-parallel request is still registered.
					break;
				}

				if ( Application.internetReachability == NetworkReachability.NotReachable && ! isAccessParallel )
				{
					goto case 2000;
				}

				accessing = true;

				if ( SimSeqHttpRequestManager.client_wait > 0 )
				{
					// client_wait is divided by 30 to get seconds; for example, 60 gives a
					// two-second wait before phase 1001.
					WaitSequence( new SimSeqWaitForSeconds( SimSeqHttpRequestManager.client_wait / 30.0f ) );
				}
				phase++;
				break;
			case 1001:
				httpRequest_ = new SysHttpRequest();

				setupField_( httpRequest_ );

				foreach ( Field field in fields_ )
				{
					httpRequest_.AddField( field.key, field.value );
				}
				httpRequest_.AddUnencryptedField( "timestamp", timestamp_ );

				httpRequest_.useSecureRequest = SysSingletonBase<SimSeqHttpRequestManager>.instance.IsSecureRequest( this );
				httpRequest_.userAgent = "DORBETOR Web Client for MG 2014";
				httpRequest_.encryptKey = EncryptKey();
				httpRequest_.usePostMethod = usePostMethod;

				// The full address is simServer_ plus the subclass url; accessTime_ is reset right
				// after, so the timeout counts from here.
				httpRequest_.RequestStart( simServer_ + url );
				accessTime_ = 0.0f;
				phase++;
				break;
			case 1002:
				// A timeout does not touch retryCounter_: a non-parallel request goes straight to
				// the dialog, while a parallel one keeps retrying silently.
				if ( accessTime_ >= timeoutTime )
				{
					GAUtil.LogException( GAUtil.ExceptionType.TIMEOUT );
					
					SysDebug.Log( "[HTTP]Request Timeout." );
					if( isAccessParallel )
					{
						goto case 5000;
					}
					
					errorMessage_ = SysTextData.GetText( "http_timeout" );
					
					goto case 4000;
				}

				// HTTP通信途中では、インターネット接続の状態を都度チェックする。
				if ( Application.internetReachability == NetworkReachability.NotReachable && ! isAccessParallel )
				{
					goto case 2000;
				}

				if ( httpRequest_.isBusy ) break;

				if ( httpRequest_.isError )
				{
					SysDebug.Log( "[HTTP]Network Error. Retry... " + httpRequest_.exceptionStatus.ToString() );

					// Parallel requests never count failures and so retry without limit; others
					// show the dialog on the RetryCount-th failure.
					if( !isAccessParallel )
					{
						retryCounter_++;
						if ( retryCounter_ >= RetryCount )
						{
							errorMessage_ = SysTextData.GetText( "http_response_error", httpRequest_.exceptionStatus.ToString(), httpRequest_.statusCode.ToString() );
							
							goto case 4000;
						}
					}

					goto case 5000;
				}

				rawText_ = httpRequest_.result;
				httpRequest_.Dispose();
				httpRequest_ = null;
				
				SysJsonUtil.InitErrorLog();

				// The error log was cleared just before, so IsError and IsFatalError below report
				// only this parse.
				jsonResult_ = Deserialize( rawText_ );

				// JSONパース中にエラーがあつた場合簡易的な警告
				if( GetResCode() == CommonResCode.SUCCESS && SysJsonUtil.IsError() == true)
				{
					SysDebug.LogWarning( SysJsonUtil.GetErrorLog() );
				}

				// JSONパース中に致命的なエラーが起こつた場合には、リトライする
				if ( SysJsonUtil.IsFatalError() || rawText_.IsNullOrEmpty() )
				{
					// Same counting as network errors: an empty body or a fatal parse error
					// retries, and the dialog appears once retryCounter_ reaches RetryCount.
					SysDebug.LogError( "[HTTP]JSON Parse Error. retry..." );
					
					SysJsonUtil.InitErrorLog();

					if( ! isAccessParallel )
					{
						retryCounter_++;
						if ( retryCounter_ >= RetryCount )
						{
							errorMessage_ = SysTextData.GetText( "http_json_broken" );
							
							goto case 4000;
						}
					}

					goto case 5000;
				}

				SysJsonUtil.InitErrorLog();

				// リダイレクション用のResCode・通信リトライ
				if ( GetResStatus() == GameDef.HTTP_STATUS_RETRY )
				{
					// 通信時間タイムスタンプを再度作り直し
					timestamp_ = DateTime.Now.Ticks.ToString();
					// A RETRY status resends with a fresh timestamp and does not add to
					// retryCounter_.
					goto case 5000;
				}

				if ( GetResCode() == CommonResCode.MAINTENANCE_NOW )
				{
					goto case 10000;
				}
				
				// エラー発生時処理
				if ( GetResCode() != CommonResCode.SUCCESS )
				{
					// This one error code is handed back to the caller as a normal finish, with no
					// dialog.
					if( GetResCode () == CommonResCode.TRANSFER_FB_USER_ID_NOT_MISMATCH )
					{
						goto case 8000;
					}
					else
					{
						goto case 3000;
					}
				}

				goto case 8000;
				
				// ========================================================
			case 8000:
				phase = 8000;
				// Hides the loading icon and unregisters before finishing, which lets the next
				// queued request pass isEnableNetAccess.
				accessing = false;

				// newしたタイミングでListに保存しておく。
				// このクラスのシーケンスが正常に処理できない場合、メモリ不足などが原因でOnDestroyされるまで
				// 存在し続けます。
				SysSingletonBase<SimSeqHttpRequestManager>.instance.RemoveRequest( this );

				if ( SysSingletonBase<SimSeqHttpRequestManager>.instance.IsAdditiveDummyServer( this ) )
				{
					// isAdditive_ is read by setupDummyServer_, so the dummy sequence receives
					// both the flag and the real server response.
					isAdditive_ = true;
					goto case 7000;
				}

				Done( jsonResult_ );
				break;
				
				// ========================================================
			case 2000:
				phase = 2000;
				// No connectivity: the pending request is dropped and an error dialog waits before
				// a fresh attempt.
				accessing = false;

				if ( httpRequest_ != null )
				{
					httpRequest_.Dispose();
					httpRequest_ = null;
				}

				WaitSequence(
					SimSeqMessageDialog.CreateError(
						SysTextData.GetText( "common_information" ),
						SysTextData.GetText( "http_internet_unavailable" ),
						SysUIPanelId.System
					)
				);
				phase++;
				break;
			case 2001:
				retryWait_ = 0.0f;
				phase++;
				break;
			case 2002:
				accessing = true;
				retryWait_ += Time.unscaledDeltaTime;
				if ( retryWait_ <= RetryWait )	break;

				// retryCounter_ is reset only after a dialog path (2002, 4002), so silent retries
				// through 5001 keep their count.
				retryCounter_ = 0;
				goto case 1000;
				
				// ========================================================
			case 3000:
				phase = 3000;
				accessing = false;

				// The dialog is shown only when the status is not HTTP_STATUS_RETRY; phase 3001
				// then either quits to the first scene or finishes with the error result.
				if ( GetResStatus() != GameDef.HTTP_STATUS_RETRY )
				{
					SysDebug.Log( "[HTTP]Request Error. code=" + GetResCode() );

					// リクエストエラー.
					WaitSequence(
						SimSeqMessageDialog.CreateError(
							getTitle_( GetResCode() ),
							SysTextData.Process( GetErrorMessage() ),
							SysUIPanelId.System
						)
					);
				}
				phase++;
				break;
			case 3001:
				if ( GetResStatus() == GameDef.HTTP_STATUS_QUIT )
				{
					goto case 6000;
				}
				goto case 8000;
				
				// ========================================================
			case 4000:
				phase = 4000;
				if ( httpRequest_ != null )
				{
					httpRequest_.Dispose();
					httpRequest_ = null;
				}

				accessing = false;
				
				// 通信エラー
				WaitSequence( SimSeqMessageDialog.CreateConfirm( errorMessage_, SysUIPanelId.System ) );
				phase++;
				break;
			case 4001:
				// Waits until the confirm dialog is closed before the one-second pause and a new
				// attempt.
				if ( ! lastRequest.isDone ) break;
				retryWait_ = 0.0f;
				phase++;
				break;
			case 4002:
				accessing = true;
				retryWait_ += Time.unscaledDeltaTime;
				if ( retryWait_ <= RetryWait )	break;
				
				retryCounter_ = 0;
				goto case 1000;

				// ========================================================
			case 5000:
				// Silent retry: disposes the current request and waits about one second in 5001
				// before re-entering phase 1000.
				phase = 5000;
				if ( httpRequest_ != null )
				{
					httpRequest_.Dispose();
					httpRequest_ = null;
				}

				// リトライまでの間隔を指定。
				retryWait_ = 0.0f;
				phase++;
				break;
			case 5001:
				retryWait_ += Time.unscaledDeltaTime;
				if ( retryWait_ <= RetryWait )	break;
				goto case 1000;
				
				// ========================================================
			case 6000:
				phase = 6000;
				WaitSequence( new SysSeqFadeBlack( 0.2f ) );
				phase++;
				break;
			case 6001:
				// Reloads scene index 0; phase 6002 then idles, so this sequence never calls Done
				// on this path.
				Application.LoadLevel( 0 );
				phase++;
				break;
			case 6002:
				break;
				
				// ========================================================
			case 7000:
				phase = 7000;
				// Runs the subclass cmdDummyServer as a command; phase 7001 takes its result as
				// the response.
				dummyRequest_ = SelfCommand( cmdDummyServer );
				phase++;
				break;
			case 7001:
				jsonResult_ = dummyRequest_.result;
				Done( jsonResult_ );
				break;
				
				// ========================================================
			case 10000:
				phase = 10000;
				accessing = false;

				SysDebug.Log( "[HTTP]Request Error. code=" + GetResCode() );

				var title = SysTextData.GetText( "webview_maintenance" );
				var message = SysTextData.Process( GetErrorMessage() );
				var panelId = SysUIPanelId.System;
				var btnOpen = new SimDialogButtonInfo(){
					text = SysTextData.GetText( "webview_maintenance_title" ),
					color = SimDialogButtonColor.Green
				};

				WaitSequence(
					new SimSeqMessageDialog( title, message, panelId, btnOpen, new SimDialogButtonInfo(){text=SysTextData.GetText( "webview_maintenance_info" ), color=SimDialogButtonColor.Green}, null )
				);
				phase++;
				break;

			case 10001:
				// Button2 opens the maintenance page; either button ends in the fade and reload of
				// phase 6000.
				if( (int)lastRequest.result == SimDialogResult.Button2 ) // メンテナンスページへ飛ばす
				{
					Application.OpenURL( MAINTENANCE_URL );
				}
				phase++;
				break;
			case 10002:
				goto case 6000;
			}
		}

		//==============================================================
		
		/// <summary>
		/// リクエストを生成するときに使用するURL.
		/// </summary>
		virtual protected string url { get{ return string.Empty; } }
		
		virtual protected void setupField_( SysHttpRequest httpRequest ) {}
		
		/// <summary>
		/// 独自のダミーサーバ処理を実装する.
		/// </summary>
		virtual protected void cmdDummyServer()
		{
			Done( null );
		}

		/// <summary>
		/// HTTP通信結果を生成する.
		/// </summary>
		virtual protected object Deserialize( string jsonText ) { return null; }
		
		/// <summary>
		/// レスポンスコードを返す.
		/// </summary>
		virtual protected int GetResCode() { return 0; }
		
		/// <summary>
		/// エラーメッセージを返す.
		/// </summary>
		virtual protected string GetErrorMessage() { return string.Empty; }
		
		/// <summary>
		/// ステータスを取得する.(Sim用に新規で定義したもの)
		/// </summary>
		virtual protected int GetResStatus() { return 0; }

		//==============================================================
		private bool accessing
		{
			get{ return accessing_; }
			// Every change goes through updateAccessIcon_, keeping the loading icon in step with
			// accessing_.
			set{ accessing_ = value; updateAccessIcon_(); }
		}

		private void updateAccessIcon_()
		{
			if ( ! usingAccessingIcon_ && accessing_ )
			{
				SimLoading.Show();
				usingAccessingIcon_ = true;
			}
			if ( usingAccessingIcon_ && ! accessing_ )
			{
				SimLoading.Hide();
				usingAccessingIcon_ = false;
			}
		}

		protected SysSequenceBase setupDummyServer_( SysSequenceBase dmy )
		{
			// Only SimSeqHttpDummyServerBase sequences receive the additive flag and the server
			// response; any other sequence is returned unchanged.
			var seq = dmy as SimSeqHttpDummyServerBase;
			if ( seq != null )
			{
				seq.isAdditive = isAdditive_;
				seq.serverResponse = jsonResult_;
			}
			return dmy;
		}


		private string getTitle_( int resCode )
		{
			// Codes in ResCodeInfomation get the information title; every other code gets the
			// error title.
			if( ResCodeInfomation.Contains( resCode ) )
			{
				return SysTextData.GetText( "common_information" );
			}
			else
			{
				return SysTextData.GetText( "common_error" );
			}
		}
	}
}
