/*
 * Holds the state of a recommend dialog with a row of element buttons, a row of status buttons and
 * OK, cancel and release buttons. While presses are accepted, an element or status press records
 * the choice and dims every other button in that row. The OK, cancel and release buttons set
 * result. A caller chooses defaults with Setup, registers with BeginAcceptButtonPress (which
 * resets result to None), reads result and the selections, and unregisters with
 * EndAcceptButtonPress.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIEquipRecommendDialog : MonoBehaviour
	{
		/// <summary>
		/// Button numbers map to these values by cast, so _buttonGroupElement is indexed Fire to
		/// Neglect; None and Length are not button indices.
		/// </summary>
		public enum GroupElementType
		{
			None = -1,
			Fire,
			Water,
			Wood,
			Dark,
			Light,
			All,
			Neglect,
			Length,
		}
		
		/// <summary>
		/// Cast from status button numbers in the same way, with Attack at index 0 through Total at
		/// index 4.
		/// </summary>
		public enum GroupStatusType
		{
			None = -1,
			Attack,
			Hp,
			Atk_Hp,
			Critical,
			Total,
			Length,
		}
		
		public enum ResultType
		{
			None = -1,
			Done,
			Release,
			Cancel,
			Length
		}
		
		GroupElementType _select_element = GroupElementType.None;
		GroupStatusType _select_status = GroupStatusType.None;
		ResultType _result = ResultType.None;
		[SerializeField] SimUIButton[] _buttonGroupElement      = null;
		[SerializeField] SimUIButton[] _buttonGroupStatus      = null;
		[SerializeField] SimUIButton _buttonOk      = null;
		[SerializeField] SimUIButton _buttonCancel      = null;
		[SerializeField] SimUIButton _buttonRelease  = null;
		[SerializeField] Animation _anim = null;
		
		public GroupElementType selectElement { get { return _select_element; } }
		public GroupStatusType selectStatus { get { return _select_status; } }
		public ResultType result { get { return _result; } }
		public SimUIButton[] buttonGroupElement { get { return _buttonGroupElement; } }
		public SimUIButton[] buttonGroupStatus { get { return _buttonGroupStatus; } }
		public SimUIButton buttonOk { get { return _buttonOk; } }
		public SimUIButton buttonCancel { get { return _buttonCancel; } }
		public SimUIButton buttonRelease { get { return _buttonRelease; } }
		public Animation anim { get { return _anim; } }
		
		/// <summary>
		/// None falls back to All or Total, and the values are applied through the press handlers
		/// so the dimming matches. For example, Setup(None, Hp) selects All (5) and Hp (1) and dims
		/// every other button.
		/// </summary>
		public void Setup(GroupElementType element , GroupStatusType status)
		{
			if(element == GroupElementType.None)
			{
				element = GroupElementType.All;
			}
			
			if(status == GroupStatusType.None)
			{
				status = GroupStatusType.Total;
			}
			
			OnPressElement((int)element);
			OnPressStatust((int)status);
		}
		
		/// <summary>
		/// Registers the button press callbacks.
		/// </summary>
		public void BeginAcceptButtonPress()
		{
			_buttonOk.onPressOn += OnPressOk;
			_buttonCancel.onPressOn += OnPressCansel;
			_buttonRelease.onPressOn += OnPressRelease;
			
			foreach(SimUIButton button in _buttonGroupElement)
			{
				button.onPressOn += OnPressElement;
			}
			
			foreach(SimUIButton button in _buttonGroupStatus)
			{
				button.onPressOn += OnPressStatust;
			}

			// Reset here so a result from an earlier session is not read as a new press.
			_result = ResultType.None;
		}
		
		/// <summary>
		/// Unregisters the button press callbacks.
		/// </summary>
		public void EndAcceptButtonPress()
		{
			_buttonOk.onPressOn -= OnPressOk;
			_buttonCancel.onPressOn -= OnPressCansel;
			_buttonRelease.onPressOn -= OnPressRelease;
			
			foreach(SimUIButton button in _buttonGroupElement)
			{
				button.onPressOn -= OnPressElement;
			}
			
			foreach(SimUIButton button in _buttonGroupStatus)
			{
				button.onPressOn -= OnPressStatust;
			}
		}
		
		/// <summary>
		/// OK button pressed.
		/// </summary>
		void OnPressOk(int buttonNo)
		{
			_result = ResultType.Done;
		}
		
		/// <summary>
		/// Cancel button pressed.
		/// </summary>
		void OnPressCansel(int buttonNo)
		{
			_result = ResultType.Cancel;
		}
		
		/// <summary>
		/// Release button pressed.
		/// </summary>
		void OnPressRelease(int buttonNo)
		{
			_result = ResultType.Release;
		}
		
		/// <summary>
		/// Element button pressed.
		/// </summary>
		void OnPressElement(int buttonNo)
		{
			// The button number is cast straight to the enum, so a button's number must equal its
			// array index for the selection and the dimming to agree.
			_select_element = (GroupElementType)buttonNo;
			
			for(int i = 0; i < _buttonGroupElement.Length; i++)
			{
				// Only the button at index buttonNo stays undimmed; a number outside the array
				// dims every button.
				_buttonGroupElement[i].isDim = (i == buttonNo) ? false : true;
			}
		}
		
		/// <summary>
		/// Status button pressed.
		/// </summary>
		void OnPressStatust(int buttonNo)
		{
			_select_status = (GroupStatusType)buttonNo;

			for(int i = 0; i < _buttonGroupStatus.Length; i++)
			{
				_buttonGroupStatus[i].isDim = (i == buttonNo) ? false : true;
			}
		}
	}
}
