namespace Simulation {
	public class SimSeqDummyServerGearAwake : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGearAwake request_;
		public SimSeqDummyServerGearAwake(SimSeqHttpRequestGearAwake request) {
			request_ = request;
		}
		protected override void cmdEntry() {
			// A new result has res 0, stat 0 and an empty msg, whatever target was sent.
			SimJsonGearAwake __result = new SimJsonGearAwake();
			Done(__result);
		}
	}
}
