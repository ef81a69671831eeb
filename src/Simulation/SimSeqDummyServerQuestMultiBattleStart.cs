/*
 * Answers a multi battle start request locally. cmdEntry completes immediately with a default
 * SimJsonQuestMultiBattleStart: res 0, an empty msHost and msPort 0.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestMultiBattleStart
public class SimSeqDummyServerQuestMultiBattleStart : SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestQuestMultiBattleStart request_;
	
	public SimSeqDummyServerQuestMultiBattleStart( SimSeqHttpRequestQuestMultiBattleStart request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonQuestMultiBattleStart result = new SimJsonQuestMultiBattleStart ();
		
		Done ( result );
	}
}
#endregion // QuestMultiBattleStart
//////////////////////////////////////////////////////
}
