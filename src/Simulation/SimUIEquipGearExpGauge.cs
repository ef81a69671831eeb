/*
 * Holds the widgets of an experience gauge: a current slider, a next-level slider, two experience
 * labels and a root transform. The sliders and labels have public setters, so callers can replace
 * them at runtime, while the root is read-only. The component only stores and returns these
 * references; filling them in is left to its callers.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIEquipGearExpGauge : MonoBehaviour
    {
        [SerializeField]
        private UISlider _expSlider;
        
        [SerializeField]
        private UISlider _expNextLevelSlider;
        
        [SerializeField]
        private UILabel _getExpLabel;

        [SerializeField]
        private UILabel _nextLevelExpLabel;
        
        [SerializeField]
        private Transform _root;

        public UISlider expSlider
        {
            get
            {
                return _expSlider;
            }
            // Replaces the serialized reference itself, so the inspector-assigned slider is no
            // longer returned.
            set
            {
                _expSlider = value;
            }
        }

        public UISlider expNextLevelSlider
        {
            get
            {
                return _expNextLevelSlider;
            }
            set
            {
                _expNextLevelSlider = value;
            }
        }

        public UILabel getExpLabel
        {
            get
            {
                return _getExpLabel;
            }
            set
            {
                _getExpLabel = value;
            }
        }
        
        public UILabel nextLevelExpLabel
        {
            get
            {
                return _nextLevelExpLabel;
            }
            set
            {
                _nextLevelExpLabel = value;
            }
        }

        public Transform root
        {
            get
            {
                return _root;
            }
        }
    }
}
