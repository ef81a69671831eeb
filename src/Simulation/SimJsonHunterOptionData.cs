/*
 * Holds hunter option values as plain public fields; warning 1591, missing XML doc comments, is
 * switched off around it.
 */
#pragma warning disable 1591
using System.Xml.Serialization;

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimJsonHunterOptionData
    {
        
        public int weaponId;
        public int weaponType;
        public int defenceType;
        public string animPrefix = string.Empty;
        public string baseModel = string.Empty;
        public string defaultWeapon = string.Empty;
        public int revise;
        /// <summary>
        /// Starts at 100; the option reader passes "100" for this key as well.
        /// </summary>
        public int gbAddRate = 100;
        public string[] effectNodes = new string[0];
    
}

}
#pragma warning restore 1591
