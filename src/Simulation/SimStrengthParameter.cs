/*
 * Holds a gear strengthening request: the gear to strengthen, the material gears, the gold cost
 * and the experience gained.
 */
using UnityEngine;

namespace Simulation
{
	//========================================================================
	/// <summary>
	/// ギア強化用パラメータ
	/// </summary>
	public class SimStrengthParameter
	{
		public SimJsonGearData[]	materialGear;
		public SimJsonGearData		strengthGear;
		public int					needGold;
		public int					getExp;
	}
}
