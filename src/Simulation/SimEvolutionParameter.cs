/*
 * Describes a gear evolution as the original gear, the resulting gear and an array of per-slot
 * material entries. Each entry holds a fixed ten-element array of material gears and a count of
 * how many are selected.
 */
using UnityEngine;

namespace Simulation
{
    //========================================================================
    /// <summary>
    /// ギア進化用パラメータ
    /// </summary>
	public class SimEvolutionParameter
    {
        /// <summary>
        /// Left null by default, so the caller allocates the slot array.
        /// </summary>
        public SimEvolutionMaterial[]  evolutionMaterial;
        public SimJsonGearData         originalGear;
        public SimJsonGearData         evolutionGear;
	}

    //========================================================================
    /// <summary>
    /// ギア進化用パラメータ→スロット毎の情報
    /// </summary>
	public class SimEvolutionMaterial
    {
        public SimJsonGearData[]  materialGear;
        public int                selectCount;

        public SimEvolutionMaterial() {
            // Always ten slots whose elements start null, with selectCount starting at zero.
            materialGear = new SimJsonGearData[10];
            selectCount  = 0;
        }
	}
}
