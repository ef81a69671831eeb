/*
 * Handles the option-info fetch call, either over HTTP or against a local dummy server.
 * SimSeqHttpRequestOptionGet posts the account field to its URL if one was assigned. Its
 * Deserialize parses the reply text, copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait, and passes the tree to SimJsonOptionGetSerializer. The
 * serializer fills a SimJsonOptionGet key by key and builds each param_array entry through
 * SimJsonOptionDataSerializer. In dummy mode, cmdDummyServer runs SimSeqDummyServerOptionGet as a
 * sub-sequence and adopts the empty response it finishes with; the three status getters read that
 * stored result afterwards.
 */
namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOptionGetSerializer {
		public static SimJsonOptionGet Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			var data = DeserializeJsonData(jsonData);
			return data;
		}
		public static string Serialize(SimJsonOptionGet __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonOptionGet DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOptionGet();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("res");
				// The fourth argument is true here and for param_array but false for msg and stat.
				// The field is assigned only when Verify returns true, so a rejected value leaves
				// the object's default in place.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionGet.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	// This is a narrowing cast in the default unchecked context: a long of
				 	// 4294967297 keeps only its low 32 bits and becomes 1.
				 	data.res = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionGet.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionGet.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	data.stat = (int)jsonData.GetLong();
				}
			}
			//!< SimJsonOptionData[] 
			{
				var jsonData = __jsonData.Pickout("param_array");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionGet.param_array", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
				{
				 	// The array is sized to the list's Count first and then filled by index, so
				 	// JSON element i lands at param_array[i]. An empty list gives a zero-length
				 	// array.
				 	data.param_array = new SimJsonOptionData[jsonData.Count];
					for(int i=0; i < jsonData.Count; ++i)
					{
						data.param_array[i] = SimJsonOptionDataSerializer.DeserializeJsonData(jsonData[i]);
					}
				}
			}
			// This runs after all four keys have gone through Pickout, so it checks the object in
			// the state those calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionGet", __jsonData);
			return data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOptionGet __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["res"] = __data.res;
			//!< string 
			data["msg"] = __data.msg;
			//!< int 
			data["stat"] = __data.stat;
			//!< SimJsonOptionData[] 
			foreach(var v in __data.param_array)
			{
			 	// param_array must be non-null because foreach dereferences it; with zero
			 	// elements, no Add call happens at all.
			 	data["param_array"].Add(SimJsonOptionDataSerializer.SerializeJsonData(v));
			}
			return data;
		}
	}
}

namespace Simulation {
	//!< ダミーサーバーのリクエスト処理
	public class SimSeqDummyServerOptionGet : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestOptionGet request_ = null;
		//---------------------------------------------------------------------
		//!< コンストラクター
		public SimSeqDummyServerOptionGet(SimSeqHttpRequestOptionGet request)
		{
			request_ = request;
		}
		
		//---------------------------------------------------------------------
		//!< 初期化
		protected override void cmdEntry() {
			var response = new SimJsonOptionGet();
			Done(response);
		}
	}
}

namespace Simulation {
	//! オプション：オプション情報取得

	public class SimSeqHttpRequestOptionGet : SimSeqHttpRequestBase {
		//-----------------------------------------------------
		 //< ユーザーアカウント
		private string __account; //!< ユーザーアカウントの実体
		private	bool	__account__set=false;
		private DRAROTEC.SysCommandRequest request_ = null;
		//---------------------------------------------------------------------
		//!< ユーザーアカウント
		public string account {
			get { return __account; }
			set { __account = value; __account__set = true; }
		}
		
		//! オプション：オプション情報取得
		public SimSeqHttpRequestOptionGet() {
		}
		
		//-----------------------------------------------------
		private SimJsonOptionGet __jsonResult;
		public SimJsonOptionGet jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}
		//-----------------------------------------------------
		protected override string url { 
			get { return @"/socialsv/game/OptionGet.do"; }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__account__set) { 
				httpRequest.AddField("account", __account.ToString()); 
			}
		}
		protected override object Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			{
				var data = jsonData.Find("client_wait");
				if (data != null) {
					// This is a static on SimSeqHttpRequestManager, so the latest reply carrying
					// client_wait replaces it for every reader. Replies without the key leave it
					// unchanged.
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonOptionGetSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		//-----------------------------------------------------
		//!< ダミーサーバー
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOptionGet(this)));
				++phase;
				break;
			case 1:
				// The as cast yields null if the last result is not a SimJsonOptionGet; in that
				// case the getters below report -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonOptionGet;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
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
