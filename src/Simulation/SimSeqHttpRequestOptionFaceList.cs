/*
 * Requests the face list and turns the reply into a SimJsonOptionFaceList. The request sends no
 * fields, so setupField_ is empty. Deserialize stores any client_wait value in
 * SimSeqHttpRequestManager.client_wait before running the generated serializer, and cmdDummyServer
 * can use SimSeqDummyServerOptionFaceList over two phases in place of the network call.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// Http要求
	public class SimSeqHttpRequestOptionFaceList : SimSeqHttpRequestBase
	{
		//-------------------------------------
		// 結果接待
		//-------------------------------------
		private Simulation.SimJsonOptionFaceList __jsonResult;
		public Simulation.SimJsonOptionFaceList jsonResult { get { return __jsonResult; } }
		//-------------------------------------
		// 内部変数
		//-------------------------------------
		private SysCommandRequest request_;
		
		/// コンストラクタ
		public SimSeqHttpRequestOptionFaceList()
		{
		}
		
		/// フィールドの埋め込みを行います
		protected override void setupField_(SysHttpRequest httpRequest)
		{
		}
		
		// 送信先URL
		protected override string url { get { return "/socialsv/game/option/OptionFaceList.do"; } }
		
		// Json文字列からオブジェクトに変換
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			
			SysJsonData __jsonDataWait = __jsonData.Find("client_wait");
			if(__jsonDataWait != null)
			{
				SimSeqHttpRequestManager.client_wait = __jsonDataWait.intValue;
			}
			
			__jsonResult = Simulation.SimJsonOptionFaceListSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		/// ダミーサーバ
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				// ダミーサーバ起動
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOptionFaceList(this)));
				// Case 1 runs on the call after this increment and collects the dummy server's
				// result.
				++phase;
				break;
			case 1:
				// 処理結果
				__jsonResult = lastRequest.result as SimJsonOptionFaceList;
				Done(__jsonResult);
				break;
			}
		}
		
		// 返信値　戻り値取得
		protected override int GetResCode()
		{
			if(__jsonResult == null)
			{
				// -1 means no result has been stored yet or the stored one was not a
				// SimJsonOptionFaceList, whereas a dummy-server reply gives 0.
				return -1;
			}
			return __jsonResult.res;
		}
		
		// 返信値　エラー文取得
		protected override string GetErrorMessage()
		{
			if(__jsonResult == null)
			{
				return string.Empty;
			}
			return __jsonResult.msg;
		}
		
		// 返信値　ステータス取得
		protected override int GetResStatus()
		{
			if(__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.stat;
		}
	}
}
