/*
 * Answers the guild-effect request locally: cmdEntry passes a freshly built
 * SimJsonGetGuildEffectData to Done, so res and stat are 0 and msg is empty.
 */
namespace Simulation {


using DRAROTEC;

public class SimSeqDummyServerGetGuildEffectData : DRAROTEC.SimSeqHttpDummyServerBase {
	private SimSeqHttpRequestGetGuildEffectData request_;

	public SimSeqDummyServerGetGuildEffectData(SimSeqHttpRequestGetGuildEffectData request) {
		request_ = request;
	}

	protected override void cmdEntry() {
		var __json = new SimJsonGetGuildEffectData();
		Done(__json);
	}
}


} // Simulation
