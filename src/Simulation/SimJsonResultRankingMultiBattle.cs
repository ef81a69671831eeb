/*
 * Reply record for a ranking multi battle; the two nested results start as fresh non-null objects.
 */
namespace Simulation {

public class SimJsonResultRankingMultiBattle
{
    public int res;
    public string msg = string.Empty;
    public int stat;
    public SimJsonQuestResultData questResult = new SimJsonQuestResultData();
    public SimJsonRankingResultData rankingResult = new SimJsonRankingResultData();
}

}
