/*
 * Serves as the view for all four transfer dialog prefabs, exposing the open and close animation,
 * optional OK and Cancel buttons, and account id and password inputs that SimSeqTitleTransfer
 * reads and writes. Input starts disabled in Start and is enabled only while the sequence has
 * callbacks registered.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// タイトル引き継ぎダイアログ
	/// </summary>
	public class SimUITitleTransferDialog : MonoBehaviour
	{
		//************************************************************
		// インスペクタ変数
		//------------------------------------------------------------
		[SerializeField]
		private Animation	_anime;			//!< アニメ
		[SerializeField]
		private SimUIButton	_buttonOK;		//!< OKボタン
		[SerializeField]
		private SimUIButton	_buttonCancel;	//!< キャンセルボタン
		[SerializeField]
		private UIInput		_inputAccountId;//!< アカウントID
		[SerializeField]
		private UIInput		_inputPassword;	//!< パスワード
		[SerializeField]
		private UILabel		_labelTitle;	//!< タイトル
		[SerializeField]
		private UILabel		_labelDetail;	//!< 詳細

		//************************************************************
		// プロパティ
		//------------------------------------------------------------
		public Animation anime			{ get { return _anime; } }
		public SimUIButton buttonOK		{ get { return _buttonOK; } }
		public SimUIButton buttonCancel	{ get { return _buttonCancel; } }
		/// <summary>
		/// Both getter and setter pass straight through to the input field, so the value exists
		/// only while this dialog object lives.
		/// </summary>
		public string accountId			{ get { return _inputAccountId.value; } set { _inputAccountId.value = value; } }
		public string password			{ get { return _inputPassword.value; } set { _inputPassword.value = value; } }
		public string title				{ set { _labelTitle.text = value; } }
		public string detail			{ set { _labelDetail.text = value; } }

		//************************************************************
		// メソッド
		//------------------------------------------------------------
		/// <summary>
		/// テキスト入力の有効化
		/// </summary>
		public void EnableInput(bool enable = true)
		{
			// アカウントID
			if (_inputAccountId != null)
			{
				// Each input field is optional, so a prefab without it is left alone.
				_inputAccountId.enabled = enable;
			}
			// パスワード
			if (_inputPassword != null)
			{
				_inputPassword.enabled = enable;
			}
		}

		/// <summary>
		/// 起動フレームの遅延実行
		/// </summary>
		void Start()
		{
			// テキスト入力の有効化
			EnableInput(false);
		}
	}
}
