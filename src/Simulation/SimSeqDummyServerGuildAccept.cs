/*
 * Answers the guild accept request locally: cmdEntry passes a new SimJsonGuildAccept to Done, with
 * res and stat at 0 and msg empty.
 */
namespace Simulation {


using DRAROTEC;

public class SimSeqDummyServerGuildAccept : DRAROTEC.SimSeqHttpDummyServerBase {
	private SimSeqHttpRequestGuildAccept request_;

	public SimSeqDummyServerGuildAccept(SimSeqHttpRequestGuildAccept request) {
		request_ = request;
	}

	protected override void cmdEntry() {
		var __json = new SimJsonGuildAccept();
		Done(__json);
	}
}


} // Simulation
