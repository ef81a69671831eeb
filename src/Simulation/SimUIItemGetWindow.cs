/*
 * Wraps an item-get window's serialized buttons, labels, ribbon objects and animation, and manages
 * one pooled common icon under _iconRoot. SetupIcon, OrbSetup and SetGearIcon each take that icon
 * from the pool at depth 20 on first use and reuse it afterwards. releaseData_ hands it back to
 * the pool and clears the reference, so the next setup call takes a fresh one.
 */
using UnityEngine;
using DRAROTEC;

using Simulation;

namespace Simulation {
    public class SimUIItemGetWindow : MonoBehaviour {

        /// <summary>
        /// Null until one of the setup methods runs, and null again after releaseData_.
        /// </summary>
        private SimUICommonIcon commonIcon_ = null;

        [SerializeField]
        private SimUIButton _okButtonSingle;

        [SerializeField]
        private SimUIButton _okButton;

        [SerializeField]
        private SimUIButton _exchangeButton;

        [SerializeField]
        private UILabel _getLabel;

        public UILabel GetLabel {
            get { return _getLabel; }
            set { _getLabel = value; }
        }

        public SimUIButton OkButtonSingle {
            get { return _okButtonSingle; }
            set { _okButtonSingle = value; }
        }

        public SimUIButton OkButton {
            get { return _okButton; }
            set { _okButton = value; }
        }

        public SimUIButton ExchangeButton {
            get { return _exchangeButton; }
            set { _exchangeButton = value; }
        }

        [SerializeField]
        private GameObject _buttonObj01;

        public GameObject buttonObj01 {
            get { return _buttonObj01; }
            set { _buttonObj01 = value; }
        }

        [SerializeField]
        private GameObject _buttonObj02;

        public GameObject buttonObj02 {
            get { return _buttonObj02; }
            set { _buttonObj02 = value; }
        }
        
        [SerializeField]
        private Transform _iconRoot;

        [SerializeField]
        private GameObject _get;
        public GameObject getRibbon {
            get{ return _get; }
        }

        [SerializeField]
        private GameObject _newFace;

        public GameObject newFace
        {
            get
            {
                return _newFace;
            }
        }

        [SerializeField]
        private Animation _anime;
        public Animation anime {
            get { return _anime; }
        }

        /// <summary>
        /// Level defaults to 1; a repeat call reuses the same icon and only runs its Setup again.
        /// </summary>
        public void SetupIcon( int itemId, int level = 1 ) {
            if ( commonIcon_ == null ) {
                commonIcon_ = SimObjectPool.CreateCommonIcon( _iconRoot );
                commonIcon_.depth = 20;
            }

            commonIcon_.Setup( itemId, level );
        }

        public void OrbSetup( int orbId ) {
                        if ( commonIcon_ == null ) {
                commonIcon_ = SimObjectPool.CreateCommonIcon( _iconRoot );
                commonIcon_.depth = 20;
            }

            // The orb variant goes through CreateOrbIcon on the shared icon and always uses level
            // 1.
            commonIcon_.CreateOrbIcon().Setup( orbId, 1 );
        }

        public void SetGearIcon( SimJsonGearData gearData ) {
                        if ( commonIcon_ == null ) {
                commonIcon_ = SimObjectPool.CreateCommonIcon( _iconRoot );
                commonIcon_.depth = 20;
            }

            // Gear icons are set up from the full gear data rather than from an id.
            commonIcon_.CreateGearIcon().Setup( gearData );
        }
        
        public void releaseData_()
        {
            if (commonIcon_ != null)
            {
                // Returned to the pool rather than destroyed; because the reference is cleared, a
                // second call does nothing.
                SimObjectPool.ReleaseCommonIcon(commonIcon_);
                commonIcon_ = null;
            }
        }
    }
}
