/*
 * Dummy server step: cmdEntry passes Done a fresh SimJsonGuildCancel, giving res 0, stat 0 and an
 * empty msg.
 */
namespace Simulation {
	public class SimSeqDummyServerGuildCancel : DRAROTEC.SimSeqHttpDummyServerBase {
		SimSeqHttpRequestGuildCancel	request_;

		public SimSeqDummyServerGuildCancel(SimSeqHttpRequestGuildCancel request) {
			this.request_ = request;
		}
		protected override void	cmdEntry() {
			SimJsonGuildCancel result  = new SimJsonGuildCancel();
			Done(result);
		}
	}
}
