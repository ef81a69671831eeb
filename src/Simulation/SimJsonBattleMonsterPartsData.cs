/*
 * Plain data record of a part type and four integer defence values.
 */
namespace Simulation
{
    public class SimJsonBattleMonsterPartsData
    {
        public int partsType;
        public int defenceTrust;
        public int defenceCut;
        public int defenceBlow;
        public int defenceArrow;
    }
}
