/*
 * Dummy server step: cmdEntry passes Done a fresh SimJsonGuildChatGet, so res and stat are 0 and
 * guildChatList is empty.
 */
namespace Simulation {
	public class SimSeqDummyServerGuildChatGet : DRAROTEC.SimSeqHttpDummyServerBase {
		SimSeqHttpRequestGuildChatGet	request_;

		public SimSeqDummyServerGuildChatGet(SimSeqHttpRequestGuildChatGet request) {
			this.request_ = request;
		}
		protected override void	cmdEntry() {
			SimJsonGuildChatGet result  = new SimJsonGuildChatGet();
			Done(result);
		}
	}
}
