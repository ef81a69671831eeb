/*
 * Coordinates the battle buttons of the control panel, finding them by type and number and
 * switching their off overlays as a group. Auto mode marks every non-Auto button as off and shows
 * the auto indicator. While auto mode is on, OnUseButton re-enables only Auto button number 1, so
 * the other buttons stay off until DisableAutoMode.
 */
using UnityEngine;
using System;

namespace Rpg
{
	public class RpgIfCtrlButtons : MonoBehaviour
	{
		private bool _enableAuto;

		[SerializeField]
		private RpgIfButton[] _buttons;
		[SerializeField]
		private UISprite _auto_button_image;
		[SerializeField]
		private UISprite _auto_enable_image;

		public RpgIfButton GetButton(RpgIfButtonType buttonType, int buttonNo)
		{
			// Returns the first button matching both type and number, or null when none matches.
			return Array.Find(_buttons, p => { return (p.buttonType == buttonType && p.buttonNo == buttonNo); });
		}
		
		public RpgIfButton[] buttons
		{
			get { return _buttons; }
		}

		public void OnNotUseButtons()
		{
			RpgIfButton[] buttons = _buttons;
			
			foreach( RpgIfButton button in buttons )
			{
				button.OffButton();
			}
		}

		public void OnUseButton()
		{
			if( _enableAuto == false )
			{
				RpgIfButton[] buttons = _buttons;
				
				foreach( RpgIfButton button in buttons )
				{
					button.OnButton();
				}
			}
			else
			{
				RpgIfButton button = GetButton(RpgIfButtonType.Auto, 1);

				if (button != null)
				{
					button.OnButton();
				}
			}
		}

		public void NotUseGearBurstButton()
		{
			RpgIfButton[] buttons = _buttons;
			
			foreach( RpgIfButton button in buttons )
			{
				// Each button checks its own type, so only GearBurst buttons react.
				button.OffGearBurstButton();
			}
		}

		public void UseGearBurstButton()
		{
			RpgIfButton[] buttons = _buttons;
			
			foreach( RpgIfButton button in buttons )
			{
				button.OnGearBurstButton();
			}
		}

		public void VisibleAutoButton(bool bVisible)
		{
			RpgIfButton button = GetButton(RpgIfButtonType.Auto, 1);
			
			if (button != null)
			{
				button.gameObject.SetActive(bVisible);
			}
		}

		public void EnableAutoMode()
		{
			_enableAuto = true;

			RpgIfButton[] buttons = _buttons;
			
			foreach( RpgIfButton button in buttons )
			{
				if( button.buttonType != RpgIfButtonType.Auto )
				{
					button.OffButton();
				}
			}

			// The indicator image follows the auto flag; the Auto button keeps its own state here.
			_auto_enable_image.gameObject.SetActive(_enableAuto);
		}

		public void DisableAutoMode()
		{
			_enableAuto = false;

			RpgIfButton[] buttons = _buttons;
			
			foreach( RpgIfButton button in buttons )
			{
				if( button.buttonType != RpgIfButtonType.Auto )
				{
					button.OnButton();
				}
			}

			_auto_enable_image.gameObject.SetActive(_enableAuto);
		}
	}
}
