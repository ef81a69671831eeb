/*
 * Defines the option-setting reply and everything needed to obtain it. SimSeqHttpRequestOptionSet
 * sends account and p to its URL, each only if assigned. After copying any client_wait value into
 * SimSeqHttpRequestManager, it turns the reply into a SimJsonOptionSet through
 * SimJsonOptionSetSerializer. In dummy mode, SimSeqDummyServerOptionSet completes at once with an
 * empty SimJsonOptionSet. The serializer reads and writes exactly three keys: res, msg and stat.
 */
namespace Simulation {
	public class SimJsonOptionSet {
		public int res;
		public int stat;
		/// <summary>
		/// Starts empty rather than null, so a msg that Verify does not accept still leaves an
		/// empty string for GetErrorMessage.
		/// </summary>
		public string msg = string.Empty;
	}
}

namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOptionSetSerializer {
		public static SimJsonOptionSet Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOptionSet __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonOptionSet DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOptionSet();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("res");
				// Verify must return true before res is assigned; otherwise res keeps its zero
				// default.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSet.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.res = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSet.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSet.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	data.stat = (int)jsonData.GetLong();
				}
			}
			// Called only after res, msg and stat have been through Pickout, so this check runs on
			// whatever those calls left in the object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionSet", __jsonData);
			return data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOptionSet __data) {
			// The output keys match the names DeserializeJsonData picks out: res, msg and stat.
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["res"] = __data.res;
			//!< string 
			data["msg"] = __data.msg;
			//!< int 
			data["stat"] = __data.stat;
			return data;
		}
	}
}

namespace Simulation {
	//!< ダミーサーバーのリクエスト処理
	public class SimSeqDummyServerOptionSet : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestOptionSet request_ = null;
		//---------------------------------------------------------------------
		//!< コンストラクター
		public SimSeqDummyServerOptionSet(SimSeqHttpRequestOptionSet request)
		{
			request_ = request;
		}
		
		//---------------------------------------------------------------------
		//!< 初期化
		protected override void cmdEntry() {
			// The reply is a new SimJsonOptionSet with res and stat at 0 and msg empty.
			var response = new SimJsonOptionSet();
			Done(response);
		}
	}
}

namespace Simulation {
	//! オプション：オプション設定

	public class SimSeqHttpRequestOptionSet : SimSeqHttpRequestBase {
		//-----------------------------------------------------
		 //< ユーザーアカウント
		private string __account; //!< ユーザーアカウントの実体
		private	bool	__account__set=false;
		 //< 設定項目のpカラムの値
		private string __p; //!< 設定項目のpカラムの値の実体
		private	bool	__p__set=false;
		private DRAROTEC.SysCommandRequest request_ = null;
		//---------------------------------------------------------------------
		//!< ユーザーアカウント
		public string account {
			get { return __account; }
			set { __account = value; __account__set = true; }
		}
		
		//---------------------------------------------------------------------
		//!< 設定項目のpカラムの値
		public string p {
			get { return __p; }
			set { __p = value; __p__set = true; }
		}
		
		//! オプション：オプション設定
		public SimSeqHttpRequestOptionSet() {
		}
		
		//-----------------------------------------------------
		private SimJsonOptionSet __jsonResult;
		public SimJsonOptionSet jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}
		//-----------------------------------------------------
		protected override string url { 
			get { return @"/socialsv/game/OptionSet.do"; }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			// Each field is gated by its own flag, so assigning only p sends p alone. An assigned
			// empty string is still sent.
			if (__account__set) { 
				httpRequest.AddField("account", __account.ToString()); 
			}
			if (__p__set) { 
				httpRequest.AddField("p", __p.ToString()); 
			}
		}
		protected override object Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			{
				var data = jsonData.Find("client_wait");
				if (data != null) {
					// Overwritten only when the key exists; a reply without client_wait keeps the
					// previous value.
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonOptionSetSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		//-----------------------------------------------------
		//!< ダミーサーバー
		protected override void cmdDummyServer() {
			// Phase 0 launches the dummy server and waits; on the next pass, phase 1 stores its
			// result and finishes this request.
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOptionSet(this)));
				++phase;
				break;
			case 1:
				// A result of another type becomes null through as, which makes GetResCode and
				// GetResStatus return -1.
				__jsonResult = lastRequest.result as SimJsonOptionSet;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// Before any reply is stored, this reports -1 instead of the zero a fresh
			// SimJsonOptionSet would give, which separates no reply from a reply with res 0.
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if (__jsonResult == null) {
				return string.Empty;
			}
			return __jsonResult.msg;
		}
		protected override int GetResStatus() {
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.stat;
		}
	}
}
