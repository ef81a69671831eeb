/*
 * Reads a launch URL from an Android Java class and takes its mid query parameter as tap_mid. It
 * then marks the launch as handled and reloads scene 0 when restart is set. This runs on singleton
 * awake and on each resume. my_mid is cached from user save data, and isHost compares it with
 * tap_mid.
 */
namespace Simulation {
	using System.Collections.Generic;
	using UnityEngine;
	using System;
	using DRAROTEC;

	public class SimSNSHandler : SysSingletonBase<SimSNSHandler> {
		/// <summary>
		/// These fields are static, so they outlive the instance and keep their values across the
		/// scene 0 reload.
		/// </summary>
		static bool isHandled_;
		static string tap_mid_;
		bool acceptUrl_;
		bool restart_;
		string my_mid_;

		//デバッグ用
		//URLを指定するとmidを指定して起動出来る。
		static string dbgTapMid_ = string.Empty;
		public static SysDebugMenuWindow CreateDebugMenu()
		{
			SysDebugMenuWindow dm = new SysDebugMenuWindow();

			dm.AddText("mid 設定", info => {
				dbgTapMid_ = info.stringValue;
			}, dbgTapMid_.ToString(), null);

			dm.AddButton("URLマルチ起動", info => {
				tap_mid = dbgTapMid_;
			}, null);

			return dm;
		}

		public static bool isHandled
		{
			get { return isHandled_; }
			set { isHandled_ = value; }
		}
		public static string tap_mid
		{
			get{
				return tap_mid_;
			}
			set {
				tap_mid_ = value;
				isHandled_ = true;
				// The setter reads instance without a null check, so it requires the singleton to
				// exist.
				if(instance.restart_) {
					Application.LoadLevel(0);
				}
			}
		}
		public static string my_mid
		{
			get {
				if(instance == null) {
					// Without an instance the saved value is read on every call, defaulting to
					// "(NONE)".
					return SysUserSaveData.GetString("my_mid", "(NONE)");
				}
				if(instance.my_mid_.IsNullOrEmpty()) {
					instance.my_mid_ = SysUserSaveData.GetString("my_mid", "(NONE)");
				}
				return instance.my_mid_;
			}
			set {
				if(instance != null) {
					instance.my_mid_ = value;
				}
				SysUserSaveData.SetString("my_mid", value);
			}
		}
		public static bool restart
		{
			get { return instance != null ? instance.restart_ : false; }
			set { if(instance != null) { instance.restart_ = value; } }
		}

		public static bool isHost
		{
			get { return my_mid == tap_mid; }
		}

		protected override void OnSingletonAwake()
		{
			// インスタンス内で再起動制御
			restart_ = true;

			getURL_();
		}
		void OnApplicationPause(bool paused)
		{
			if(!paused) {
				getURL_();
			}
		}
		void getURL_()
		{
			string url = _SNSHandleGetURL();
			if(!url.IsNullOrEmpty()) {
				SysDebug.Log("[SimSNSHandler] url = "+url);
				Dictionary<string, string> q = parseQuery_(url);
				// TryGetValue writes null into tap_mid_ when the URL has no mid. Such a URL clears
				// the previous value and does not set isHandled_.
				if(q.TryGetValue("mid", out tap_mid_)) {
					isHandled_ = true;
					if(restart_) {
						Application.LoadLevel(0); // 再起動
					}
				}
			} else {
				SysDebug.Log("[SimSNSHandler] url == NULL");
			}
		}
		string _SNSHandleGetURL()
		{
			AndroidJavaClass pclass = new AndroidJavaClass("jp.co.dorbetor.lanvania.potato.PotatoUnityActivity");
			return pclass.CallStatic<string>("_SNSHandleGetURL");
		}
		// url パース
		Dictionary<string, string> parseQuery_(string url)
		{
			var res = new Dictionary<string, string>();

			if(url == null) {
				return res;
			}
		
			var uri = new Uri(url);
			// A query of length 0 or 1 is empty or just "?". For example, "?mid=abc&x=1" drops its
			// "?" and yields mid=abc and x=1. Pairs without exactly one '=' are skipped, and a
			// repeated name keeps its last value.
			if(uri.Query.Length <= 1) {
				return res;
			}
			foreach(string nameval in uri.Query.Substring(1).Split('&')) {
				
				string[] splits = nameval.Split('=');
				if(splits.Length == 2) {
					res[WWW.UnEscapeURL(splits[0])] = WWW.UnEscapeURL(splits[1]);
				}
			}
			
			return res;
		}
	}
} // namespace Simulation
