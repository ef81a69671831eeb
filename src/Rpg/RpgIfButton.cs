/*
 * Implements a battle UI button that turns listener press, click and long-tap callbacks into typed
 * events carrying the button's type and number. Several flags (display, enable, force disable, off
 * overlay, secretary disable, progress) are changed through setters that call updateDisplay_ only
 * on a real change. updateDisplay_ derives a darkened cooldown look from those flags and the
 * progress value, then drives the widgets, the progress bar, the particle thumb and finally the
 * subclass hook. Click handling works with onLongTap_ through isLongTapOccured_, so a release that
 * ends a long tap does not also count as a click.
 */
using UnityEngine;
using System;

namespace Rpg
{
	public class RpgIfButton : MonoBehaviour
	{
		/// <summary>
		/// Set when a long-tap event was forwarded, so the following click is swallowed; cleared on
		/// the next press or click.
		/// </summary>
		private bool isLongTapOccured_;
		private bool showOffButton_;
		private bool forceDisable_;
		
		/// <summary>
		/// Blocks press, click and the normal long tap but is not read by updateDisplay_, so it
		/// does not change how the button looks.
		/// </summary>
		private bool secretaryDisable_;

		[SerializeField]
		private RpgIfButtonType _buttonType;
		[SerializeField]
		private int _buttonNo;

		[SerializeField]
		private UIWidget _button;
		[SerializeField]
		private UIWidget _buttonPress;
		[SerializeField]
		private Animation _buttonAnimation;
		[SerializeField]
		private UIWidget _dark;
		[SerializeField]
		private UIWidget _off;
		[SerializeField]
		private UIWidget _effect;
		[SerializeField]
		private UIProgressBar _progressBar;
		[SerializeField]
		private ParticleSystem _thumb;
		[SerializeField]
		private UIEventListener _eventListener;

		/// <summary>
		/// Cooldown fill from 0 to 1; a disabled button looks darkened only while this is above 0.
		/// </summary>
		[SerializeField]
		private float _progress = 1.0f;
		[SerializeField]
		private bool _isDisplay = true;	
		[SerializeField]
		private bool _isEnable = true;

		/// <summary>
		/// onClick and onPress start with empty handlers so they can be raised without a null
		/// check, whereas the two long-tap events are checked before use.
		/// </summary>
		public event Action<RpgIfButtonType, int> onClick = (_, __) => { };
		public event Action<bool, RpgIfButtonType, int> onPress = (_, __, ___) => { };
		public event Action<RpgIfButtonType, int> onLongTap;
		public event Action<RpgIfButtonType, int> onLongTapForce;

		public RpgIfButtonType buttonType
		{
			get { return _buttonType; }
			set { _buttonType = value; }
		}

		public int buttonNo
		{
			get { return _buttonNo; }
			set { _buttonNo = value; }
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

		public bool showOffButton
		{
			get
			{
				return this.showOffButton_;
			}

			set
			{
				if (this.showOffButton_ != value)
				{
					this.showOffButton_ = value;

					this.updateDisplay_();
				}
			}
		}

		public bool forceDisable
		{
			get
			{
				return this.forceDisable_;
			}

			set
			{
				if (this.forceDisable_ != value)
				{
					this.forceDisable_ = value;

					this.updateDisplay_();
				}
			}
		}
		
		public bool secretaryDisable
		{
			get{	return this.secretaryDisable_;}
			set
			{
				if(this.secretaryDisable_ != value)
				{
					this.secretaryDisable_ = value;
					this.updateDisplay_();
				}
			}
		}

		public float progress
		{
			get
			{
				return _progress;
			}

			set
			{
				if (_progress != value)
				{
					_progress = value;

					updateDisplay_();
				}
			}
		}

		private void Start()
		{
			// Listener hooks are attached here, so input arriving before Start is not forwarded.
			if (_eventListener != null)
			{
				_eventListener.onPress += onPress_;
				_eventListener.onClick += onClick_;
				_eventListener.onLongTap += onLongTap_;
			}
			updateDisplay_();
		}

		private void Update ()
		{

			// Pressing the A key toggles the off overlay every time through OnCannotUseButton.
			if (Input.GetKeyDown(KeyCode.A))
			{
				OnCannotUseButton ();
			}
		}
	
		private void OnDestroy()
		{
			if (_eventListener != null)
			{
				_eventListener.onPress -= onPress_;
				_eventListener.onClick -= onClick_;
			}
		}

		protected virtual void updateDisplaySelf(bool isDark)
		{
		}

		private void updateDisplay_()
		{
			// For example, a displayed, disabled button with progress 0.5 is dark and in progress,
			// so the bar shows 0.5 and the thumb plays; with progress 0 it is neither dark nor
			// shown as progressing.
			bool isDark = _isDisplay && (!isEnable || forceDisable) && _progress > 0.0f;
			bool isProgress = isDark && _progress < 1.0f;

			if (_button != null)
			{
				_button.enabled = _isDisplay;
			}

			if (_buttonPress != null)
			{
				// The pressed look is only switched off here; it is switched back on by onPress_
				// while the button is usable.
				if (!_isDisplay || !isEnable || forceDisable)
				{
					_buttonPress.enabled = false;
				}
			}

			if( _off != null )
			{
				// The off overlay shows for either showOffButton or forceDisable.
				_off.enabled = showOffButton || forceDisable;
			}

			if (_dark != null)
			{
				_dark.enabled = isDark;
			}

			if (_effect != null)
			{
				bool isVisible = _isDisplay && !isDark;
				bool prev = _effect.enabled;

				_effect.enabled = isVisible;

				if (isVisible)
				{
					// The effect animations restart only when the effect goes from hidden to
					// visible, so repeated refreshes do not restart them.
					if (!prev)
					{
						if (_buttonAnimation)
						{
							_buttonAnimation.Play("2d_button_skill_ef");
						}

						_effect.animation.Play("2d_button_skill_ef_flash");
					}
				}
				else
				{
					if (_buttonAnimation != null)
					{
						_buttonAnimation.Stop();
					}

					_effect.animation.Stop();	
				}
			}	

			if ( _progressBar != null )
			{
				_progressBar.enabled = isDark;
				_progressBar.value = _progress;
			}

			if ( _thumb != null )
			{
				// Play and Stop are called only on a state change, so a running thumb is not
				// restarted.
				if ( _thumb.isPlaying == false )
				{
					if ( isProgress )	_thumb.Play();
				}
				else
				{
					if ( isProgress == false )	_thumb.Stop();
				}
			}

			// Runs last so subclasses see the widgets already updated and get the same dark flag.
			updateDisplaySelf(isDark);
		}

		private void onPress_(GameObject go, bool isPressed)
		{
			// Press feedback and the event require the button to be displayed, enabled, not forced
			// off and not secretary-disabled.
			if (isDisplay && isEnable && !forceDisable && !secretaryDisable_)
			{
				if (_buttonPress != null)
				{
					_buttonPress.enabled = isPressed;
				}

				onPress(isPressed, buttonType, buttonNo);
			}

			// Every press clears the long-tap flag, even one that was not forwarded.
			if (isPressed) isLongTapOccured_ = false;
		}

		private void OnCannotUseButton()
		{
			if( _off != null )
			{
				if (_off.enabled) {
					_off.enabled = false;
				} else {
					_off.enabled = true;
				}
			}
		}

		public void OnButton()
		{
			showOffButton = false;
		}

		public void OffButton()
		{
			showOffButton = true;
		}

		public void OffGearBurstButton()
		{
			if (this._buttonType == RpgIfButtonType.GearBurst) this.showOffButton = true;
		}

		public void OnGearBurstButton()
		{
			if (this._buttonType == RpgIfButtonType.GearBurst) this.showOffButton = false;
		}

		private void onClick_(GameObject go)
		{
			// A click that ends a long tap is ignored, and the flag is then reset so the next
			// click works.
			if (isDisplay && isEnable && !forceDisable && !isLongTapOccured_)
			{
				if (!secretaryDisable_)
				{
					onClick(buttonType, buttonNo);
				}
			}

			isLongTapOccured_ = false;
		}

		private void onLongTap_(GameObject go)
		{
			if (isDisplay)
			{
				// The normal long tap needs the button to be usable and a handler to be attached.
				if (isEnable && !forceDisable && onLongTap != null && !secretaryDisable_)
				{
					onLongTap(buttonType, buttonNo);
					isLongTapOccured_ = true;
				}

				// The forced long tap only needs the button to be displayed, so it also fires on
				// disabled buttons, and it also marks the long tap so the release click is
				// dropped.
				if (onLongTapForce != null)
				{
					onLongTapForce(buttonType, buttonNo);
					isLongTapOccured_ = true;
				}
			}
		}
	}
}
