/*
 * Plain data holder for a type and a point value, both starting at 0.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimJsonRankingAddendPoint {
    public int type = 0;
    public int point = 0;
    
    public SimJsonRankingAddendPoint(){
    }
}
}
