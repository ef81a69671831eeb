/*
 * Stands in for the server during simulation. cmdEntry builds a default
 * SimJsonNormalMissionRewardGet, with res, stat and nextTutorialId at 0 and the strings empty, and
 * passes it to Done.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// ダミーサーバ
	public class SimSeqDummyServerNormalMissionRewardGet : SimSeqHttpDummyServerBase
	{
		// 送信内容
		private SimSeqHttpRequestNormalMissionRewardGet request_;
		
		/// コンストラクタ
		public SimSeqDummyServerNormalMissionRewardGet(SimSeqHttpRequestNormalMissionRewardGet request)
		{
			request_ = request;
		}
		
		/// 入り口
		protected override void cmdEntry()
		{
			// 成功のレスポンスを返す
			Simulation.SimJsonNormalMissionRewardGet __jsonResult = new Simulation.SimJsonNormalMissionRewardGet();
			
			Done(__jsonResult);
		}
	}
}
