/*
 * Carries one reward: item id, count, isFirst flag and itemParameter.
 */
namespace Simulation {

public class SimJsonRewardData
{
    public int     itemId;
    public int     num;
    public bool    isFirst;
    public int     itemParameter;
}

}
