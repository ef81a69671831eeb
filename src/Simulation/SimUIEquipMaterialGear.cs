/*
 * Holds inspector references for the material gear slots (their buttons and icon roots) and the
 * gold cost label. It exposes them through getters; the cost label can also be replaced through
 * its setter.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIEquipMaterialGear : MonoBehaviour
    {
        [SerializeField]
        private SimUIButton[] _materialGearButton;
        [SerializeField]
        private Transform[] _gearIconRoot;
        [SerializeField]
        private UILabel _needGoldLabel;

        public SimUIButton[] materialGearButton
        {
            get
            {
                return _materialGearButton;
            }
        }

        public Transform[] gearIconRoot
        {
            get
            {
                return _gearIconRoot;
            }
        }

        public UILabel needGoldLabel
        {
            get
            {
                return _needGoldLabel;
            }
            set
            {
                _needGoldLabel = value;
            }
        }
    }
}
