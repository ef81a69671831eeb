/*
 * Runs a per-frame step machine that sends each stored URL scheme to the server as a reward
 * request, one at a time. Start sets the first step and Update runs the current step every frame.
 * Init registers the scheme settings with AppPreference and asks AtomHandler to analyze. Once
 * AtomHandler is ready, SendURLScheme waits for the sendURLScheme flag and for any open reward
 * dialog to finish, then starts the request for the first stored scheme. The callbacks remove the
 * scheme and loop back to send the next one. Pending schemes live in PlayerPrefs as one
 * delimiter-joined string under prefsKeyCustomScheme.
 */
using System;
using System.Collections;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class AtomManager : SysSingletonBase<AtomManager>
	{
		/// <summary>
		/// Holds the current step; setting Func to null stops stepping until a callback or a resume
		/// sets a new step.
		/// </summary>
		private DRAROTEC.SysProcedure m_Proc;
		/// <summary>
		/// Non-null only while WaitHttpRequest is waiting on a request or running its callbacks.
		/// </summary>
		private SimSeqHttpRequestBase m_HttpRequest;
		/// <summary>
		/// The dialog from the last success; the next send waits until its request reports done.
		/// </summary>
		private SimSeqMessageDialog m_MessageDialog;
		public readonly string customScheme = "monmon-en.atom";
		public readonly string prefsKeyCustomScheme = "AtomScheme";
		public readonly string customSchemeDelimiter = ";";

		//-----------------------------------

		public bool IsRequestBusy { get { return (m_HttpRequest != null); } }

		public bool cueuedURLScheme { get; private set; }	// まだURLスキーム実行処理を実施していなければtrue
		public bool sendURLScheme { get; set; }	// URLスキームをサーバへ送信したい要望あればtrueにする

		//-----------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		void Start()
		{
			m_Proc = new DRAROTEC.SysProcedure(Init);
		}

		void Update()
		{
			m_Proc.Execute();
		}

		void OnApplicationPause(bool pauseStatus)
		{
			if (pauseStatus)
			{
				AppDebug.Log("AtomManager:Suspending...");
			}
			else
			{
				AppDebug.Log("AtomManager:Resuming...");
				// A resume restarts from Init only when no request is in flight, so a pending
				// callback is not cut off. It also revives a machine left stopped by a kept
				// failure.
				if (!IsRequestBusy)
				{
					m_Proc.Func = Init;
				}
			}
		}

		/// <summary>
		/// URLスキーム取得
		/// </summary>
		public string GetURLScheme()
		{
			string url_scheme = null;
			// Example: a stored value of "a;b;" splits to ["a","b"] and returns "a"; ";;" splits
			// to nothing and returns null.
			if (PlayerPrefs.HasKey(prefsKeyCustomScheme))
			{
				AppDebug.Log(prefsKeyCustomScheme + "=" + PlayerPrefs.GetString(prefsKeyCustomScheme));
				string[] schemes = PlayerPrefs.GetString(prefsKeyCustomScheme).Split(new string[] { customSchemeDelimiter }, StringSplitOptions.RemoveEmptyEntries);
				if (schemes.Length > 0)
				{
					url_scheme = schemes[0];
				}
			}
			else
			{
				AppDebug.Log(prefsKeyCustomScheme + "=(none)");
			}
			return url_scheme;
		}

		/// <summary>
		/// URLスキーム削除
		/// </summary>
		/// <param name="url_scheme">Url scheme.</param>
		public void EraseURLScheme(string url_scheme)
		{
			if (PlayerPrefs.HasKey(prefsKeyCustomScheme))
			{
				string[] schemes = PlayerPrefs.GetString(prefsKeyCustomScheme).Split(new string[] { customSchemeDelimiter }, StringSplitOptions.RemoveEmptyEntries);
				// Drops every entry equal to url_scheme, duplicates included. For example, "a;b;a"
				// with "a" becomes "b". When nothing is left, the key is deleted, so GetURLScheme
				// then returns null.
				string[] newSchemes = Array.FindAll(schemes, (s) => { return s != url_scheme; });
				if (newSchemes.Length == 0)
				{
					PlayerPrefs.DeleteKey(prefsKeyCustomScheme);
				}
				else
				{
					PlayerPrefs.SetString(prefsKeyCustomScheme, String.Join(customSchemeDelimiter, newSchemes));
				}
			}
		}

		//--------------------------------------------------------------------

		private void Init()
		{
			cueuedURLScheme = true;
			AppPreference.AtomDefinition_setCustomScheme(customScheme);
			AppPreference.AtomDefinition_setPrefsKeyCustomScheme(prefsKeyCustomScheme);
			AppPreference.AtomDefinition_setCustomSchemeDelimiter(customSchemeDelimiter);
			// URLスキーム解析
			if (AtomHandler.AnalyzeCustomScheme())
			{
				m_Proc.Func = WaitAnalyze;
			}
		}

		private void WaitAnalyze()
		{
			if (AtomHandler.IsReady())
			{
				AppDebug.Log("AtomHandler ready");
				m_Proc.Func = SendURLScheme;
			}
		}

		private void SendURLScheme()
		{
			if (!sendURLScheme)
			{
				return;
			}
			// Stops a new request from starting while the previous reward dialog is still open.
			if ((m_MessageDialog != null) && (!m_MessageDialog.request.isDone))
			{
				return;
			}
			// リクエスト送信
			m_MessageDialog = null;
			string	url_scheme = GetURLScheme();
			if (url_scheme != null)
			{
				AppDebug.Log("url = " + url_scheme);
				StartCoroutine(WaitHttpRequest(new SimSeqHttpRequestAtomReward { url_scheme = url_scheme, platform = SimSeqUpdateVersionCheck.GetPlatform(), noah_id = String.Empty }, AtomRewardSuccess, AtomRewardFailure));
			}
			else
			{ 
				AppDebug.Log("url = (null)");
				// With no scheme left, both flags are cleared and the machine stops, because Func
				// is set to null just below.
				cueuedURLScheme = false;
				sendURLScheme = false;
			}
			// Stops stepping while the coroutine runs; a callback restores SendURLScheme.
			m_Proc.Func = null;
		}

		private void AtomRewardSuccess(SimSeqHttpRequestAtomReward req)
		{
			AppDebug.Log(">>> AtomReward Success !!!  PrizepackId = " + req.jsonResult.prizepack_id);
			m_MessageDialog = SimSeqMessageDialog.CreateConfirm(req.jsonResult.info_msg, DRAROTEC.SysUIPanelId.System);
			EraseURLScheme(req.url_scheme);
			m_Proc.Func = SendURLScheme;
		}

		private void AtomRewardFailure(SimSeqHttpRequestAtomReward req)
		{
			AppDebug.Log(">>> AtomReward Failure = " + req.jsonResult.msg);

			switch (req.resCode)
			{
				case 107000:    // パラメータ不足
				case 107010:	// UUID未登録
					// For these codes the scheme is kept and Func stays null, so it is sent again
					// only after Init runs on the next resume.
					break;
				default:
					EraseURLScheme(req.url_scheme);             // 環境起因のエラーは再試行してもエラーなので削除
					m_Proc.Func = SendURLScheme;
					break;
			}
		}

		//-----------------------------------

		private IEnumerator WaitHttpRequest<T>(T req, Action<T> successCallback, Action<T> failureCallback) where T : SimSeqHttpRequestBase
		{
			// Set before the wait, so IsRequestBusy is true during the request and the callbacks,
			// and false only after them.
			m_HttpRequest = req;
			while (!req.request.isDone)
			{
				yield return null;
			}
			if (req.isSuccess)
			{
				if (successCallback != null)
				{
					successCallback(req);
				}
			}
			else
			{
				if (failureCallback != null)
				{
					failureCallback(req);
				}
			}
			m_HttpRequest = null;
		}
	}
}
