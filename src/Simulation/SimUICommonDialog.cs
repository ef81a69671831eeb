/*
 * A dialog with a scrolling list of cells and one to three buttons. Setup picks a button layout by
 * count and builds the buttons from a prefab. AddCell fills the list, and ResetPosition then
 * shrinks the frame to fit the content. BeginAcceptButtonPress and EndAcceptButtonPress attach and
 * detach the press handler. result holds the pressed button's number.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUICommonDialog : MonoBehaviour 
	{
		public int result 
		{ 
			get { return result_; } 
		}
		
		public Animation animation
		{
			get { return _animation; }
		}

		public void Setup(SimDialogButtonInfo[] buttonInfos, GameObject prefabButton, int depth)
		{
			// The given depth is applied to the scroll view's panel.
			_scrollView.panel.depth = depth;
			
			// ボタンを作る
			numButton_ = buttonInfos.Length;
			Transform[] trsButton = null;
			// 1 and 2 buttons use their own layouts, and any other count uses the three-slot
			// layout; the chosen array needs at least as many transforms as there are buttons.
			// Zero buttons creates none.
			switch (numButton_) {
			case 1:
				trsButton = _trsButton1;
				break;
			case 2:
				trsButton = _trsButton2;
				break;
			default:
				trsButton = _trsButton3;
				break;
			}
			buttons_ = new SimUIDialogButton[ numButton_ ];
			for (int i = 0; i < numButton_; ++i)
			{
				// Buttons are numbered from 1, so result 0 keeps meaning "no press"; for example,
				// the second button reports 2.
				buttons_[i] = prefabButton.InstantiateAsChild(trsButton[i]).GetComponent<SimUIDialogButton>();
				buttons_[i].Setup(buttonInfos[i]);
				
				// ボタン番号の設定
				buttons_[i].button.buttonNo = i + 1;
			}
		}
		
		/// <summary>
		/// セルの追加
		/// </summary>
		public void AddCell(SimUICell cell)
		{
			_scrollView.AddCell(cell);
		}
		
		/// <summary>
		/// 位置調整
		/// </summary>
		public void ResetPosition()
		{
			float fWidgetH = _scrollView.widget.height;
			float fCellTotalH = _scrollView.cellTotalSize;
			// Removes spare height beyond a 2-unit margin. For example, a widget height of 400
			// with cells totalling 300 reduces the frame by 98.
			if ( fWidgetH > (fCellTotalH+2) ) {
				// 垂直スクロールが起きないように背景表示を小さくする
				_sprFrame.height -= (int)(fWidgetH-fCellTotalH-2);
			}
			
			_scrollView.ResetPosition();
		}
		
		// ボタン押下受付開始
		public void BeginAcceptButtonPress()
		{
			// Clearing result_ first means a press left over from an earlier round is not read as
			// a new one.
			result_ = 0;
			
			// ボタンに登録
			for (int i = 0; i < buttons_.Length; ++i) {
				buttons_[i].button.onPressOn += OnButtonPressOn;
			}
		}
		
		// ボタン受付終了
		public void EndAcceptButtonPress()
		{
			// 登録解除
			for (int i = 0; i < buttons_.Length; ++i) {
				buttons_[i].button.onPressOn -= OnButtonPressOn;
			}
		}
		
		// ボタン押下
		protected void OnButtonPressOn(int buttonNo)
		{
			// Holds the most recent press; a later press overwrites an earlier one until the
			// handlers are detached.
			result_ = buttonNo;
		}
		
		[SerializeField] SimUIScrollView _scrollView;
		[SerializeField] UISprite		 _sprFrame;

		[SerializeField] Animation _animation;
		[SerializeField] private Transform[]	_trsButton1;
		[SerializeField] private Transform[]	_trsButton2;
		[SerializeField] private Transform[]	_trsButton3;

		int result_;
		SimUIDialogButton[] buttons_;
		int numButton_;
	}
}
