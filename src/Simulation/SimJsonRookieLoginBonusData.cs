/*
 * Rookie login bonus data: day counters, a reward list and display ids. rewards starts as an empty
 * array rather than null.
 */
namespace Simulation {

public class SimJsonRookieLoginBonusData
{
    public int                          days;
    public int                          remain;
    public SimJsonLoginBonusRewardData[] rewards               = new SimJsonLoginBonusRewardData[0];
    public int                          banner;
    public int                          bg;
}

}
