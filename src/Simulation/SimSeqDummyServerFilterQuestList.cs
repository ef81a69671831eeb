/*
 * Answers a quest filter request in simulation with a new SimJsonFilterQuestList holding only its
 * default values, passed straight to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFilterQuestList : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFilterQuestList request_;
		public SimSeqDummyServerFilterQuestList(SimSeqHttpRequestFilterQuestList request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFilterQuestList json = new SimJsonFilterQuestList();
			Done(json);
		}
	}
}
