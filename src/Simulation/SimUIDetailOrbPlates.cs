/*
 * Lays out a gear's orb plates: the first orbSlot plates show an equipped orb or an empty slot,
 * and every remaining plate is marked invalid.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIDetailOrbPlates : MonoBehaviour
    {
        [SerializeField]
        private SimUIDetailOrbPlate[] _orbPlates;

        public SimUIDetailOrbPlate[] orbPlates
        {
            get{ return _orbPlates; }
        }

        public void Setup(SimJsonGearData gearData)
        {
            SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData);
            // For example, with orbSlot 2, an orb array of one entry with a nonzero id, and four
            // plates: plate 0 shows the orb, plate 1 is empty using orbSlotRarity[1], and plates 2
            // and 3 are invalid.
            for (int i = 0; i < baseData.orbSlot; i++)
            {
                // An id of 0, or a slot past the end of the orb array, counts as empty.
                if (i < gearData.orb.Length &&
                    gearData.orb[i].id != 0)
                {
                    orbPlates[i].Setup(gearData.orb[i]);
                }
                else
                {
                    orbPlates[i].SetupEmptySlot(baseData.orbSlotRarity[i]);
                }
            }
            for (int i = baseData.orbSlot; i < _orbPlates.Length; i++)
            {
                orbPlates[i].SetupInvalidSlot();
            }
        }
    }
}
