/*
 * Dummy server step: cmdEntry passes Done a fresh SimJsonGuildBuyBuilding, so every number is 0
 * and both strings are empty.
 */
namespace Simulation {
	public class SimSeqDummyServerGuildBuyBuilding : DRAROTEC.SimSeqHttpDummyServerBase {
		SimSeqHttpRequestGuildBuyBuilding	request_;

		public SimSeqDummyServerGuildBuyBuilding(SimSeqHttpRequestGuildBuyBuilding request) {
			this.request_ = request;
		}
		protected override void	cmdEntry() {
			SimJsonGuildBuyBuilding result  = new SimJsonGuildBuyBuilding();
			Done(result);
		}
	}
}
