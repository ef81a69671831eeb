/*
 * Exposes the inspector-assigned sign-in and sign-out buttons, whose visibility and press handlers
 * SimSeqTitleTop sets.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// タイトルGoogleボタン
	/// </summary>
	public class SimUIGoogleButton : MonoBehaviour
	{
		//************************************************************
		// インスペクタ変数
		//------------------------------------------------------------
		[SerializeField]
		private SimUIButton			_buttonSignIn;	//!< SignIn

		[SerializeField]
		private SimUIButton			_buttonSignOut;	//!< SignOut


		//************************************************************
		// プロパティ
		//------------------------------------------------------------
		public SimUIButton buttonSignIn { get { return _buttonSignIn; } }
		public SimUIButton buttonSignOut { get { return _buttonSignOut; } }
		


	}
}
