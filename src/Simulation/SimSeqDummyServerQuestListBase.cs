/*
 * Answers a quest list base request locally. cmdEntry completes immediately with a default
 * SimJsonQuestListBase: res 0, empty strings and an empty worldBase array.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestListBase
public class SimSeqDummyServerQuestListBase : SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestQuestListBase request_;
	
	public SimSeqDummyServerQuestListBase( SimSeqHttpRequestQuestListBase request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonQuestListBase result = new SimJsonQuestListBase ();
		
		Done ( result );
	}
}
#endregion // QuestListBase
//////////////////////////////////////////////////////
}
