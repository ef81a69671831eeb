/*
 * Holds inspector references to the equip screen's gear change, equip edit, model equip edit and
 * strengthen buttons, plus their button roots, and exposes them through getters. It has no logic
 * of its own; the arrays are returned as they are, so callers share and can change the same
 * elements.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIEquipGearEdit : MonoBehaviour
    {
        [SerializeField]
        private SimUIButton[] _buttonChange;

        [SerializeField]
        private SimUIButton[] _buttonEquipEdit;

        [SerializeField]
        private SimUIButton[] _modelButtonEquipEdit;

        [SerializeField]
        private GameObject[] _goButton;

        [SerializeField]
        private GameObject[] _goModelButton;

        [SerializeField]
        private SimUIButton _buttonStrongEdit;
        
        /// <summary>
        /// Returns the serialized array itself, so changes to its elements are seen by every holder
        /// of this component.
        /// </summary>
        public SimUIButton[] buttonChanges
        {
            get
            {
                return _buttonChange;
            }
        }

        public SimUIButton[] buttonEquipEdits
        {
            get
            {
                return _buttonEquipEdit;
            }
        }

        public SimUIButton[] modelButtonEquipEdit
        {
            get
            {
                return _modelButtonEquipEdit;
            }
        }

        public GameObject[] goButton
        {
            get
            {
                return _goButton;
            }
        }

        public GameObject[] goModelButton
        {
            get
            {
                return _goModelButton;
            }
        }

        public SimUIButton buttonStrongEdit
        {
            get
            {
                return _buttonStrongEdit;
            }
        }
    }
}
