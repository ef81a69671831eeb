/*
 * Holds the selection summary of the material select panel: labels for the required and selected
 * counts, and the OK and Reset buttons. All four are assigned in the inspector and exposed through
 * read/write properties so that the owning view and window can update the labels and subscribe to
 * the button presses.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEvolutionSelect : MonoBehaviour
	{
		//--------------------------------------------------------------------//
		// @brief	Propetyの宣言
		//--------------------------------------------------------------------//
		public UILabel needNumberLabel
		{
			get { return _needNumberLabel; }
			set { _needNumberLabel = value; }
		}
		
		/// <summary>
		/// The property is named selectNumber but gets and sets the label that shows the selected
		/// count.
		/// </summary>
		public UILabel selectNumber
		{
			get { return _selectNumberLabel; }
			set { _selectNumberLabel = value; }
		}
		
		public SimUIButton OkButton
		{
			get { return _okButton; }
			set { _okButton = value; }
		}
		
		public SimUIButton ResetButton
		{
			get { return _resetButton; }
			set { _resetButton = value; }
		}
		
		//--------------------------------------------------------------------//
		// @brief	SerializeFieldの宣言
		//--------------------------------------------------------------------//
		[SerializeField]
		private UILabel _needNumberLabel;
		[SerializeField]
		private UILabel _selectNumberLabel;
		[SerializeField]
		private SimUIButton _okButton;
		[SerializeField]
		private SimUIButton _resetButton;
	}
}
