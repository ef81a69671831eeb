/*
 * Plain data record for one battle participant. Its strings start empty, and degreeData and hunter
 * are created up front, so a new instance holds no nulls.
 */
namespace Simulation
{
    public class SimJsonBattlePlayerData
    {
        public int userSpid;
        public bool isNpc;
        public int userId;
        public bool isNpcGearBurst;
        public string name = string.Empty;
        public SimJsonDegreeData degreeData = new SimJsonDegreeData();
        public string degree = string.Empty;
        public string battleComment = string.Empty;
        public SimJsonHunterData hunter = new SimJsonHunterData();
    }
}
