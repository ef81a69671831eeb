/*
 * Rebirth confirmation dialog that exposes its OK and cancel buttons and shows a remaining
 * continue count in a label. Open wires the handlers and fills in the message argument.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Rpg.Battle.Widget
{
	public class RebirthDialog : ConfirmDialog
	{
		[SerializeField]
		private UILabel dispCpNum = null;

		/// <summary>
		/// Write-only: it only updates the label text and stores no value, and it does nothing if
		/// the label is not assigned.
		/// </summary>
		public int RemainContinueNum
		{
			set
			{
				if (dispCpNum != null)
				{
					dispCpNum.text = value.ToString();
				}
			}
		}

		public SimUIButton OkButton { get { return this.okButton; } }
		public SimUIButton CancelButton { get { return this.cancelButton; } }
		[SerializeField]
		private SysUILabelSetter mTextLabelSetter = null;
			
		public static RebirthDialog Open()
		{
			var dialog = Dialog.Open("RebirthDialog") as RebirthDialog;
			if (dialog != null)
			{
				dialog.SetupHandler();
				SetQuestContinueCPToTextLabel(dialog);
				
			}

			return dialog;
		}

		//Set QUEST_CONTINUE_CPListText
		public static void SetQuestContinueCPToTextLabel(RebirthDialog _dialog)
		{
			var textLabelSetter = _dialog.mTextLabelSetter;
			// The argument is filled in only when the label shows the rebirth message key; a label
			// with any other key is left as it is.
			if (textLabelSetter.labelKey != "battle_msg_rebirth")
			{
				return;
			}			
			// Passes the fixed value 8 as the message's single argument.
			textLabelSetter.SetArgs(new string[] { 8.ToString() });
		}

	}
}
