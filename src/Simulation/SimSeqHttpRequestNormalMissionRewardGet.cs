/*
 * Sends the normal-mission reward request and turns the reply into a
 * SimJsonNormalMissionRewardGet. setupField_ adds missionId only after it has been assigned.
 * Deserialize parses the reply, copies any client_wait value into
 * SimSeqHttpRequestManager.client_wait and runs the generated serializer. In place of the network
 * call, cmdDummyServer can run SimSeqDummyServerNormalMissionRewardGet over two phases. The stored
 * result is what GetResCode, GetErrorMessage and GetResStatus read.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	//---リクエストデータ-------------------------------------------------
	// msgId(必須)	int	メッセージID
	// missionId(必須)	int	報酬を受け取るミッションID
	
	//---レスポンスデータ-------------------------------------------------
	// res(必須)	int	0:正常終了　他:異常終了
	// msg	String	エラー時のメッセージ
	// stat(必須)	int	処理終了後のゲーム進行ステータス
	// normalMission	NormalMission	クリアした通常ミッションの情報
	// rereaseMenu[]	int[]	開放されたメニューリスト（配列）
	// scenario	String	シナリオ文字列（無い場合はパラメータ欠落）
	// nextTutorialId	int	次のチュートリアルID　このIDのチュートリアルが進行可能になったことを知らせる。
	
	/// Http要求
	public class SimSeqHttpRequestNormalMissionRewardGet : SimSeqHttpRequestBase
	{
		//-------------------------------------
		// 要求フィールド
		//-------------------------------------
		private int __missionId;
		private bool __missionId__set;
		/// <summary>
		/// Assigning missionId, even to 0, sets the flag that makes setupField_ send it, so a
		/// request whose missionId is never assigned sends no missionId field.
		/// </summary>
		public int missionId { get { return __missionId; } set { __missionId = value; __missionId__set = true; } }
		//-------------------------------------
		// 結果接待
		//-------------------------------------
		private Simulation.SimJsonNormalMissionRewardGet __jsonResult;
		public Simulation.SimJsonNormalMissionRewardGet jsonResult { get { return __jsonResult; } }
		//-------------------------------------
		// 内部変数
		//-------------------------------------
		private SysCommandRequest request_;
		
		/// コンストラクタ
		public SimSeqHttpRequestNormalMissionRewardGet()
		{
		}
		
		/// フィールドの埋め込みを行います
		protected override void setupField_(SysHttpRequest httpRequest)
		{
			if (__missionId__set)
			{
				httpRequest.AddField("missionId", __missionId.ToString());
			}
		}
		
		// 送信先URL
		protected override string url { get { return "/socialsv/game/mission/NormalMissionRewardGet.do"; } }
		
		// Json文字列からオブジェクトに変換
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			
			SysJsonData __jsonDataWait = __jsonData.Find("client_wait");
			if(__jsonDataWait != null)
			{
				// This writes a static on SimSeqHttpRequestManager, so the value from this reply
				// replaces any value stored by an earlier request.
				SimSeqHttpRequestManager.client_wait = __jsonDataWait.intValue;
			}
			
			// The parsed tree is handed to the serializer after the client_wait lookup.
			__jsonResult = Simulation.SimJsonNormalMissionRewardGetSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		/// ダミーサーバ
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				// ダミーサーバ起動
				WaitSequence(setupDummyServer_(new SimSeqDummyServerNormalMissionRewardGet(this)));
				// After this increment, the next cmdDummyServer call goes to case 1 and collects
				// the dummy server's result.
				++phase;
				break;
			case 1:
				// 処理結果
				__jsonResult = lastRequest.result as SimJsonNormalMissionRewardGet;
				// The as cast gives null when the result is not a SimJsonNormalMissionRewardGet.
				// The getters below then return -1, -1 and an empty message.
				Done(__jsonResult);
				break;
			}
		}
		
		// 返信値　戻り値取得
		protected override int GetResCode()
		{
			// -1 means no result is stored, whereas the dummy server's default reply gives 0.
			if(__jsonResult == null)
			{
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
