/*
 * Answers a multi battle parameter request locally. cmdEntry completes at once with a default
 * SimJsonQuestMultiBattleParameter, whose battleParameter is a fresh instance and whose res, stat
 * and cp are 0.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestMultiBattleParameter
public class SimSeqDummyServerQuestMultiBattleParameter : SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestQuestMultiBattleParameter request_;
	
	public SimSeqDummyServerQuestMultiBattleParameter( SimSeqHttpRequestQuestMultiBattleParameter request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonQuestMultiBattleParameter result = new SimJsonQuestMultiBattleParameter ();
		
		Done ( result );
	}
}
#endregion // QuestMultiBattleParameter
//////////////////////////////////////////////////////
}
