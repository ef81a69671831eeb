/*
 * Gives a dialog a single answer. SetupHandler resets NowResponse to None and hooks the OK and
 * Cancel buttons. The first press of either button records Ok or Cancel and raises onResponse, and
 * later presses are ignored until SetupHandler runs again.
 */
using UnityEngine;
using Simulation;
using System;

namespace Rpg.Battle.Widget
{
    /// <summary>
    /// アクションボタンに設定してイベントを上げさせます。
    /// </summary>
    public class ConfirmDialog : Dialog
    {
        [SerializeField]
        protected SimUIButton okButton;

        [SerializeField]
        protected SimUIButton cancelButton;

		public event Action onResponse;

		// 本応答
        public Response NowResponse { get; private set; }

        public enum Response
        {
            None,
            Ok,
            Cancel
        }

		//---------------------------
		// Cancelボタンを押したとき
		public void Cancel()
		{
			// Does nothing when no cancel button is assigned, so a dialog without one cannot be
			// answered Cancel through this call.
			if ( cancelButton != null )
			{
				OnCancel();
			}
		}

		//------------------------------
		// ボタンハンドラのセットアップ
		protected void SetupHandler()
		{
			NowResponse = ConfirmDialog.Response.None;
			//--- OKボタン
			SetupOkHandler( okButton );
			//--- Cancelボタン
			SetupCancelHandler( cancelButton );
		}
		//--- OKボタンハンドラのセットアップ
		protected void SetupOkHandler( SimUIButton button )
		{
            if ( button != null )
            {
                // Handlers are added with +=, so setting up the same button twice subscribes
                // twice. The None check in OnOk still limits the result to one response. The
                // button number is ignored.
                button.onPressOn += (int buttonNo) =>
                {
                    OnOk();
                };
            }
		}
		//--- Cancelボタンハンドラのセットアップ
		protected void SetupCancelHandler( SimUIButton button )
		{
			if ( button != null )
			{
                button.onPressOn += (int buttonNo) =>
				{
					OnCancel();
				};
			}
		}


		//-------------------
		// OKボタンが押された
		protected void OnOk()
		{
			if ( NowResponse == ConfirmDialog.Response.None )
			{
				NowResponse = ConfirmDialog.Response.Ok;
				if ( onResponse != null ) onResponse();
			}
		}
		//-----------------------
		// Cancelボタンが押された
		protected void OnCancel()
		{
			if ( NowResponse == ConfirmDialog.Response.None )
			{
				NowResponse = ConfirmDialog.Response.Cancel;
				if ( onResponse != null ) onResponse();
			}
		}
    }
}
