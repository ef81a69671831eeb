/*
 * Shows an integer as a row of sprites, drawn by SysUIUtil.SetNumberSprite with the name format,
 * zero fill, alignment and sign sprite settings. Each property setter stores a changed value and
 * redraws; an equal value does nothing. When an even-digit sprite set is configured, numbers whose
 * text has an even length use it and the other set is switched off, so one set is visible at a
 * time. Turning display off disables both sets.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUINumber : MonoBehaviour
    {
        [SerializeField]
        private UISprite[] _sprites = null;
        [SerializeField]
        private UISprite[] _spritesEven = null;
        [SerializeField]
        private int _number = 0;
        [SerializeField]
        private string _spriteNameFormat = null;
        [SerializeField]
        private bool _isZeroFill;
        [SerializeField]
        private bool _isAlignLeft;
        [SerializeField]
        private string _spriteNameMinus = null;
        [SerializeField]
        private string _spriteNamePlus = null;
        [SerializeField]
        private bool _isDisplay = true;

        public int number
        {
            get
            {
                return _number;
            }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    updateDisplay_();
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

        public bool isZeroFill
        {
            get
            {
                return _isZeroFill;
            }
            set
            {
                if (_isZeroFill != value)
                {
                    _isZeroFill = value;
                    updateDisplay_();
                }
            }
        }

        public bool isAlignLeft
        {
            get
            {
                return _isAlignLeft;
            }
            set
            {
                if (_isAlignLeft != value)
                {
                    _isAlignLeft = value;
                    updateDisplay_();
                }
            }
        }

        public string spriteNameMinus
        {
            get
            {
                return _spriteNameMinus;
            }
            set
            {
                if (_spriteNameMinus != value)
                {
                    _spriteNameMinus = value;
                    updateDisplay_();
                }
            }
        }

        public string spriteNamePlus
        {
            get
            {
                return _spriteNamePlus;
            }
            set
            {
                if (_spriteNamePlus != value)
                {
                    _spriteNamePlus = value;
                    updateDisplay_();
                }
            }
        }

        // -------------------------------------------------

        private void Start()
        {
            // Draws the serialized values once at start, because the setters redraw only on a
            // change.
            updateDisplay_();
        }

        private void OnDestroy()
        {
        }

        private void updateDisplay_()
        {
            if (!_isDisplay)
            {
                // Both arrays must be assigned, even if empty, because every redraw walks through
                // them.
                Array.ForEach(_sprites, (sprite => sprite.enabled = false));
                Array.ForEach(_spritesEven, (sprite => sprite.enabled = false));
                return;
            }

            UISprite[] targetSprites = _sprites;
            // The length counts the minus sign: 42 and -5 both have even length and use
            // _spritesEven, while 123 and -42 use _sprites; an empty _spritesEven always selects
            // _sprites.
            if (_spritesEven.Length > 0 && _number.ToString().Length % 2 == 0)
            {
                targetSprites = _spritesEven;
                Array.ForEach(_sprites, (sprite => sprite.enabled = false));
            }
            else
            {
                Array.ForEach(_spritesEven, (sprite => sprite.enabled = false));
            }

            SysUIUtil.SetNumberSprite(targetSprites, _number, _spriteNameFormat, _isZeroFill, _isAlignLeft, _spriteNameMinus, _spriteNamePlus);
        }
    }
}
