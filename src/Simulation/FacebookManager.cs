/*
 * Wraps the Facebook SDK calls for init, login, logout and app-request (invite) dialogs behind one
 * singleton. Start creates a procedure that Update runs each frame, and its Func is switched from
 * Init to WaitInit and then Wait, so FB.Init is requested only once per attempt. Login and
 * OpenAppRequest refuse to act before the SDK is initialized. They store the caller's delegate,
 * and the SDK callback fires and then clears it, so each delegate is used at most once.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
public class FacebookManager : SysSingletonBase<FacebookManager> {
	/// <summary>
	/// Outcome passed to a login delegate; None is only the starting value inside loginCallback and
	/// is never delivered.
	/// </summary>
	public enum LoginResult
	{
		Error = -1,
		None,
		Success,
		Cancelled,
	}
	
	public delegate void LoginCallback(LoginResult resultID,FBResult resultStruct);
	public delegate void AppRequestCallback(FBResult fbResult);
	
	DRAROTEC.SysProcedure m_Proc = null;
	LoginCallback m_LoginCallback = null;
	bool mIsDispLoginDialog = false;
	AppRequestCallback mAppRequestCallback = null;
	/// <summary>
	/// Text for the last login outcome, set by loginCallback.
	/// </summary>
	string m_lastResponse = string.Empty;
	
	public string lastResponse { get { return m_lastResponse; } set { m_lastResponse = value; } }

	public bool IsLoggedIn 
	{ 
		get {
			return FB.IsLoggedIn;
		} 
	}
	public string UserId
	{
		get {
			return IsLoggedIn ? FB.UserId : string.Empty;
		}
	}
	public string UserIdHashed
	{
		get {
			// Empty when not logged in; otherwise the MD5Sum of the ASCII bytes of the user id.
			return string.IsNullOrEmpty(UserId) ? string.Empty : DRAROTEC.SysFileUtil.MD5Sum(Encoding.ASCII.GetBytes(UserId));
		}
	}
	public bool IsDispLoginDialog
	{
		get {
			return mIsDispLoginDialog;
		}
	}
	
	void Start() {
		m_Proc = new DRAROTEC.SysProcedure(Init);
	}

	void Update() {
		m_Proc.Execute();
	}
	
	/// <summary>
	/// Returns false without storing the callback when the SDK is not initialized. A second call
	/// before the first completes replaces the stored delegate. The dialog flag stays true until
	/// loginCallback runs.
	/// </summary>
	public bool Login(LoginCallback callback) {
		// 初期化が済んでいなければFalse
		if(!FB.IsInitialized) {
			return false;
		}
		m_LoginCallback = callback;
		FB.Login("", loginCallback);
		mIsDispLoginDialog = true;
		return true;
	}
	
	public bool Logout() {
		// 初期化が済んでいなければFalse
		if(!FB.IsInitialized) {
			return false;
		}
		FB.Logout();
		return true;
	}
	
	/// <summary>
	/// アプリケーションリクエスト（招待）画面を開く
	/// </summary>
	/// <param name="excludeIds">招待済みユーザーの配列</param>
	/// <param name="callback">結果を受け取るコールバック</param>
	public void OpenAppRequest(string[] excludeIds, AppRequestCallback callback)
	{
		// 初期化が済んでいなければ何もしない
		if(!FB.IsInitialized)
			return;
		
		mAppRequestCallback = callback;
		
		string strTitle = DRAROTEC.SysTextData.GetText("facebook_invite_dialog_title");
		string strMessage = "Invite";
		// "app_non_users" limits the invite list to people without the app, and excludeIds removes
		// further ids.
		List<object> filters = new List<object>();
		filters.Add("app_non_users");
		FB.AppRequest(strMessage, null, filters, excludeIds, null, string.Empty, strTitle, OpenAppRequestCallback);
	}

	void Init() {
		if(!FB.IsInitialized) {
			FB.Init(OnInitComplete, OnHideUnity);
			// WaitInit does nothing, so Init is not called again on later frames while the SDK
			// initializes.
			m_Proc.Func = WaitInit;
		}
		else {
			m_Proc.Func = Wait;
		}
	}
	
	void WaitInit() {
	}
	
	void Wait() {
	}

	void OnInitComplete() {
		if(FB.IsLoggedIn) {
		}

		if(FB.IsInitialized) {
			m_Proc.Func = Wait;
		}
		else {
			// Init failed, so the next frame retries FB.Init.
			m_Proc.Func = Init;
		}
	}

	void OnHideUnity(bool isGameShown) {
	}

	void loginCallback(FBResult result) {
		LoginResult logResult = LoginResult.None;
	
		// エラーがある
		if (result.Error != null) {
			lastResponse = "Error Response:\n" + result.Error;
			logResult = LoginResult.Error;
			if(m_LoginCallback != null)
				m_LoginCallback(logResult, result);
		}
		// ログインしていない
		else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
			logResult = LoginResult.Cancelled;
			if(m_LoginCallback != null)
				m_LoginCallback(logResult, result);
		}
		// ログインに成功
		else {
			lastResponse = "Login was successful!";
			logResult = LoginResult.Success;
			if(m_LoginCallback != null)
				m_LoginCallback(logResult, result);
		}
		
		// Cleared after delivery so a late or repeated SDK callback cannot call the old delegate
		// again.
		m_LoginCallback = null;
		mIsDispLoginDialog = false;
	}
	
	void OpenAppRequestCallback(FBResult result)
	{
		if(mAppRequestCallback != null)
			mAppRequestCallback(result);
		// Cleared so each stored delegate receives at most one result.
		mAppRequestCallback = null;
	}
}
}
