/*
 * Collects Unity log output into two rolling text buffers, one with every message and one with
 * warnings and errors only, and shows each buffer as a page in SysDebugDisplayManager.
 * OnSingletonAwake creates the buffers and registers a main-thread callback that only reports
 * exceptions through GAUtil. Initialize, which must run after awake because it uses those buffers,
 * adds the two pages and registers the threaded callback. That callback fills the buffers, copies
 * messages to the native log and can bring up the error page automatically. OnSingletonDestroy
 * unregisters both callbacks.
 */
using UnityEngine;

using System.Text;
using System;

namespace DRAROTEC
{
	/**
	 * Debugログ管理クラス
	 */
	public class SysDebugLog : SysSingletonBase<SysDebugLog>
	{
		// ----- private variable -----
		private int idError_ = 0;
		private readonly string[] IGNORE_ONGUI_LOG_TEXTS = new string[] {
			"The referenced script on this Behaviour is missing!",
		};

		// ----- static method -----
		public static void Initialize ()
		{
			instance.initialize_ ();
		}

		// --- MonoBehaviour method ---
		protected override void OnSingletonAwake () {
			// The static array has one slot per DebugLogType, so slot 0 holds every message and
			// slot 1 holds warnings and errors; onGui_ relies on this when it indexes by the enum
			// value.
			for ( int i = 0; i < logInfos_.Length; ++i ) {
				logInfos_[i] = new LogInfo ();
			}
			
			// ■Application.RegisterLogCallback()は、★強制終了まではいかないエラー★を監視するためのもの
			Application.RegisterLogCallback (cbLogException_);	// ジメジメでは、iosのLogTypeが定かではないので、登録しておらず、エラーがそのまま通る…
		}
		protected override void OnSingletonDestroy () {
			Application.RegisterLogCallback (null);
			Application.RegisterLogCallbackThreaded (null);
		}

		// ----- private method -----
		private void initialize_ ()
		{
			// The page id is kept so cbLog_ can switch the display to the error page.
			idError_ = SysDebugDisplayManager.AddDebugDisplay ("Debug Log [Error]", () => {
				instance.onGui_ ( DebugLogType.Error );
			});
			SysDebugDisplayManager.AddDebugDisplay ("Debug Log [Log]", () => {
				instance.onGui_ ( DebugLogType.Log );
			});
			// The displays list what is logged, from whichever thread logs it.
			Application.RegisterLogCallbackThreaded (cbLog_);
		}

		private void cbLog_ ( string logString, string stackTrace, LogType type )
		{
            // The threaded callback can run on several threads at once, so buffer writes and the
            // display switch happen under one lock.
            lock (this) 
            {
                DebugLogType dtype = LogTypeToDebugLogType ( type ) ;

                // Plain messages go only to the full buffer, and they are cut to their first 256
                // characters only after the native log has received the full text.
                if ( type == LogType.Log ) {
                    if ( !SysDebugFlag.GetFlag(SysDebugFlagType.SysDebugLogDisableLogFile) ) {
                        SysNativePlugin.Log( logString );
                        SysNativePlugin.Log( stackTrace );
                    }
                    // ログは文字列が長くなると重たくなるので、256文字で切っておきます
                    if (logString.Length > 256)
                    {
                        logString = logString.Substring(0, 256);
                    }
                    logInfos_[0].AddLog( type, logString ) ;
                } else if ( type == LogType.Warning ) {
                    if ( !SysDebugFlag.GetFlag(SysDebugFlagType.SysDebugLogDisableLogFile) ) {
                        SysNativePlugin.Log( logString );
                        SysNativePlugin.Log( stackTrace );
                    }
                    logInfos_[0].AddLog( type, logString ) ;
                    logInfos_[1].AddLog( type, logString ) ;
                } else {
                    if ( !SysDebugFlag.GetFlag(SysDebugFlagType.SysDebugLogDisableLogFile) ) {
                        SysNativePlugin.Log( logString );
                        SysNativePlugin.Log( stackTrace );
                    }
                    logInfos_[0].AddLog( type, logString ) ;
                    logInfos_[1].AddLog( type, logString, stackTrace ) ;

                    // エラー時はGoogle Analyticsにログを飛ばす
                    if ( type == LogType.Exception ) {
                        GAUtil.LogException( GAUtil.ExceptionType.CLASH );
                    }
                }

                // Any message that is not plain Log opens the display on the error page unless the
                // auto-display flag is set; if the display is already showing, the current page is
                // left as it is.
                if ( dtype != DebugLogType.Log ) {
                    if ( !SysDebugFlag.GetFlag(SysDebugFlagType.SysDebugLogDisableAutoDisp) ) {
                        if ( !SysDebugDisplayManager.show ) {
                            SysDebugDisplayManager.show = true ;
                            SysDebugDisplayManager.currentId = idError_ ;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// This main-thread callback is registered in OnSingletonAwake, so exceptions are reported
		/// even before Initialize runs.
		/// </summary>
		private void cbLogException_ ( string logString, string stackTrace, LogType type )
		{
			// エラー時はGoogle Analyticsにログを飛ばす
			if ( type == LogType.Exception ) {
				GAUtil.LogException( GAUtil.ExceptionType.CLASH );
			}
		}

		private void onGui_ ( DebugLogType type )
		{
			GUILayout.BeginVertical();
            LogInfo info = logInfos_[(int)type];
			// Each buffer keeps its own scroll position between frames.
			info.scrollPosition = GUILayout.BeginScrollView( info.scrollPosition );
			GUILayout.Label( info.GetLog() );
			GUILayout.EndScrollView();
			GUILayout.EndVertical();
		}

		/**
		 * Unityログの種類をデバッグログの種類に変更
		 * @return ログの種類
		 */
		private DebugLogType LogTypeToDebugLogType ( LogType type )
		{
			if ( type == LogType.Log ) {
				return DebugLogType.Log ;
			}
			// それ以外はエラーログに統合
			return DebugLogType.Error ;
		}

		// ----- classes -----
		public class LogInfo
		{
            // メンバ
            private StringBuilder stringBuilder_ ;
			/// <summary>
			/// Holds one page's text, newest entry first, limited to MaxLength characters.
			/// </summary>
			public Vector2 scrollPosition = Vector2.zero;

			// メソッド
			public LogInfo ()
			{
                stringBuilder_ = new StringBuilder(MaxLength);
			}
			
			public void AddLog ( LogType logType, string logString )
			{
				AddLog( logType, logString, null );
			}

			public void AddLog ( LogType logType, string logString, string stackTrace )
			{
				// Every insert goes at index 0, so they run in reverse order: the finished entry
				// reads type header, message, "--", then stack trace.
				if ( !string.IsNullOrEmpty( stackTrace ) ) {
					stringBuilder_.Insert(0, stackTrace + "\n");
					stringBuilder_.Insert(0, "--\n");
				}
				stringBuilder_.Insert(0, logString + "\n");
				stringBuilder_.Insert(0, logTypeToString_ ( logType ) + "\n" );
                // Trimming drops text from the end, which removes the oldest entries first and may
                // cut one in the middle.
                if (stringBuilder_.Length > MaxLength)
                {
                    stringBuilder_.Length = MaxLength;
                }
			}

			public string GetLog ()
			{
				return stringBuilder_.ToString();
			}

			// --- private method ---
			// LogType ⇒ String
			private string logTypeToString_ ( LogType logType )
			{
				switch ( logType ) {
				case LogType.Error: return "--[[Error]]--";
				case LogType.Assert: return "--[[Assert]]--";
				case LogType.Warning: return "--[[Warning]]--";
				case LogType.Log: return "--";
				case LogType.Exception: return "--[[Exception]]--";
				default:
					return "--";
				}
			}
		}

        // ----- enum -----
        public enum DebugLogType {
            Log,
            Error,
        }
		/// <summary>
		/// The length limit is also the builder's starting capacity.
		/// </summary>
		private const int MaxLength = 8192 ;
        private static LogInfo[] logInfos_ = new LogInfo[Enum.GetValues(typeof(DebugLogType)).Length];
	} // SysDebugLog
} // DRAROTEC
