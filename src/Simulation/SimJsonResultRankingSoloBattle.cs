/*
 * Reply record for a ranking solo battle, with the same fields as the multi version; nested
 * results start non-null.
 */
namespace Simulation {

public class SimJsonResultRankingSoloBattle
{
    public int res;
    public string msg = string.Empty;
    public int stat;
    public SimJsonQuestResultData questResult = new SimJsonQuestResultData();
    public SimJsonRankingResultData rankingResult = new SimJsonRankingResultData();
}

}
