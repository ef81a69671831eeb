/*
 * Holds the bottom panel's transfer and cache-clear buttons and the labels for the current
 * account, and Setup fills those labels from SysAccount.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// タイトル引き継ぎボタン
	/// </summary>
	public class SimUITitleTransferButton : MonoBehaviour
	{
		//************************************************************
		// インスペクタ変数
		//------------------------------------------------------------
		[SerializeField]
		private SimUIButton		_buttonTransfer;	//!< 引き継ぎ
		[SerializeField]
		private SimUIButton		_buttonCacheClear;	//!< キャッシュクリア
		[SerializeField]
		private UILabel			_labelAccountId;	//!< アカウントID
		[SerializeField]
		private UILabel			_labelAccountTitle;	//<! アカウントタイトル

		//************************************************************
		// プロパティ
		//------------------------------------------------------------

		public SimUIButton buttonTransfer { get { return _buttonTransfer; } }
		public SimUIButton buttonCacheClear { get { return _buttonCacheClear; } }
		public string accountId { set { _labelAccountId.text = value; } }
		public string accountTitle { set { _labelAccountTitle.text = value; } }

		//************************************************************
		// メソッド
		//------------------------------------------------------------
		public void Setup()
		{
			// With no account both labels are cleared; otherwise only the id label is set, and the
			// title label keeps its prefab text.
			if (SysAccount.accountId.IsNullOrEmpty())
			{
				_labelAccountId.text = string.Empty;
				_labelAccountTitle.text = string.Empty;
			}
			else
			{
				_labelAccountId.text = SysAccount.accountId.ToString();
			}
		}
	}
}
