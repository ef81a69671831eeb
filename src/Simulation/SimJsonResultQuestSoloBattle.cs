/*
 * Reply record for a solo quest battle result; msg and questResult start non-null, so their
 * defaults survive absent keys.
 */
namespace Simulation {

public class SimJsonResultQuestSoloBattle
{
    public int res;
    public string msg = string.Empty;
    public int stat;
    public SimJsonQuestResultData questResult = new SimJsonQuestResultData();
    public int nextTutorialId;
}

}
