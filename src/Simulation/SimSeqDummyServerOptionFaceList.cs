/*
 * Stands in for the server during simulation. cmdEntry passes a default SimJsonOptionFaceList to
 * Done, with res and stat at 0, an empty msg and no faces.
 */
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// ダミーサーバ
	public class SimSeqDummyServerOptionFaceList : SimSeqHttpDummyServerBase
	{
		// 送信内容
		private SimSeqHttpRequestOptionFaceList request_;
		
		/// コンストラクタ
		public SimSeqDummyServerOptionFaceList(SimSeqHttpRequestOptionFaceList request)
		{
			request_ = request;
		}
		
		/// 入り口
		protected override void cmdEntry()
		{
			// 成功のレスポンスを返す
			Simulation.SimJsonOptionFaceList __jsonResult = new Simulation.SimJsonOptionFaceList();
			
			Done(__jsonResult);
		}
	}
}
