/*
 * Answers the guild-member request locally: cmdEntry passes a newly built
 * SimJsonGetGuildMemberData to Done, with res and stat at 0 and msg empty.
 */
namespace Simulation {


using DRAROTEC;

public class SimSeqDummyServerGetGuildMemberData : DRAROTEC.SimSeqHttpDummyServerBase {
	private SimSeqHttpRequestGetGuildMemberData request_;

	public SimSeqDummyServerGetGuildMemberData(SimSeqHttpRequestGetGuildMemberData request) {
		request_ = request;
	}

	protected override void cmdEntry() {
		var __json = new SimJsonGetGuildMemberData();
		Done(__json);
	}
}


} // Simulation
