/*
 * Holds the ON/OFF button pairs and their sprites for three notice categories, and restyles a pair
 * when its value changes. Start gives every button the number of its category, so one handler
 * shared by all buttons can tell the categories apart. SetupButton takes a category number from 1
 * to 3 and the chosen state.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUINoticeSetup : MonoBehaviour
	{
		[SerializeField]
		SimUIButton[] _staminaButton;
		public SimUIButton[] staminaButton
		{
			get { return _staminaButton; }
		}

		[SerializeField]
		SimUIButton[] _compeButton;
		public SimUIButton[] compeButton
		{
			get { return _compeButton; }
		}

		[SerializeField]
		SimUIButton[] _friendButton;
		public SimUIButton[] friendButton
		{
			get { return _friendButton; }
		}

		
		[SerializeField]
		UISprite[] _staminaSprite;
		[SerializeField]
		UISprite[] _compeSprite;
		[SerializeField]
		UISprite[] _friendSprite;

		[SerializeField]
		UILabel _compeLabel;

		void Start()
		{
			// The loop uses the stamina array's length for all three arrays, so the compe and
			// friend arrays need at least as many entries.
			for(int i = 0; i < _staminaButton.Length; i++)
			{
				_staminaButton[i].buttonNo = (int)SimNoticeSetupType.Stamina;
				_compeButton[i].buttonNo = (int)SimNoticeSetupType.Compe;
				_friendButton[i].buttonNo = (int)SimNoticeSetupType.Friend;
			}
		}

		/// <summary>
		/// All buttons in the chosen category are enabled and greyed first; then the chosen index
		/// is disabled and coloured, green when buttonNo is 0 and red otherwise. For example, type
		/// 1 with the second button gives stamina 0 enabled and grey, stamina 1 disabled and red.
		/// Other types change nothing, and each sprite array must line up with its button array.
		/// </summary>
		public void SetupButton(int type, SimNoticeSetupButton buttonNo)
		{
			switch(type)
			{
			case 1:
				for(int i = 0; i < _staminaButton.Length; i++)
				{
					_staminaButton[i].isEnable = true;
					_staminaSprite[i].spriteName = "btn_option_notice_glay";
				}

				_staminaButton[(int)buttonNo].isEnable = false;
				if (buttonNo == 0)
				{
					_staminaSprite[(int)buttonNo].spriteName = "btn_option_notice_green";
				}
				else
				{
					_staminaSprite[(int)buttonNo].spriteName = "btn_option_notice_red";
				}
				break;
			case 2:
				for(int i = 0; i < _compeButton.Length; i++)
				{
					_compeButton[i].isEnable = true;
					_compeSprite[i].spriteName = "btn_option_notice_glay";
				}
				
				_compeButton[(int)buttonNo].isEnable = false;
				if (buttonNo == 0)
				{
					_compeSprite[(int)buttonNo].spriteName = "btn_option_notice_green";
				}
				else
				{
					_compeSprite[(int)buttonNo].spriteName = "btn_option_notice_red";
				}
				break;
			case 3:
				for(int i = 0; i < _friendButton.Length; i++)
				{
					_friendButton[i].isEnable = true;
					_friendSprite[i].spriteName = "btn_option_notice_glay";
				}
				
				_friendButton[(int)buttonNo].isEnable = false;
				if (buttonNo == 0)
				{
					_friendSprite[(int)buttonNo].spriteName = "btn_option_notice_green";
				}
				else
				{
					_friendSprite[(int)buttonNo].spriteName = "btn_option_notice_red";
				}
				break;
			}
		}

		/// <summary>
		/// 協力プレイは今のところなし
		/// </summary>
		public void noneCompe()
		{
			// Both compe buttons and the compe label are hidden, while their values are still
			// loaded and sent by the window.
			_compeButton[0].isDisplay = false;
			_compeButton[1].isDisplay = false;
			_compeLabel.gameObject.SetActive(false);
		}
	}
}
