/*
 * Holds the settings for one battle as plain public fields with no behavior: quest name,
 * difficulty as a number and as text, three mode flags, a cp value and a battle data object.
 */
using UnityEngine;

namespace Simulation
{
    //========================================================================
    /// <summary>
    /// バトルパラメータ
    /// </summary>
    public class SimBattleParameter
    {
        public string				questName;
        public int					difficulty;
        public string				strDifficulty;
        public bool					isMulti;
        public bool					isCompe;
        public bool                 isRanking;
        public int					cp;
        /// <summary>
        /// Created with the instance, so battleData is never null on a fresh object.
        /// </summary>
        public SimJsonBattleParameterData battleData = new SimJsonBattleParameterData();
    }
}
