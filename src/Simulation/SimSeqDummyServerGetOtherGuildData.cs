/*
 * Answers the other-guild request locally: cmdEntry passes a newly built SimJsonGetOtherGuildData
 * to Done, with res and stat at 0 and msg empty.
 */
namespace Simulation {


using DRAROTEC;

public class SimSeqDummyServerGetOtherGuildData : DRAROTEC.SimSeqHttpDummyServerBase {
	private SimSeqHttpRequestGetOtherGuildData request_;

	public SimSeqDummyServerGetOtherGuildData(SimSeqHttpRequestGetOtherGuildData request) {
		request_ = request;
	}

	protected override void cmdEntry() {
		var __json = new SimJsonGetOtherGuildData();
		Done(__json);
	}
}


} // Simulation
