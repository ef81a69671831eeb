/*
 * Groups the outcome of a gear delivery as plain fields: delivered gear, orb id, level and count,
 * gold and medal gains, and two flags.
 */
using UnityEngine;

namespace Simulation
{
	//========================================================================
    /// <summary>
    /// ギア配送用パラメータ
    /// </summary>
	public class SimDeliveryParameter
    {
        /// <summary>
        /// Not initialized here, so it is null until assigned.
        /// </summary>
        public SimJsonGearData[]	deliveryGear;
        public int                  deliveryOrbId;
        public int                  deliveryOrbLevel;
        public int                  deliveryOrbNum;
        public int					gainGold;
        public int					gainMedal;
        public bool                 isDelivery;
        public bool                 isDialog;
	}
}
