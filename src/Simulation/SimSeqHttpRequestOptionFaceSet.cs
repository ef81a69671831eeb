/*
 * Sends a new face and gender and turns the reply into a SimJsonOptionFaceSet. setupField_ adds
 * face and gender separately, each only after it has been assigned. Deserialize copies any
 * client_wait value into SimSeqHttpRequestManager.client_wait and runs the generated serializer,
 * and cmdDummyServer can use SimSeqDummyServerOptionFaceSet over two phases in place of the
 * network call. GetResCode, GetErrorMessage and GetResStatus read the stored result.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	//---リクエストデータ-------------------------------------------------
	// face(必須)	int	変更後の顔ID
	// gender(必須)	int	性別 0:男 1:女
	
	//---レスポンスデータ-------------------------------------------------
	// res(必須)	int	0:正常終了　他:異常終了
	// msg	String	エラー時のメッセージ
	// stat(必須)	int	処理終了後のゲーム進行ステータス
	
	/// Http要求
	public class SimSeqHttpRequestOptionFaceSet : SimSeqHttpRequestBase
	{
		//-------------------------------------
		// 要求フィールド
		//-------------------------------------
		private int __face;
		private bool __face__set;
		/// <summary>
		/// Each setter sets its own flag, so assigning face = 3 without assigning gender sends only
		/// a face field with the value "3".
		/// </summary>
		public int face { get { return __face; } set { __face = value; __face__set = true; } }
		private int __gender;
		private bool __gender__set;
		public int gender { get { return __gender; } set { __gender = value; __gender__set = true; } }
		//-------------------------------------
		// 結果接待
		//-------------------------------------
		private Simulation.SimJsonOptionFaceSet __jsonResult;
		public Simulation.SimJsonOptionFaceSet jsonResult { get { return __jsonResult; } }
		//-------------------------------------
		// 内部変数
		//-------------------------------------
		private SysCommandRequest request_;
		
		/// コンストラクタ
		public SimSeqHttpRequestOptionFaceSet()
		{
		}
		
		/// フィールドの埋め込みを行います
		protected override void setupField_(SysHttpRequest httpRequest)
		{
			// The two flags are checked independently, and the fields are added face first, then
			// gender.
			if (__face__set)
			{
				httpRequest.AddField("face", __face.ToString());
			}
			if (__gender__set)
			{
				httpRequest.AddField("gender", __gender.ToString());
			}
		}
		
		// 送信先URL
		protected override string url { get { return "/socialsv/game/option/OptionFaceSet.do"; } }
		
		// Json文字列からオブジェクトに変換
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			
			SysJsonData __jsonDataWait = __jsonData.Find("client_wait");
			if(__jsonDataWait != null)
			{
				// Because this is a static, every request that reads client_wait afterwards sees
				// the value from this reply.
				SimSeqHttpRequestManager.client_wait = __jsonDataWait.intValue;
			}
			
			__jsonResult = Simulation.SimJsonOptionFaceSetSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		/// ダミーサーバ
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				// ダミーサーバ起動
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOptionFaceSet(this)));
				// Case 1 runs on the call after this increment and collects the dummy server's
				// result.
				++phase;
				break;
			case 1:
				// 処理結果
				__jsonResult = lastRequest.result as SimJsonOptionFaceSet;
				// A null from the as cast leaves GetResCode and GetResStatus returning -1 and
				// GetErrorMessage returning an empty string.
				Done(__jsonResult);
				break;
			}
		}
		
		// 返信値　戻り値取得
		protected override int GetResCode()
		{
			if(__jsonResult == null)
			{
				// -1 also covers a call made before any reply has been deserialized.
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
