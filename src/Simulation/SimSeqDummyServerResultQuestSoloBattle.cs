/*
 * Supplies a fixed reply for the solo quest battle result request. cmdEntry builds a preset
 * SimJsonResultQuestSoloBattle and passes it to Done. The request handed to the constructor is
 * kept in request_, and cmdEntry does not read it.
 */
namespace Simulation {

// SimSeqDummyServerResultQuestSoloBattle

public class SimSeqDummyServerResultQuestSoloBattle : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestResultQuestSoloBattle request_;

	public SimSeqDummyServerResultQuestSoloBattle(SimSeqHttpRequestResultQuestSoloBattle request)
	{
        this.request_ = request;
	}
    
    protected override void cmdEntry()
    {
        // res, msg and stat are left at 0, empty and 0. Each reward's isFirst and itemParameter
        // stay false and 0.
        var template = new SimJsonResultQuestSoloBattle()
		{
            questResult = new SimJsonQuestResultData()
            {
                questId = 201,
                gold = 300,
                exp = 900,
                beforeLevel = 1,
                beforeExpNext = 800,
                afterLevel = 2,
                afterExp = 900,
                afterExpNext = 600,
                staminaMaxUp = 1,
                costMaxUp = 1,
                friendMaxUp = 2,
                bossReward = new SimJsonRewardData()
                {
                    itemId = 1010690400,
                    num = 1,
                },
                dropItems = new SimJsonRewardData[]
                {
                    new SimJsonRewardData()
                    {
                        // The same item id appears here and in bossReward. All values are fixed
                        // literals, not taken from the request.
                        itemId = 1010690400,
                        num = 1,
                    },
                    new SimJsonRewardData()
                    {
                        itemId = 1020690400,
                        num = 1,
                    },
                },
            },
        };

        this.Done(template);
    }
	
}

}
