/*
 * Draws a count badge and a mark over a SimUIButton and hides all three when isDisplay is off. The
 * number and mark setters store their value and refresh their objects at once. updateDisplay_ runs
 * from Start and whenever isDisplay changes; it re-runs both setters with their current values and
 * passes isDisplay on to the button.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIBadgeButton : MonoBehaviour
    {
        private int number_ = 0;
        private bool mark_ = false;

        [SerializeField]
        private SimUIButton _button = null;
        [SerializeField]
        private UILabel _labelNumber = null;
        [SerializeField]
        private GameObject _goNumber = null;
        [SerializeField]
        private GameObject _goMark = null;

        [SerializeField]
        private bool _isDisplay = true;
        [SerializeField]
        private int _maxNumber = 999;

        public SimUIButton button
        {
            get { return _button; }
        }

        public int number
        {
            get
            {
                return number_;
            }
            set
            {
                number_ = value;
                if (_goNumber != null)
                {
                    // The number object shows only for a positive count while displayed; zero or a
                    // negative count hides it, though the label text is still written.
                    _goNumber.SetActive(_isDisplay && number_ > 0);
                }

                if (_labelNumber != null)
                {
                    // Counts above _maxNumber are capped on screen only: with the default 999,
                    // setting 1200 shows 999 while number still returns 1200.
                    _labelNumber.text = (number_ > _maxNumber ? _maxNumber : number_).ToString();
                }
            }
        }

        public bool mark
        {
            get
            {
                return mark_;
            }
            set
            {
                mark_ = value;
                if (_goMark != null)
                {
                    _goMark.SetActive(_isDisplay && mark_);
                }
            }
        }

        public bool isDisplay
        {
            get
            {
                return _isDisplay;
            }
            set
            {
                if (_isDisplay != value)
                {
                    _isDisplay = value;
                    updateDisplay_();
                }
            }
        }

        // -------------------------------------------------

        private void Start()
        {
            updateDisplay_();
        }

        private void updateDisplay_()
        {
            button.isDisplay = isDisplay;
            number = number;
            mark = mark;
        }
    }
}
