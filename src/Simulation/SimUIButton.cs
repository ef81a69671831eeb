/*
 * Turns NGUI press, click and long-tap events from a UIEventListener into numbered C# events, and
 * plays a decision or error sound. isEnable decides whether the normal or the Disable variant is
 * raised. Start subscribes the three private handlers and OnDestroy removes them. The display,
 * enable, dim and collider flags all feed updateDisplay_, which shows or hides the normal, pressed
 * and dark objects and the collider; each setter calls it only when its value actually changes. A
 * release that ends a scroll-view drag raises nothing, and neither does a click or long tap during
 * one.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIButton : MonoBehaviour
    {
        public UIScrollView scrollView;

        /// <summary>
        /// Shared by every button and read on each enabled press-down; see the press path for its
        /// effect.
        /// </summary>
        public static bool IgnorePressIfNoEvent = false;

        /// <summary>
        /// Each event passes _buttonNo, so one handler can serve several buttons; the Disable
        /// variants are raised instead while isEnable is false, together with the error sound.
        /// </summary>
        public event Action<int> onClick;
        public event Action<int> onPressOn;
        public event Action<int> onPressOff;
        public event Action<int> onLongTap;
        public event Action<int> onClickDisable;
        public event Action<int> onPressOnDisable;
        public event Action<int> onPressOffDisable;
        public event Action<int> onLongTapDisable;

        [SerializeField]
        private int _buttonNo = 0;
        [SerializeField]
        private GameObject _button = null;
        /// <summary>
        /// Pressed-state image: shown on press-down of an enabled, displayed button, and hidden on
        /// release, on enable and disable, and by updateDisplay_ while hidden, disabled or
        /// dragging.
        /// </summary>
        [SerializeField]
        private GameObject _buttonPress = null;
        /// <summary>
        /// Dark overlay, shown while displayed and either disabled or dimmed.
        /// </summary>
        [SerializeField]
        private GameObject _buttonDark = null;
        [SerializeField]
        private Animation _animation = null;
        [SerializeField]
        private UIEventListener _eventListener = null;

        [SerializeField]
        private bool _isDisplay = true;
        [SerializeField]
        private bool _isEnable = true;
        /// <summary>
        /// Sound names played through SysAudioPlayer; a null or empty name turns that sound off.
        /// </summary>
        [SerializeField]
        private string _seName = "se_decision";
        [SerializeField]
        private string _seError = "se_error";

        private bool cancelTap_ = false;

        private bool isDim_ = false;
        private bool disableCollider_ = false;
        private BoxCollider cachedCollider_ = null;

        public Transform buttonRoot
        {
            get { return _button.transform; }
        }
        public int buttonNo
        {
            get
            {
                return _buttonNo;
            }
            set
            {
                _buttonNo = value;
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

        public bool isEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                if (_isEnable != value)
                {
                    _isEnable = value;
                    updateDisplay_();
                }
            }
        }

        public bool isDim
        {
            get
            {
                return isDim_;
            }
            set
            {
                if (isDim_ != value)
                {
                    isDim_ = value;
                    updateDisplay_();
                }
            }
        }

        public bool disableCollider
        {
            get
            {
                return disableCollider_;
            }
            set
            {
                if (disableCollider_ != value)
                {
                    disableCollider_ = value;
                    updateDisplay_();
                }
            }
        }

        public Animation buttonAnimation
        {
            get
            {
                return _animation;
            }
        }

        /// <summary>
        /// Finds the nearest UIScrollView among the parents on first use and keeps it; with none,
        /// the button never counts as dragging and the search repeats on each read.
        /// </summary>
        public bool isDragging
        {
            get
            {
                if (scrollView == null)
                {
                    scrollView = NGUITools.FindInParents<UIScrollView>(transform);
                }

                return scrollView != null ? scrollView.isDragging : false;
            }
        }

        public UIEventListener eventListener
        {
            get { return _eventListener; }
        }


        // -------------------------------------------------

        private void Start()
        {
            if (_eventListener != null)
            {
                // Paired with the removals in OnDestroy using the same method groups, so the
                // listener stops calling this button once it is destroyed.
                _eventListener.onPress += onPress_;
                _eventListener.onClick += onClick_;
                _eventListener.onLongTap += onLongTap_;
            }

            updateDisplay_();
        }

        private void OnDestroy()
        {
            if (_eventListener != null)
            {
                _eventListener.onPress -= onPress_;
                _eventListener.onClick -= onClick_;
                _eventListener.onLongTap -= onLongTap_;
            }
        }

        /// <summary>
        /// Clears the pressed image on activation and deactivation, so a press cut off by hiding
        /// the object does not leave it showing.
        /// </summary>
        private void OnEnable()
        {
            if (_buttonPress != null)
            {
                _buttonPress.SetActive(false);
            }
        }

        private void OnDisable()
        {
            if (_buttonPress != null)
            {
                _buttonPress.SetActive(false);
            }
        }

        // -------------------------------------------------

        private void OnValidate()
        {
            // Runs when serialized values change or load, so the inspector flags take effect right
            // away.
            updateDisplay_();
        }

        private void updateDisplay_()
        {
            if (_button != null)
            {
                _button.SetActive(_isDisplay);
            }

            if (_buttonPress != null)
            {
                // This step only hides the pressed image; onPress_ is the one place that shows it.
                if (!_isDisplay || !isEnable || isDragging)
                {
                    _buttonPress.SetActive(false);
                }
            }

            if (_buttonDark != null)
            {
                _buttonDark.SetActive(_isDisplay && (!_isEnable || isDim_));
            }

            if (cachedCollider != null)
            {
                // The collider on the event listener's object is off whenever the button is
                // hidden, even if disableCollider is false.
                cachedCollider.enabled = _isDisplay && !disableCollider_;
            }
        }

        private void onPress_(GameObject go, bool isPressed)
        {
            if (isDisplay)
            {
                // Press-down: an enabled button shows the pressed image and raises onPressOn; a
                // disabled one plays the error sound only when onPressOnDisable has subscribers.
                if (isPressed)
                {
                    if (isEnable)
                    {
                        if (_buttonPress != null)
                        {
                            _buttonPress.SetActive(true);
                        }

                        if (onPressOn != null)
                        {
                            onPressOn(_buttonNo);
                        }

                        // With IgnorePressIfNoEvent true and no onPressOn subscriber, the press is
                        // silent and does not animate; with it false, the sound and animation play
                        // on every enabled press.
                        if (!IgnorePressIfNoEvent || onPressOn != null)
                        {
                            playSE_();
                            if (_animation != null)
                            {
                                _animation.Play();
                            }
                        }
                    }
                    else
                    {
                        if (onPressOnDisable != null)
                        {
                            playErrorSE_();
                            onPressOnDisable(_buttonNo);
                        }
                    }
                }
                else
                {
                    // Release: the pressed image is always cleared, but the callbacks and sounds
                    // are skipped when the release ends a scroll drag.
                    if (_buttonPress != null)
                    {
                        _buttonPress.SetActive(false);
                    }

                    if (!isDragging)
                    {
                        if (isEnable)
                        {
                            if (onPressOff != null)
                            {
                                onPressOff(_buttonNo);
                            }

                            // The release sound plays only when onPressOff has a subscriber,
                            // checked after the handlers have run.
                            if (onPressOff != null)
                            {
                                playSE_();
                            }
                        }
                        else
                        {
                            if (onPressOffDisable != null)
                            {
                                playErrorSE_();
                                onPressOffDisable(_buttonNo);
                            }
                        }
                    }
                }
            }
        }

        private void onClick_(GameObject go)
        {
            if (isDisplay && !isDragging)
            {
                // The click sound and animation depend on onClick having a subscriber, so a button
                // without a click handler is silent on click; the press sound is separate and may
                // already have played.
                if (isEnable)
                {
                    if (onClick != null)
                    {
                        onClick(_buttonNo);

                        playSE_();
                        if (_animation != null)
                        {
                            _animation.Play();
                        }
                    }
                }
                else
                {
                    if (onClickDisable != null)
                    {
                        playErrorSE_();
                        onClickDisable(_buttonNo);
                    }
                }
            }
        }

        private void onLongTap_(GameObject go)
        {
            if (isDisplay && !isDragging)
            {
                // Long taps follow the same rules as clicks, using onLongTap and onLongTapDisable.
                if (isEnable)
                {
                    if (onLongTap != null)
                    {
                        onLongTap(_buttonNo);

                        playSE_();
                        if (_animation != null)
                        {
                            _animation.Play();
                        }
                    }
                }
                else
                {
                    if (onLongTapDisable != null)
                    {
                        playErrorSE_();
                        onLongTapDisable(_buttonNo);
                    }
                }
            }
        }

        private void playSE_()
        {
            if (!_seName.IsNullOrEmpty())
            {
                SysAudioPlayer.PlaySE(_seName);
            }
        }

        private void playErrorSE_()
        {
            if (!_seError.IsNullOrEmpty())
            {
                SysAudioPlayer.PlaySE(_seError);
            }
        }

        private BoxCollider cachedCollider
        {
            // Fetched lazily from the event listener's GameObject and cached. While none is found
            // the lookup repeats, and with no listener it stays null, so updateDisplay_ skips the
            // collider.
            get { return (cachedCollider_ == null && _eventListener != null) ? cachedCollider_ = _eventListener.GetComponent<BoxCollider>() : cachedCollider_; }
        }
    }
}
