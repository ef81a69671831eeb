/*
 * Stands in for the server during simulation. cmdEntry passes a default SimJsonOptionFaceSet to
 * Done, with res and stat at 0 and an empty msg.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// ダミーサーバ
	public class SimSeqDummyServerOptionFaceSet : SimSeqHttpDummyServerBase
	{
		// 送信内容
		private SimSeqHttpRequestOptionFaceSet request_;
		
		/// コンストラクタ
		public SimSeqDummyServerOptionFaceSet(SimSeqHttpRequestOptionFaceSet request)
		{
			request_ = request;
		}
		
		/// 入り口
		protected override void cmdEntry()
		{
			// 成功のレスポンスを返す
			Simulation.SimJsonOptionFaceSet __jsonResult = new Simulation.SimJsonOptionFaceSet();
			
			Done(__jsonResult);
		}
	}
}
