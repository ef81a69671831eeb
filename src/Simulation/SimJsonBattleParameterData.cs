/*
 * Plain data record for one battle setup, holding the quest id, players, monster sets, background
 * and music names, and continue and time-bonus entries. Every array and string starts empty rather
 * than null.
 */
namespace Simulation
{
    public class SimJsonBattleParameterData
    {
        public int questId;
        public SimJsonBattlePlayerData[] battlePlayer = new SimJsonBattlePlayerData [0];
        public SimJsonBattleMonsterSet[] battleMonsterSet = new SimJsonBattleMonsterSet [0];
        public string bgTexture = string.Empty;
        public string bgmNormal = string.Empty;
        public string bgmBoss = string.Empty;
        public SimJsonContinueAdjustData[] continueAdjust = new SimJsonContinueAdjustData [0];
        public SimJsonTimeBonusData[] timeBonus = new SimJsonTimeBonusData [0];
    }
}
