/*
 * A message dialog panel. Setup writes the message, creates one button per info under the anchor
 * set for that count, numbers the buttons from 1, shrinks the frame when the text is short and
 * installs a back-key handler. Between BeginAcceptButtonPress and EndAcceptButtonPress, each
 * button press stores its number in result, which Begin first resets to None. The Escape key acts
 * as button 1.
 */
using UnityEngine;
using System;

using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Sim用UIメッセージダイアログ.
	/// </summary>
	public class SimUIMessageDialog : MonoBehaviour
	{
	//====================================================================================
	// Public methods.
	//====================================================================================

		/// <summary>
		/// ボタン操作結果.
		/// </summary>
		public int result { get { return result_; } }
		/// <summary>
		/// update.
		/// </summary>
		public Action	onUpdate;

		/// <summary>
		/// アニメーション.
		/// </summary>
		public Animation	animation { get { return _animation; } }

		/// <summary>
		/// 初期化.
		/// </summary>
		/// <param name="message">メッセージ.</param>
		/// <param name="buttonInfos">選択するボタンの情報郡.</param>
		/// <param name="prefabButton">ボタンプレハブ</param>
		/// <param name="depth">深さ.</param>
		public void Setup( string message, SimDialogButtonInfo[] buttonInfos, GameObject prefabButton, int depth )
		{
			_labelMessage.text = message;
			// スクロールビューの深度.
			_scrollView.panel.depth = depth;
			// ボタン数.
			numButton_ = buttonInfos.Length;

			// ボタンの親を取得.
			Transform[]	trsButtons = null;
			// One or two buttons use their own anchor arrays; any other count, zero or above two,
			// uses the three-slot array, which must hold at least numButton_ entries.
			switch( numButton_ ){
			case 1:		trsButtons = _trsButton1;	break;
			case 2:		trsButtons = _trsButton2;	break;
			default:	trsButtons = _trsButton3;	break;
			}
			// ボタンを作成.
			buttons_ = new SimUIDialogButton[numButton_];
			// Button numbers start at 1, so the first button in buttonInfos reports 1 as the
			// result.
			for( int ii=0; ii<numButton_; ii++ ){
				buttons_[ii] = prefabButton.InstantiateAsChild( trsButtons[ii] ).GetComponent<SimUIDialogButton>();
				buttons_[ii].Setup( buttonInfos[ii] );
				// ボタンナンバーの設定.
				buttons_[ii].button.buttonNo = ii+1;
			}
			// 表示限界を超えていたら加工.
			float scrollHeight = _scrollView.widget.height;
			float labelHeight = (float)_labelMessage.height;
			if( scrollHeight > labelHeight + 90 ){
				// Trims the frame by the spare height beyond a 90-unit margin. A scroll height of
				// 400 and a label height of 200 cut 400−200−90 = 110; a taller label leaves the
				// frame as it is.
				_sprFrame.height -= (int)(scrollHeight - labelHeight - 90);
			}
			// ポジションを強制的にリセットさせる.
			_scrollView.ResetPosition();

			// update.
			onUpdate = OnUpdate;
		}

		/// <summary>
		/// タイトルの設定.
		/// </summary>
		/// <param name="title">タイトル.</param>
		public void SetTitle( string title )
		{
			_labelTitle.text = title;
			_goTitle.SetActive( ! title.IsNullOrEmpty() );
		}

		/// <summary>
		/// ボタン押下受付の開始.
		/// </summary>
		public void	BeginAcceptButtonPress()
		{
			// 結果を初期化.
			result_ = SimDialogResult.None;
			// ボタン押下通知を登録.
			for( int ii=0; ii<buttons_.Length; ii++ ){
				// Setup must have run so that buttons_ exists. Each Begin adds one subscription
				// per button, so keep calls paired with End.
				buttons_[ii].button.onPressOn += OnButtonPressOn;
			}
		}

		/// <summary>
		/// ボタン押下受付の終了.
		/// </summary>
		public void	EndAcceptButtonPress()
		{
			// ボタン押下通知を解除.
			for( int ii=0; ii<buttons_.Length; ii++ ){
				buttons_[ii].button.onPressOn -= OnButtonPressOn;
			}
		}


	//====================================================================================
	// Unity methods.
	//====================================================================================

		public void Update()
		{
			if( onUpdate != null ){
				// onUpdate is public and is replaced by Setup, so anything assigned to it before
				// Setup is lost.
				onUpdate();
			}
		}


	//====================================================================================
	// Protected methods.
	//====================================================================================

		/// <summary>
		/// ボタン押下通知.
		/// </summary>
		/// <param name="buttonNo">ボタン番号(1から).</param>
		protected void	OnButtonPressOn( int buttonNo )
		{
			result_ = buttonNo;
		}

		private void	OnUpdate()
		{
			// バックキー処理.
			if( Input.GetKeyDown(KeyCode.Escape) ){
				// The back key selects button 1 even outside the Begin/End window, overwriting
				// result.
				OnButtonPressOn(1);
			}
		}

	//====================================================================================
	// Private/protected buffers.
	//====================================================================================

	private		int							result_;					//!< 結果.
	/// <summary>
	/// Sized and filled by Setup; it is null before that.
	/// </summary>
	private		SimUIDialogButton[]			buttons_;					//!< ボタンの中身.
	private		int							numButton_;					//!< ボタン数.
	[SerializeField]
	private		SimUICellLabel				_labelMessage = null;		//!< Inspecter割り当て.
	[SerializeField]
	private		SimUIScrollView				_scrollView = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		UISprite					_sprFrame = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		Animation					_animation = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		Transform[]					_trsButton1 = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		Transform[]					_trsButton2 = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		Transform[]					_trsButton3 = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		UILabel						_labelTitle = null;			//!< Inspecter割り当て.
	[SerializeField]
	private		GameObject					_goTitle = null;			//!< Inspecter割り当て.
}
}	// Simulation.
