/*
 * Retire confirmation dialog, opened at the top right of the dialog panel with its confirm
 * handlers wired.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Widget
{
	public class RetireDialog : ConfirmDialog
	{
		public static RetireDialog Open()
		{
			RetireDialog dialog = Dialog.Open("RetireDialog", SysUIPanelId.Dialog, SysUIAnchorType.TopRight) as RetireDialog;
			if (dialog != null)
			{
				dialog.SetupHandler();
			}
			return dialog;
		}
	}
}
