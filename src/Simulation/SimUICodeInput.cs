/*
 * Holds inspector-assigned references to the code input field and the OK button;
 * SimCodeInputWindow reaches okButton through its view to attach its press handler.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// コード入力UI.
	/// </summary>
	public class SimUICodeInput : MonoBehaviour
	{
		[SerializeField]
		UIInput _codeInput;

		/// <summary>
		/// コード入力欄の取得、設定
		/// </summary>
		public UIInput codeInput
		{
			get{ return this._codeInput; }
			set{ this._codeInput = value; }
		}

		[SerializeField]
		SimUIButton _okButton;

		/// <summary>
		/// 決定ボタンの取得、設定
		/// </summary>
		public SimUIButton okButton
		{
			get{ return this._okButton; }
			set{ this._okButton = value; }
		}
	}
}
