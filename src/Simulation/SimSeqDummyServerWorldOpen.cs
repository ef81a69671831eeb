/*
 * Stands in for the world-open server reply by completing with a new, default SimJsonWorldOpen;
 * the stored request is not read.
 */
using DRAROTEC;

namespace Simulation
{
	//ワールドOpenのダミー
	public class SimSeqDummyServerWorldOpen : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestWorldOpen	request_;

		public SimSeqDummyServerWorldOpen(SimSeqHttpRequestWorldOpen	request)
		{
			request_ = request;
		}
	
		/// 開始.
		protected override void	cmdEntry()
		{
			SimJsonWorldOpen json = new SimJsonWorldOpen();
			Done(json);
		}
	}
}
