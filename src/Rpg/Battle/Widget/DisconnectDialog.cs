/*
 * Opens the disconnect dialog, centered on the System panel, and hooks its OK and Cancel buttons;
 * returns null if the dialog cannot be created.
 */
using UnityEngine;

namespace Rpg.Battle.Widget
{
    public class DisconnectDialog : ConfirmDialog
    {
		//---------------
		// ダイアログオープン
		public static DisconnectDialog Open()
		{
			DisconnectDialog dialog = Open( "DisconnectDialog", DRAROTEC.SysUIPanelId.System, DRAROTEC.SysUIAnchorType.Center ) as DisconnectDialog;
			if ( dialog != null )
			{
				// コールバック設定
				dialog.SetupHandler();
			}

			return dialog;
		}
    }
}
