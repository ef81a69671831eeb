/*
 * Reply carrying a scenario string alongside the usual res, msg and stat.
 */
namespace Simulation {

public class SimJsonScenario
{
    public int    res;     
    public string msg       = string.Empty;
    public int    stat; 
    public string scenario  = string.Empty;
}

}
