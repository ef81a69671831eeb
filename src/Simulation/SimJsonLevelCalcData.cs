/*
 * Converts JSON replies into plain data classes and back, and ties two HTTP request sequences,
 * login and mission, to those classes. Each serializer pair follows the same path. Deserialize
 * parses text into SysJsonData, and DeserializeJsonData then passes each known key to Pickout,
 * checks it with SysJsonUtil.Verify, copies it into a new instance and finishes with
 * VerifyEmptyObject. In the other direction, SerializeJsonData builds a dictionary key by key and
 * Serialize renders it as text. The request classes decode the server reply and store any
 * client_wait value in the static SimSeqHttpRequestManager.client_wait, which all requests share.
 * In dummy-server mode they run a two-phase sequence that supplies a locally built reply with
 * every field at its default.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DRAROTEC;

//============================================================
//
//  このファイルは、JSON入力のためのデータ構造とシリアライズ
//  関数を定義します。
//============================================================
namespace Simulation
{
//============================================================
//  レベル算出係数
//============================================================
public class SimJsonLevelCalcData
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			growth;    //成長値
	/// <summary>
	/// Starts as an empty array rather than null. Code that iterates param, including
	/// SerializeJsonData, therefore works on an instance that never went through
	/// DeserializeJsonData, or whose param key failed its check.
	/// </summary>
	public float[]		param = new float[0];   //パラメーター
}

//============================================================
//  レベル算出係数データのシリアライズ関数群
//============================================================
public class SimJsonLevelCalcDataSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonLevelCalcData Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonLevelCalcData __data)
	{
		// Builds the SysJsonData tree first, then renders it to text. The two boolean flags go to
		// ToString unchanged, and every Serialize method in this file passes the same pair.
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonLevelCalcData DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonLevelCalcData		data = new SimJsonLevelCalcData();
		
		//------------------------------
		//  必須の成長値。
		//	・キー     ：　"growth"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　成長値。
		//------------------------------
		SysJsonData		jsonDataGrowth = __jsonData.Pickout("growth");
		// Verify gets the local by ref, plus a label made of class and field name. The value is
		// copied only when Verify returns true; otherwise growth keeps the 0 it had at
		// construction. The range arguments span the whole double range.
		if(SysJsonUtil.Verify("SimJsonLevelCalcData.growth", ref jsonDataGrowth, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			// GetLong gives a long that is narrowed to int. In an unchecked context the high bits
			// are dropped, so an input of 4294967297 (2^32 + 1) would be stored as 1.
			data.growth = ((int) jsonDataGrowth.GetLong());
}
		
		//------------------------------
		//  必須のパラメーター。
		//	・キー     ：　"param"
		//	・型       ：　Float配列。要素数可変
		//	・デフォルト：　[ ]
		//	・説明     ：　パラメーター。
		//------------------------------
		SysJsonData		jsonDataParam = __jsonData.Pickout("param");
		// Accepted as a List of any length. An empty JSON array gives a zero-length param array,
		// and a failed check leaves the empty array from the field initializer in place.
		if(SysJsonUtil.Verify("SimJsonLevelCalcData.param", ref jsonDataParam, SysJsonType.List, true, double.MinValue, double.MaxValue, null))
		{
			// The array is sized from Count before the loop, so the loop fills every slot and the
			// new array replaces the default one.
			data.param = new float[jsonDataParam.Count];
			for (int I = 0, MAX = jsonDataParam.Count; I < MAX; ++I)
			{
				// Each element is read as a double and narrowed to float, which rounds: 0.1
				// becomes about 0.100000001490116. Elements are read by index, so their order is
				// kept.
				data.param[I] = ((float) jsonDataParam[I].GetDouble());
			}
		}
		// Runs after both known keys have been passed to Pickout, labelled with the class name.
		// Keep it last: any key added to this class needs its Pickout and Verify block above this
		// call.
		SysJsonUtil.VerifyEmptyObject("SimJsonLevelCalcData", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonLevelCalcData __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須の成長値。
		//	・キー     ：　"growth"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　成長値。
		//------------------------------
		jsonData["growth"] = (SysJsonData) (long)__data.growth;
	
		//------------------------------
		//  必須のパラメーター。
		//	・キー     ：　"param"
		//	・型       ：　Float配列。要素数可変
		//	・デフォルト：　[ ]
		//	・説明     ：　パラメーター。
		//------------------------------
		foreach(var sub in __data.param)
		{
			// Each float is widened back to double before it is added. The param indexer is only
			// used inside the loop, so an empty param array leaves no param key in the output
			// dictionary.
			jsonData["param"].Add((SysJsonData) (double)sub);
		}
		
		return jsonData;
	}
}
//============================================================
//  ログインの結果データ
//============================================================
public class SimJsonLogin
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			res;    //レスポンスコード
	/// <summary>
	/// String fields start as string.Empty rather than null. A reply that omits msg, or whose msg
	/// fails its check, still gives an empty string; account and assetVersion work the same way.
	/// </summary>
	public string		msg = string.Empty;    //エラーメッセージ
	public int			stat;    //アカウントのステータス
	public string		account = string.Empty;    //アクセスキー
	public int			nextTutorialId;    //次のチュートリアルID
	/// <summary>
	/// Empty by default, and filled only when optTutorialIds passes Verify as a List.
	/// </summary>
	public int[]		optTutorialIds = new int[0];    //オプショナルチュートリアルIDのリスト
	public string		assetVersion = string.Empty;    //asset bundle バージョン情報
}

//============================================================
//  ログインの結果データのシリアライズ関数群
//============================================================
public class SimJsonLoginSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonLogin Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonLogin __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonLogin DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonLogin		data = new SimJsonLogin();
		
		//------------------------------
		//  必須のレスポンスコード。
		//	・キー     ：　"res"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　レスポンスコード。
		//	・extProperty ：　{"key":"res","number":"1"}
		//------------------------------
		SysJsonData		jsonDataRes = __jsonData.Pickout("res");
		// res is checked with the fourth argument set to true. If the check fails, res stays 0,
		// and GetResCode then reports 0 rather than -1, because the result object itself is not
		// null.
		if(SysJsonUtil.Verify("SimJsonLogin.res", ref jsonDataRes, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.res = ((int) jsonDataRes.GetLong());
}
		
		//------------------------------
		//  必須のエラーメッセージ。
		//	・キー     ：　"msg"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　エラーメッセージ。
		//	・extProperty ：　{"key":"msg","string":"1"}
		//------------------------------
		SysJsonData		jsonDataMsg = __jsonData.Pickout("msg");
		// Unlike res, msg is checked with the fourth argument false. When the key is absent or
		// fails the check, msg stays string.Empty, which GetErrorMessage returns as is.
		if(SysJsonUtil.Verify("SimJsonLogin.msg", ref jsonDataMsg, SysJsonType.String, false, double.MinValue, double.MaxValue, null))
		{
			data.msg = jsonDataMsg.GetString();
}
		
		//------------------------------
		//  オプショナルのアカウントのステータス。
		//	・キー     ：　"stat"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　アカウントのステータス。
		//------------------------------
		SysJsonData		jsonDataStat = __jsonData.Pickout("stat");
		// stat stays 0 when absent or rejected. GetResStatus reports that 0, which differs from
		// the -1 it returns when there is no result object at all.
		if(SysJsonUtil.Verify("SimJsonLogin.stat", ref jsonDataStat, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
		{
			data.stat = ((int) jsonDataStat.GetLong());
}
		
		//------------------------------
		//  必須のアクセスキー。
		//	・キー     ：　"account"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　アクセスキー。
		//	・extProperty ：　{"key":"account","string":"1"}
		//------------------------------
		SysJsonData		jsonDataAccount = __jsonData.Pickout("account");
		// account is checked with the fourth argument true; on failure it keeps its empty-string
		// default.
		if(SysJsonUtil.Verify("SimJsonLogin.account", ref jsonDataAccount, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
		{
			data.account = jsonDataAccount.GetString();
}
		
		//------------------------------
		//  オプショナルの次のチュートリアルID。
		//	・キー     ：　"nextTutorialId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　次のチュートリアルID。
		//------------------------------
		SysJsonData		jsonDataNextTutorialId = __jsonData.Pickout("nextTutorialId");
		if(SysJsonUtil.Verify("SimJsonLogin.nextTutorialId", ref jsonDataNextTutorialId, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
		{
			data.nextTutorialId = ((int) jsonDataNextTutorialId.GetLong());
}
		
		//------------------------------
		//  オプショナルのオプショナルチュートリアルIDのリスト。
		//	・キー     ：　"optTutorialIds"
		//	・型       ：　Long配列。要素数可変
		//	・デフォルト：　[ ]
		//	・説明     ：　オプショナルチュートリアルIDのリスト。
		//------------------------------
		SysJsonData		jsonDataOptTutorialIds = __jsonData.Pickout("optTutorialIds");
		// Read as a List. Each element goes through GetLong and is narrowed to int, so in an
		// unchecked context an id above int.MaxValue would wrap.
		if(SysJsonUtil.Verify("SimJsonLogin.optTutorialIds", ref jsonDataOptTutorialIds, SysJsonType.List, false, double.MinValue, double.MaxValue, null))
		{
			// Allocated at the list's Count and replaces the empty default array, so the result
			// holds exactly the elements that were sent.
			data.optTutorialIds = new int[jsonDataOptTutorialIds.Count];
			for (int I = 0, MAX = jsonDataOptTutorialIds.Count; I < MAX; ++I)
			{
				data.optTutorialIds[I] = ((int) jsonDataOptTutorialIds[I].GetLong());
			}
		}
		
		//------------------------------
		//  必須のasset bundle バージョン情報。
		//	・キー     ：　"assetVersion"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　asset bundle バージョン情報。
		//	・extProperty ：　{"key":"assetVersion","string":"1"}
		//------------------------------
		SysJsonData		jsonDataAssetVersion = __jsonData.Pickout("assetVersion");
		// The last of the seven known keys read before the leftover check.
		if(SysJsonUtil.Verify("SimJsonLogin.assetVersion", ref jsonDataAssetVersion, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
		{
			data.assetVersion = jsonDataAssetVersion.GetString();
}
		// Called once, after all seven known keys. A new field for this class needs its Pickout
		// and Verify block above this line.
		SysJsonUtil.VerifyEmptyObject("SimJsonLogin", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonLogin __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須のレスポンスコード。
		//	・キー     ：　"res"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　レスポンスコード。
		//	・extProperty ：　{"key":"res","number":"1"}
		//------------------------------
		jsonData["res"] = (SysJsonData) (long)__data.res;
	
		//------------------------------
		//  必須のエラーメッセージ。
		//	・キー     ：　"msg"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　エラーメッセージ。
		//	・extProperty ：　{"key":"msg","string":"1"}
		//------------------------------
		jsonData["msg"] = (SysJsonData) __data.msg;
	
		//------------------------------
		//  オプショナルのアカウントのステータス。
		//	・キー     ：　"stat"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　アカウントのステータス。
		//------------------------------
		jsonData["stat"] = (SysJsonData) (long)__data.stat;
	
		//------------------------------
		//  必須のアクセスキー。
		//	・キー     ：　"account"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　アクセスキー。
		//	・extProperty ：　{"key":"account","string":"1"}
		//------------------------------
		jsonData["account"] = (SysJsonData) __data.account;
	
		//------------------------------
		//  オプショナルの次のチュートリアルID。
		//	・キー     ：　"nextTutorialId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　次のチュートリアルID。
		//------------------------------
		jsonData["nextTutorialId"] = (SysJsonData) (long)__data.nextTutorialId;
	
		//------------------------------
		//  オプショナルのオプショナルチュートリアルIDのリスト。
		//	・キー     ：　"optTutorialIds"
		//	・型       ：　Long配列。要素数可変
		//	・デフォルト：　[ ]
		//	・説明     ：　オプショナルチュートリアルIDのリスト。
		//------------------------------
		foreach(var sub in __data.optTutorialIds)
		{
			// Each int is widened to long for the JSON value. An empty optTutorialIds array writes
			// no key at all, while the scalar keys above are always written.
			jsonData["optTutorialIds"].Add((SysJsonData) (long)sub);
		}
	
		//------------------------------
		//  必須のasset bundle バージョン情報。
		//	・キー     ：　"assetVersion"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　asset bundle バージョン情報。
		//	・extProperty ：　{"key":"assetVersion","string":"1"}
		//------------------------------
		jsonData["assetVersion"] = (SysJsonData) __data.assetVersion;
		
		return jsonData;
	}
}
//============================================================
//  DummyServer
//============================================================
public class SimSeqDummyServerLogin : SimSeqHttpDummyServerBase
{
	/// <summary>
	/// The login request this dummy server was created for, stored at construction.
	/// </summary>
	SimSeqHttpRequestLogin request_;
	public SimSeqDummyServerLogin(SimSeqHttpRequestLogin request)
	{
		request_ = request;
	}

	/// <summary>
	/// Replies at once with a newly constructed SimJsonLogin. The caller sees res, stat and
	/// nextTutorialId at 0, msg, account and assetVersion empty, and no optional tutorial ids.
	/// </summary>
	protected override void cmdEntry()
	{
		SimJsonLogin		json = new SimJsonLogin();
		Done(json);
	}
}
//============================================================
//  ログイン
//============================================================
public class SimSeqHttpRequestLogin : SimSeqHttpRequestBase
{
	/// <summary>
	/// Each request parameter pairs a value field with a __set flag. The flag, not the value,
	/// decides whether setupField_ sends the parameter, so 0 or an empty string can still be sent
	/// on purpose.
	/// </summary>
	string		__account;
	bool		__account__set;
	string		__uuid;
	bool		__uuid__set;
	int		__platform;
	bool		__platform__set;
	string		__device;
	bool		__device__set;
	int		__check_code;
	bool		__check_code__set;
	string		__fbUserId;
	bool		__fbUserId__set;
	int		__lang;
	bool		__lang__set;

	/// <summary>
	/// Holds the decoded reply, set either by Deserialize or by phase 1 of cmdDummyServer. It stays
	/// null until one of them runs, and the Get* accessors check for that.
	/// </summary>
	SimJsonLogin		__jsonResult;
	SysCommandRequest	request_;
	
	/// <summary>
	/// All __set flags start false, so a request with no properties assigned adds no fields at all.
	/// </summary>
	public SimSeqHttpRequestLogin()
	{
	}

	//  "account":ゲーム内アカウントID
	public string account
	{
		get {
			return __account;
		}
		// Assigning marks the parameter as set for the life of this object. No member clears the
		// flag, so a parameter that should not be sent needs a new request object.
		set {
			__account   = value;
			__account__set = true;
		}
	}

	//  "uuid":ハードウェアの一意な文字列
	public string uuid
	{
		get {
			return __uuid;
		}
		set {
			__uuid   = value;
			__uuid__set = true;
		}
	}

	//  "platform":ハードウェアプラットフォーム
	public int platform
	{
		get {
			return __platform;
		}
		// Any int, including 0, counts as set once assigned. setupField_ converts it to text with
		// ToString.
		set {
			__platform   = value;
			__platform__set = true;
		}
	}

	//  "device":ハードウェアの名前
	public string device
	{
		get {
			return __device;
		}
		set {
			__device   = value;
			__device__set = true;
		}
	}

	//  "check_code":IOS validateフラグ
	public int check_code
	{
		get {
			return __check_code;
		}
		// Like platform, an assigned check_code is sent even when it is 0.
		set {
			__check_code   = value;
			__check_code__set = true;
		}
	}

	//  "fbUserId":FacebookユーザーID
	public string fbUserId
	{
		get {
			return __fbUserId;
		}
		set {
			__fbUserId   = value;
			__fbUserId__set = true;
		}
	}

	//  "lang":選択された言語識別子
	public int lang
	{
		get {
			return __lang;
		}
		set {
			__lang   = value;
			__lang__set = true;
		}
	}

	//  サーバーからの結果。
	public SimJsonLogin jsonResult
	{
		// Read-only from outside; returns null until a reply has been decoded.
		get
		{
			return __jsonResult;
		}
	}

	/// <summary>
	/// A fixed path for this request. Parameters are not put in it; they travel as fields added in
	/// setupField_.
	/// </summary>
	protected override string url
	{
		get
		{
			return "/socialsv/game/Login.do";
		}
	}

	/// <summary>
	/// Adds one field for each parameter whose flag is set, in a fixed order: account, uuid,
	/// platform, device, check_code, fbUserId, lang. Parameters that were never assigned are left
	/// out entirely rather than sent empty.
	/// </summary>
	protected override void setupField_(SysHttpRequest httpRequest)
	{
		if(__account__set) {
			// String values also go through ToString, which yields the same text.
			httpRequest.AddField("account", __account.ToString());
		}
		if(__uuid__set) {
			httpRequest.AddField("uuid", __uuid.ToString());
		}
		if(__platform__set) {
			httpRequest.AddField("platform", __platform.ToString());
		}
		if(__device__set) {
			httpRequest.AddField("device", __device.ToString());
		}
		if(__check_code__set) {
			httpRequest.AddField("check_code", __check_code.ToString());
		}
		if(__fbUserId__set) {
			httpRequest.AddField("fbUserId", __fbUserId.ToString());
		}
		if(__lang__set) {
			httpRequest.AddField("lang", __lang.ToString());
		}
	}
	
	/// <summary>
	/// Parses the reply once and uses the parsed tree for two jobs: reading client_wait and
	/// decoding the SimJsonLogin.
	/// </summary>
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData		clientWaitData = SysJsonData.CreateFromJsonText(__jsonText);
		// client_wait is looked up with Find before DeserializeJsonData runs. A null result means
		// the key is absent, and the shared value is left as it was.
		SysJsonData		waitDataTmp = clientWaitData.Find("client_wait");
		if (waitDataTmp != null) {
			// Writes a static field, so the value outlives this request. Whichever decoded reply
			// last carried client_wait sets it; the mission request writes the same field.
			SimSeqHttpRequestManager.client_wait = waitDataTmp.intValue;
		}
		// Stored before returning so that GetResCode, GetErrorMessage and GetResStatus can read it
		// afterwards.
		__jsonResult = SimJsonLoginSerializer.DeserializeJsonData(clientWaitData);
		return __jsonResult;
	}

	/// <summary>
	/// Used in place of a real HTTP exchange. phase moves from 0 to 1, and any other phase value
	/// matches no case and does nothing.
	/// </summary>
	protected override void cmdDummyServer()
	{
		switch(phase)
		{
		case 0:
			// Starts the dummy server sequence and waits on it. phase is incremented so the next
			// call takes case 1.
			WaitSequence(setupDummyServer_(new SimSeqDummyServerLogin(this)));
			++phase;
			break;
		case 1:
		{
			// The as cast gives null if lastRequest.result is not a SimJsonLogin. In that case
			// Done receives null, and the Get* accessors fall back to -1 and an empty string.
			__jsonResult = lastRequest.result as SimJsonLogin;
			Done(__jsonResult);
			break;
		}

		}
	}

	/// <summary>
	/// -1 means no reply has been decoded. A decoded reply whose res was missing gives 0 instead.
	/// </summary>
	protected override int GetResCode() 
	{
		if(__jsonResult == null)
		{
			return -1;
		}
		return __jsonResult.res;
	}

    protected override string GetErrorMessage() 
	{
        // Returns string.Empty both when there is no result and when the reply had no usable msg,
        // so an empty string alone does not tell the two apart.
        if (__jsonResult == null) 
		{
            return string.Empty;
        }
        return __jsonResult.msg;
    }

	protected override int GetResStatus()
	{
		// Same null fallback as GetResCode: -1, which differs from the default stat of 0 in a
		// decoded reply.
		if(__jsonResult == null)
		{
			return -1;
		}
		return __jsonResult.stat;
	}
}
//============================================================
//  ログインボーナスの結果データ
//============================================================
public class SimJsonLoginBonusData
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public SimJsonNormalLoginBonusData		normal = new SimJsonNormalLoginBonusData();    //ノーマルログインボーナスの状態データ
	/// <summary>
	/// Nested members start as new instances, not null. SerializeJsonData can then pass them to the
	/// nested serializers even when the reply left them out.
	/// </summary>
	public SimJsonContinueLoginBonusData		continuation = new SimJsonContinueLoginBonusData();    //連続ログインボーナスの状態データ
	/// <summary>
	/// Empty by default, and replaced only if events passes Verify as a List.
	/// </summary>
	public SimJsonEventLoginBonusData[]		events = new SimJsonEventLoginBonusData[0];    //開催中イベントログインボーナスの状態データ
	public SimJsonRookieLoginBonusData		rookie = new SimJsonRookieLoginBonusData();    //新規プレイヤーのみ貰えるログインボーナスの状態データ
	public SimJsonComebackLoginBonusData		comeback = new SimJsonComebackLoginBonusData();    //プレイ期間からログインが途切れていたユーザー向けログインボーナスの状態データ
	/// <summary>
	/// totalDays is the only key of this class checked with the fourth argument true; the five
	/// nested blocks are checked with it false.
	/// </summary>
	public int			totalDays;    //累計ログイン日数
}

//============================================================
//  ログインボーナスの結果データのシリアライズ関数群
//============================================================
public class SimJsonLoginBonusDataSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonLoginBonusData Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonLoginBonusData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonLoginBonusData DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonLoginBonusData		data = new SimJsonLoginBonusData();
		
		//------------------------------
		//  オプショナルのノーマルログインボーナスの状態データ。
		//	・キー     ：　"normal"
		//	・型       ：　class
		//	・説明     ：　ノーマルログインボーナスの状態データ。
		//------------------------------
		SysJsonData		jsonDataNormal = __jsonData.Pickout("normal");
		// Each nested block must be a Dictionary. When it is, the sub-object goes to the matching
		// serializer, and the new instance it returns replaces the default; when it is not, the
		// default instance remains.
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.normal", ref jsonDataNormal, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.normal = SimJsonNormalLoginBonusDataSerializer.DeserializeJsonData(jsonDataNormal);
}
		
		//------------------------------
		//  オプショナルの連続ログインボーナスの状態データ。
		//	・キー     ：　"continuation"
		//	・型       ：　class
		//	・説明     ：　連続ログインボーナスの状態データ。
		//------------------------------
		SysJsonData		jsonDataContinuation = __jsonData.Pickout("continuation");
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.continuation", ref jsonDataContinuation, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.continuation = SimJsonContinueLoginBonusDataSerializer.DeserializeJsonData(jsonDataContinuation);
}
		
		//------------------------------
		//  オプショナルの開催中イベントログインボーナスの状態データ。
		//	・キー     ：　"events"
		//	・型       ：　class配列。要素数可変
		//	・説明     ：　開催中イベントログインボーナスの状態データ。
		//------------------------------
		SysJsonData		jsonDataEvents = __jsonData.Pickout("events");
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.events", ref jsonDataEvents, SysJsonType.List, false, double.MinValue, double.MaxValue, null))
		{
			// Sized from Count, then each list element is decoded separately by index, so the
			// array keeps the server's order.
			data.events = new SimJsonEventLoginBonusData[jsonDataEvents.Count];
			for (int I = 0, MAX = jsonDataEvents.Count; I < MAX; ++I)
			{
				data.events[I] = SimJsonEventLoginBonusDataSerializer.DeserializeJsonData(jsonDataEvents[I]);
			}
		}
		
		//------------------------------
		//  オプショナルの新規プレイヤーのみ貰えるログインボーナスの状態データ。
		//	・キー     ：　"rookie"
		//	・型       ：　class
		//	・説明     ：　新規プレイヤーのみ貰えるログインボーナスの状態データ。
		//------------------------------
		SysJsonData		jsonDataRookie = __jsonData.Pickout("rookie");
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.rookie", ref jsonDataRookie, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.rookie = SimJsonRookieLoginBonusDataSerializer.DeserializeJsonData(jsonDataRookie);
}
		
		//------------------------------
		//  オプショナルのプレイ期間からログインが途切れていたユーザー向けログインボーナスの状態データ。
		//	・キー     ：　"comeback"
		//	・型       ：　class
		//	・説明     ：　プレイ期間からログインが途切れていたユーザー向けログインボーナスの状態データ。
		//------------------------------
		SysJsonData		jsonDataComeback = __jsonData.Pickout("comeback");
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.comeback", ref jsonDataComeback, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.comeback = SimJsonComebackLoginBonusDataSerializer.DeserializeJsonData(jsonDataComeback);
}
		
		//------------------------------
		//  必須の累計ログイン日数。
		//	・キー     ：　"totalDays"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　累計ログイン日数。
		//------------------------------
		SysJsonData		jsonDataTotalDays = __jsonData.Pickout("totalDays");
		if(SysJsonUtil.Verify("SimJsonLoginBonusData.totalDays", ref jsonDataTotalDays, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.totalDays = ((int) jsonDataTotalDays.GetLong());
}
		// Runs only after all six known keys have been picked out.
		SysJsonUtil.VerifyEmptyObject("SimJsonLoginBonusData", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonLoginBonusData __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  オプショナルのノーマルログインボーナスの状態データ。
		//	・キー     ：　"normal"
		//	・型       ：　class
		//	・説明     ：　ノーマルログインボーナスの状態データ。
		//------------------------------
		jsonData["normal"] = SimJsonNormalLoginBonusDataSerializer.SerializeJsonData(__data.normal);
	
		//------------------------------
		//  オプショナルの連続ログインボーナスの状態データ。
		//	・キー     ：　"continuation"
		//	・型       ：　class
		//	・説明     ：　連続ログインボーナスの状態データ。
		//------------------------------
		jsonData["continuation"] = SimJsonContinueLoginBonusDataSerializer.SerializeJsonData(__data.continuation);
	
		//------------------------------
		//  オプショナルの開催中イベントログインボーナスの状態データ。
		//	・キー     ：　"events"
		//	・型       ：　class配列。要素数可変
		//	・説明     ：　開催中イベントログインボーナスの状態データ。
		//------------------------------
		foreach(var sub in __data.events)
		{
			// Each element becomes its own dictionary through the nested serializer. With no
			// events the loop never uses the events key, so none is written, unlike the nested
			// objects above, which are assigned unconditionally.
			jsonData["events"].Add(SimJsonEventLoginBonusDataSerializer.SerializeJsonData(sub));
		}
	
		//------------------------------
		//  オプショナルの新規プレイヤーのみ貰えるログインボーナスの状態データ。
		//	・キー     ：　"rookie"
		//	・型       ：　class
		//	・説明     ：　新規プレイヤーのみ貰えるログインボーナスの状態データ。
		//------------------------------
		jsonData["rookie"] = SimJsonRookieLoginBonusDataSerializer.SerializeJsonData(__data.rookie);
	
		//------------------------------
		//  オプショナルのプレイ期間からログインが途切れていたユーザー向けログインボーナスの状態データ。
		//	・キー     ：　"comeback"
		//	・型       ：　class
		//	・説明     ：　プレイ期間からログインが途切れていたユーザー向けログインボーナスの状態データ。
		//------------------------------
		jsonData["comeback"] = SimJsonComebackLoginBonusDataSerializer.SerializeJsonData(__data.comeback);
	
		//------------------------------
		//  必須の累計ログイン日数。
		//	・キー     ：　"totalDays"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　累計ログイン日数。
		//------------------------------
		jsonData["totalDays"] = (SysJsonData) (long)__data.totalDays;
		
		return jsonData;
	}
}
//============================================================
//  ログインボーナスの報酬配布結果データ
//============================================================
public class SimJsonLoginBonusRewardData
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			day;    //付与された報酬の日数
	/// <summary>
	/// The extProperty above names SIM_SEQ_LAUNCH_TYPE, but the value is read and written as a
	/// plain int with no mapping.
	/// </summary>
	public int			status;    //ログインボーナスのステータス
	/// <summary>
	/// Defaults to a new SimJsonRewardData, which stays in place if the reward key fails its check.
	/// </summary>
	public SimJsonRewardData		reward = new SimJsonRewardData();    //報酬の内容
}

//============================================================
//  ログインボーナスの報酬配布結果データのシリアライズ関数群
//============================================================
public class SimJsonLoginBonusRewardDataSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonLoginBonusRewardData Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonLoginBonusRewardData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonLoginBonusRewardData DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonLoginBonusRewardData		data = new SimJsonLoginBonusRewardData();
		
		//------------------------------
		//  必須の付与された報酬の日数。
		//	・キー     ：　"day"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　付与された報酬の日数。
		//------------------------------
		SysJsonData		jsonDataDay = __jsonData.Pickout("day");
		// day, status and reward are all checked with the fourth argument true. Whichever one
		// fails keeps its default while the others are still read.
		if(SysJsonUtil.Verify("SimJsonLoginBonusRewardData.day", ref jsonDataDay, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.day = ((int) jsonDataDay.GetLong());
}
		
		//------------------------------
		//  必須のログインボーナスのステータス。
		//	・キー     ：　"status"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　ログインボーナスのステータス。
		//	・extProperty ：　{"key":"status","status":"SIM_SEQ_LAUNCH_TYPE"}
		//------------------------------
		SysJsonData		jsonDataStatus = __jsonData.Pickout("status");
		if(SysJsonUtil.Verify("SimJsonLoginBonusRewardData.status", ref jsonDataStatus, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.status = ((int) jsonDataStatus.GetLong());
}
		
		//------------------------------
		//  必須の報酬の内容。
		//	・キー     ：　"reward"
		//	・型       ：　class
		//	・説明     ：　報酬の内容。
		//------------------------------
		SysJsonData		jsonDataReward = __jsonData.Pickout("reward");
		// reward must be a Dictionary; SimJsonRewardDataSerializer decodes it into a new instance.
		if(SysJsonUtil.Verify("SimJsonLoginBonusRewardData.reward", ref jsonDataReward, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
		{
			data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonDataReward);
}
		SysJsonUtil.VerifyEmptyObject("SimJsonLoginBonusRewardData", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonLoginBonusRewardData __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須の付与された報酬の日数。
		//	・キー     ：　"day"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　付与された報酬の日数。
		//------------------------------
		jsonData["day"] = (SysJsonData) (long)__data.day;
	
		//------------------------------
		//  必須のログインボーナスのステータス。
		//	・キー     ：　"status"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　ログインボーナスのステータス。
		//	・extProperty ：　{"key":"status","status":"SIM_SEQ_LAUNCH_TYPE"}
		//------------------------------
		jsonData["status"] = (SysJsonData) (long)__data.status;
	
		//------------------------------
		//  必須の報酬の内容。
		//	・キー     ：　"reward"
		//	・型       ：　class
		//	・説明     ：　報酬の内容。
		//------------------------------
		jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
		
		return jsonData;
	}
}
/// <summary>
/// Pairs a menu id with a mission number. Both are checked as Long with the fourth argument true,
/// narrowed to int when read and widened back to long when written.
/// </summary>
public class SimJsonMenuLimitData
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			menuId;    //機能・メニューId
	public int			releaseMissionNo;    //解放するミッションNo
}

//============================================================
//  シリアライズ関数群
//============================================================
public class SimJsonMenuLimitDataSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonMenuLimitData Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonMenuLimitData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonMenuLimitData DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonMenuLimitData		data = new SimJsonMenuLimitData();
		
		//------------------------------
		//  必須の機能・メニューId。
		//	・キー     ：　"menuId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　機能・メニューId。
		//------------------------------
		SysJsonData		jsonDataMenuId = __jsonData.Pickout("menuId");
		// A failed check leaves 0 here, which cannot be told apart from a real 0 in the input.
		if(SysJsonUtil.Verify("SimJsonMenuLimitData.menuId", ref jsonDataMenuId, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.menuId = ((int) jsonDataMenuId.GetLong());
}
		
		//------------------------------
		//  必須の解放するミッションNo。
		//	・キー     ：　"releaseMissionNo"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　解放するミッションNo。
		//------------------------------
		SysJsonData		jsonDataReleaseMissionNo = __jsonData.Pickout("releaseMissionNo");
		if(SysJsonUtil.Verify("SimJsonMenuLimitData.releaseMissionNo", ref jsonDataReleaseMissionNo, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.releaseMissionNo = ((int) jsonDataReleaseMissionNo.GetLong());
}
		// Both known keys have been picked out before this leftover check runs.
		SysJsonUtil.VerifyEmptyObject("SimJsonMenuLimitData", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonMenuLimitData __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須の機能・メニューId。
		//	・キー     ：　"menuId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　機能・メニューId。
		//------------------------------
		jsonData["menuId"] = (SysJsonData) (long)__data.menuId;
	
		//------------------------------
		//  必須の解放するミッションNo。
		//	・キー     ：　"releaseMissionNo"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　解放するミッションNo。
		//------------------------------
		jsonData["releaseMissionNo"] = (SysJsonData) (long)__data.releaseMissionNo;
		
		return jsonData;
	}
}
//============================================================
//  ミッション
//============================================================
public class SimJsonMission
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			res;    //レスポンスコード
	public string		msg = string.Empty;    //エラーメッセージ
	public int			stat;    //アカウントのステータス
	/// <summary>
	/// The four mission groups start as new instances. A reply that omits any of them still gives
	/// non-null members, and SerializeJsonData writes all four unconditionally.
	/// </summary>
	public SimJsonNormalMissionData		normalMission = new SimJsonNormalMissionData();
	public SimJsonDailyMissionData		dailyMission = new SimJsonDailyMissionData();
	public SimJsonEventMissionData		eventMission = new SimJsonEventMissionData();
	public SimJsonWeeklyMissionData		weeklyMission = new SimJsonWeeklyMissionData();
}

//============================================================
//  ミッションのシリアライズ関数群
//============================================================
public class SimJsonMissionSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonMission Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonMission __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonMission DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonMission		data = new SimJsonMission();
		
		//------------------------------
		//  必須のレスポンスコード。
		//	・キー     ：　"res"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　レスポンスコード。
		//	・extProperty ：　{"key":"res","number":"1"}
		//------------------------------
		SysJsonData		jsonDataRes = __jsonData.Pickout("res");
		// Same res, msg and stat handling as the login reply: only res is checked with the fourth
		// argument true, and a field that fails keeps 0 or an empty string.
		if(SysJsonUtil.Verify("SimJsonMission.res", ref jsonDataRes, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.res = ((int) jsonDataRes.GetLong());
}
		
		//------------------------------
		//  必須のエラーメッセージ。
		//	・キー     ：　"msg"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　エラーメッセージ。
		//	・extProperty ：　{"key":"msg","string":"1"}
		//------------------------------
		SysJsonData		jsonDataMsg = __jsonData.Pickout("msg");
		if(SysJsonUtil.Verify("SimJsonMission.msg", ref jsonDataMsg, SysJsonType.String, false, double.MinValue, double.MaxValue, null))
		{
			data.msg = jsonDataMsg.GetString();
}
		
		//------------------------------
		//  オプショナルのアカウントのステータス。
		//	・キー     ：　"stat"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　アカウントのステータス。
		//------------------------------
		SysJsonData		jsonDataStat = __jsonData.Pickout("stat");
		if(SysJsonUtil.Verify("SimJsonMission.stat", ref jsonDataStat, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
		{
			data.stat = ((int) jsonDataStat.GetLong());
}
		
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"normalMission"
		//	・型       ：　class
		//------------------------------
		SysJsonData		jsonDataNormalMission = __jsonData.Pickout("normalMission");
		// Each of the four mission groups is an optional Dictionary handed to its own serializer.
		// A group that is absent or not a Dictionary keeps its default instance.
		if(SysJsonUtil.Verify("SimJsonMission.normalMission", ref jsonDataNormalMission, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.normalMission = SimJsonNormalMissionDataSerializer.DeserializeJsonData(jsonDataNormalMission);
}
		
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"dailyMission"
		//	・型       ：　class
		//------------------------------
		SysJsonData		jsonDataDailyMission = __jsonData.Pickout("dailyMission");
		if(SysJsonUtil.Verify("SimJsonMission.dailyMission", ref jsonDataDailyMission, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.dailyMission = SimJsonDailyMissionDataSerializer.DeserializeJsonData(jsonDataDailyMission);
}
		
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"eventMission"
		//	・型       ：　class
		//------------------------------
		SysJsonData		jsonDataEventMission = __jsonData.Pickout("eventMission");
		if(SysJsonUtil.Verify("SimJsonMission.eventMission", ref jsonDataEventMission, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.eventMission = SimJsonEventMissionDataSerializer.DeserializeJsonData(jsonDataEventMission);
}
		
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"weeklyMission"
		//	・型       ：　class
		//------------------------------
		SysJsonData		jsonDataWeeklyMission = __jsonData.Pickout("weeklyMission");
		if(SysJsonUtil.Verify("SimJsonMission.weeklyMission", ref jsonDataWeeklyMission, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
		{
			data.weeklyMission = SimJsonWeeklyMissionDataSerializer.DeserializeJsonData(jsonDataWeeklyMission);
}
		// Runs after the seven known keys have been picked out, with the class name as label.
		SysJsonUtil.VerifyEmptyObject("SimJsonMission", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonMission __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須のレスポンスコード。
		//	・キー     ：　"res"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　レスポンスコード。
		//	・extProperty ：　{"key":"res","number":"1"}
		//------------------------------
		jsonData["res"] = (SysJsonData) (long)__data.res;
	
		//------------------------------
		//  必須のエラーメッセージ。
		//	・キー     ：　"msg"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　エラーメッセージ。
		//	・extProperty ：　{"key":"msg","string":"1"}
		//------------------------------
		jsonData["msg"] = (SysJsonData) __data.msg;
	
		//------------------------------
		//  オプショナルのアカウントのステータス。
		//	・キー     ：　"stat"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　アカウントのステータス。
		//------------------------------
		jsonData["stat"] = (SysJsonData) (long)__data.stat;
	
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"normalMission"
		//	・型       ：　class
		//------------------------------
		jsonData["normalMission"] = SimJsonNormalMissionDataSerializer.SerializeJsonData(__data.normalMission);
	
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"dailyMission"
		//	・型       ：　class
		//------------------------------
		jsonData["dailyMission"] = SimJsonDailyMissionDataSerializer.SerializeJsonData(__data.dailyMission);
	
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"eventMission"
		//	・型       ：　class
		//------------------------------
		jsonData["eventMission"] = SimJsonEventMissionDataSerializer.SerializeJsonData(__data.eventMission);
	
		//------------------------------
		//  オプショナル。
		//	・キー     ：　"weeklyMission"
		//	・型       ：　class
		//------------------------------
		jsonData["weeklyMission"] = SimJsonWeeklyMissionDataSerializer.SerializeJsonData(__data.weeklyMission);
		
		return jsonData;
	}
}
//============================================================
//  DummyServer
//============================================================
public class SimSeqDummyServerMission : SimSeqHttpDummyServerBase
{
	SimSeqHttpRequestMission request_;
	public SimSeqDummyServerMission(SimSeqHttpRequestMission request)
	{
		request_ = request;
	}

	/// <summary>
	/// Like the login dummy server, replies at once with a SimJsonMission whose fields are all
	/// defaults: res and stat 0, msg empty and four default mission groups.
	/// </summary>
	protected override void cmdEntry()
	{
		SimJsonMission		json = new SimJsonMission();
		Done(json);
	}
}
//============================================================
//  ミッション
//============================================================
public class SimSeqHttpRequestMission : SimSeqHttpRequestBase
{

	/// <summary>
	/// Set by Deserialize or by dummy phase 1; stays null until then, which the Get* accessors
	/// check.
	/// </summary>
	SimJsonMission		__jsonResult;
	SysCommandRequest	request_;
	
	public SimSeqHttpRequestMission()
	{
	}


	//  サーバーからの結果。
	public SimJsonMission jsonResult
	{
		get
		{
			return __jsonResult;
		}
	}

	protected override string url
	{
		get
		{
			// Fixed path for the mission request.
			return "/socialsv/game/mission/Mission.do";
		}
	}

	/// <summary>
	/// Adds no fields, so this class contributes no request parameters.
	/// </summary>
	protected override void setupField_(SysHttpRequest httpRequest)
	{
	}
	
	/// <summary>
	/// Same two-step decoding as the login request: client_wait first through Find, then the full
	/// SimJsonMission from the same parsed tree.
	/// </summary>
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData		clientWaitData = SysJsonData.CreateFromJsonText(__jsonText);
		SysJsonData		waitDataTmp = clientWaitData.Find("client_wait");
		if (waitDataTmp != null) {
			// Shares the static value with the login request, so whichever reply carrying
			// client_wait is decoded last sets it.
			SimSeqHttpRequestManager.client_wait = waitDataTmp.intValue;
		}
		__jsonResult = SimJsonMissionSerializer.DeserializeJsonData(clientWaitData);
		return __jsonResult;
	}

	protected override void cmdDummyServer()
	{
		// Two-phase dummy flow: phase 0 starts the dummy server and advances phase, phase 1 takes
		// its result. Other phase values do nothing.
		switch(phase)
		{
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerMission(this)));
			++phase;
			break;
		case 1:
		{
			// The as cast gives null if the result is not a SimJsonMission; Done then receives
			// null and the accessors below report their fallbacks.
			__jsonResult = lastRequest.result as SimJsonMission;
			Done(__jsonResult);
			break;
		}

		}
	}

	protected override int GetResCode() 
	{
		// -1 only when no reply was decoded; a reply missing res gives 0.
		if(__jsonResult == null)
		{
			return -1;
		}
		return __jsonResult.res;
	}

    protected override string GetErrorMessage() 
	{
        // Empty both when there is no result and when msg was absent.
        if (__jsonResult == null) 
		{
            return string.Empty;
        }
        return __jsonResult.msg;
    }

	protected override int GetResStatus()
	{
		// -1 without a result, as opposed to 0 for a reply that omitted stat.
		if(__jsonResult == null)
		{
			return -1;
		}
		return __jsonResult.stat;
	}
}
/// <summary>
/// Holds one mission entry. missionUniqueId stays a 64-bit long in both directions, while type,
/// progress and progressBase are narrowed to int on read. All nine keys are checked with the fourth
/// argument true, and any key that fails keeps its initializer value.
/// </summary>
public class SimJsonMissionData
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public long			missionUniqueId;    //ミッション固有ID
	public string		title = string.Empty;    //タイトル
	public SimJsonRewardData		reward = new SimJsonRewardData();
	public bool			isClear;    //クリア状態
	public bool			isGet;    //受け取り済み状態
	public int			type;    //報酬説明の表示タイプ
	/// <summary>
	/// progress and progressBase are kept as separate raw counts. Nothing here computes a ratio or
	/// clamps them, so progress can exceed progressBase if the input says so.
	/// </summary>
	public int			progress;    //進捗度
	public int			progressBase;    //進捗最大値
	public string		content = string.Empty;    //内容
}

//============================================================
//  シリアライズ関数群
//============================================================
public class SimJsonMissionDataSerializer
{
	//============================================================
	//  Json文字列データから構造体にデシリアライズする
	//============================================================
	public static SimJsonMissionData Deserialize(string __jsonText)
	{
		//------------------------------
		//  Jsonをシステムオブジェクトに変換
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateFromJsonText(__jsonText);
	
		//------------------------------
		//  データ構造体で扱いやすいように変換して返す。
		//------------------------------
		return DeserializeJsonData(jsonData);
	}
	
	//============================================================
	//  構造体をJson文字列にシリアライズする
	//============================================================
	public static string Serialize(SimJsonMissionData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}
	
	//============================================================
	//  SysJsonDataから構造体にデシリアライズする
	//============================================================
	public static SimJsonMissionData DeserializeJsonData(SysJsonData __jsonData)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SimJsonMissionData		data = new SimJsonMissionData();
		
		//------------------------------
		//  必須のミッション固有ID。
		//	・キー     ：　"missionUniqueId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　ミッション固有ID。
		//------------------------------
		SysJsonData		jsonDataMissionUniqueId = __jsonData.Pickout("missionUniqueId");
		if(SysJsonUtil.Verify("SimJsonMissionData.missionUniqueId", ref jsonDataMissionUniqueId, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			// No narrowing here: the value from GetLong is stored directly, so an id above
			// int.MaxValue, such as 3000000000, is kept intact.
			data.missionUniqueId = jsonDataMissionUniqueId.GetLong();
}
		
		//------------------------------
		//  必須のクリア状態。
		//	・キー     ：　"isClear"
		//	・型       ：　Bool型
		//	・デフォルト：　false
		//	・説明     ：　クリア状態。
		//------------------------------
		SysJsonData		jsonDataIsClear = __jsonData.Pickout("isClear");
		if(SysJsonUtil.Verify("SimJsonMissionData.isClear", ref jsonDataIsClear, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null))
		{
			// Bool keys are read with GetBool; a failed check leaves false.
			data.isClear = jsonDataIsClear.GetBool();
}
		
		//------------------------------
		//  必須の受け取り済み状態。
		//	・キー     ：　"isGet"
		//	・型       ：　Bool型
		//	・デフォルト：　false
		//	・説明     ：　受け取り済み状態。
		//------------------------------
		SysJsonData		jsonDataIsGet = __jsonData.Pickout("isGet");
		if(SysJsonUtil.Verify("SimJsonMissionData.isGet", ref jsonDataIsGet, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null))
		{
			data.isGet = jsonDataIsGet.GetBool();
}
		
		//------------------------------
		//  必須のタイトル。
		//	・キー     ：　"title"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　タイトル。
		//	・extProperty ：　{"key":"title","string":"1"}
		//------------------------------
		SysJsonData		jsonDataTitle = __jsonData.Pickout("title");
		// Keys are read in a different order from the field declarations. Each key is looked up by
		// name, so the order does not change the result.
		if(SysJsonUtil.Verify("SimJsonMissionData.title", ref jsonDataTitle, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
		{
			data.title = jsonDataTitle.GetString();
}
		
		//------------------------------
		//  必須の報酬説明の表示タイプ。
		//	・キー     ：　"type"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　報酬説明の表示タイプ。
		//------------------------------
		SysJsonData		jsonDataType = __jsonData.Pickout("type");
		if(SysJsonUtil.Verify("SimJsonMissionData.type", ref jsonDataType, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.type = ((int) jsonDataType.GetLong());
}
		
		//------------------------------
		//  必須。
		//	・キー     ：　"reward"
		//	・型       ：　class
		//------------------------------
		SysJsonData		jsonDataReward = __jsonData.Pickout("reward");
		if(SysJsonUtil.Verify("SimJsonMissionData.reward", ref jsonDataReward, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
		{
			// The nested reward dictionary is decoded into a new instance that replaces the
			// default one.
			data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonDataReward);
}
		
		//------------------------------
		//  必須の進捗度。
		//	・キー     ：　"progress"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　進捗度。
		//------------------------------
		SysJsonData		jsonDataProgress = __jsonData.Pickout("progress");
		if(SysJsonUtil.Verify("SimJsonMissionData.progress", ref jsonDataProgress, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.progress = ((int) jsonDataProgress.GetLong());
}
		
		//------------------------------
		//  必須の進捗最大値。
		//	・キー     ：　"progressBase"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　進捗最大値。
		//------------------------------
		SysJsonData		jsonDataProgressBase = __jsonData.Pickout("progressBase");
		if(SysJsonUtil.Verify("SimJsonMissionData.progressBase", ref jsonDataProgressBase, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
		{
			data.progressBase = ((int) jsonDataProgressBase.GetLong());
}
		
		//------------------------------
		//  必須の内容。
		//	・キー     ：　"content"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　内容。
		//------------------------------
		SysJsonData		jsonDataContent = __jsonData.Pickout("content");
		if(SysJsonUtil.Verify("SimJsonMissionData.content", ref jsonDataContent, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
		{
			data.content = jsonDataContent.GetString();
}
		// Runs after all nine known keys have been picked out.
		SysJsonUtil.VerifyEmptyObject("SimJsonMissionData", __jsonData);
		return data;
	}
	
	//============================================================
	//  SysJsonDataに変換
	//============================================================
	public static SysJsonData SerializeJsonData(SimJsonMissionData __data)
	{
		//------------------------------
		//  インスタンス作成
		//------------------------------
		SysJsonData		jsonData = SysJsonData.CreateDictionary();
	
		//------------------------------
		//  必須のミッション固有ID。
		//	・キー     ：　"missionUniqueId"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　ミッション固有ID。
		//------------------------------
		jsonData["missionUniqueId"] = (SysJsonData) __data.missionUniqueId;
	
		//------------------------------
		//  必須のクリア状態。
		//	・キー     ：　"isClear"
		//	・型       ：　Bool型
		//	・デフォルト：　false
		//	・説明     ：　クリア状態。
		//------------------------------
		jsonData["isClear"] = (SysJsonData) __data.isClear;
	
		//------------------------------
		//  必須の受け取り済み状態。
		//	・キー     ：　"isGet"
		//	・型       ：　Bool型
		//	・デフォルト：　false
		//	・説明     ：　受け取り済み状態。
		//------------------------------
		jsonData["isGet"] = (SysJsonData) __data.isGet;
	
		//------------------------------
		//  必須のタイトル。
		//	・キー     ：　"title"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　タイトル。
		//	・extProperty ：　{"key":"title","string":"1"}
		//------------------------------
		jsonData["title"] = (SysJsonData) __data.title;
	
		//------------------------------
		//  必須の報酬説明の表示タイプ。
		//	・キー     ：　"type"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　報酬説明の表示タイプ。
		//------------------------------
		jsonData["type"] = (SysJsonData) (long)__data.type;
	
		//------------------------------
		//  必須。
		//	・キー     ：　"reward"
		//	・型       ：　class
		//------------------------------
		jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
	
		//------------------------------
		//  必須の進捗度。
		//	・キー     ：　"progress"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　進捗度。
		//------------------------------
		jsonData["progress"] = (SysJsonData) (long)__data.progress;
	
		//------------------------------
		//  必須の進捗最大値。
		//	・キー     ：　"progressBase"
		//	・型       ：　Long型
		//	・デフォルト：　0
		//	・説明     ：　進捗最大値。
		//------------------------------
		jsonData["progressBase"] = (SysJsonData) (long)__data.progressBase;
	
		//------------------------------
		//  必須の内容。
		//	・キー     ：　"content"
		//	・型       ：　String型
		//	・デフォルト：　文字列が空
		//	・説明     ：　内容。
		//------------------------------
		jsonData["content"] = (SysJsonData) __data.content;
		
		return jsonData;
	}
}
//============================================================
//  配布受け取りの結果データ
//============================================================
public class SimJsonMissionRewardGet
{
	//------------------------------
	//  メンバー変数群
	//------------------------------
	public int			res;    //レスポンスコード
	/// <summary>
	/// Like the other reply classes, msg starts as string.Empty, and res and stat default to 0.
	/// </summary>
	public string		msg = string.Empty;    //エラーメッセージ
	public int			stat;    //アカウントのステータス
}
}
