/*
 * Answers a quest list request locally. cmdEntry builds a SimJsonQuestList with only default
 * values (res 0, empty arrays) and completes at once through Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestList
public class SimSeqDummyServerQuestList : SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestQuestList request_;
	
	public SimSeqDummyServerQuestList( SimSeqHttpRequestQuestList request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonQuestList result = new SimJsonQuestList ();
		
		Done ( result );
	}
}
#endregion // QuestList
//////////////////////////////////////////////////////
}
