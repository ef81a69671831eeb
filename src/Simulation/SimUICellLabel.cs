/*
 * A cell whose width and height follow its UILabel: setting text and Start both copy the label's
 * size into the cell, so a list that sizes from the cell matches the text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUICellLabel : SimUICell
    {
        [SerializeField]
        private UILabel _label = null;

        // -------------------------------------------------

        public string text
        {
            get { return _label.text; }
            set
            {
                _label.text = value;

                updateSize_();
            }
        }
        
        // -------------------------------------------------

        private void Start()
        {
            updateSize_();
        }

        private void updateSize_()
        {
            width = _label.width;
            height = _label.height;
        }
    }
}
