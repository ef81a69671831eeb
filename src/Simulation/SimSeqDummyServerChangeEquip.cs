/*
 * Answers a ChangeEquip request locally: cmdEntry finishes at once with a fresh
 * SimJsonChangeEquip, so every field keeps its initial value.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqDummyServerChangeEquip : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestChangeEquip request_;

		public SimSeqDummyServerChangeEquip( SimSeqHttpRequestChangeEquip request )
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonChangeEquip response = new SimJsonChangeEquip();
			Done( response );
		}
	}
}
