/*
 * Builds a message dialog from prefabs and reports which button was pressed. Setup writes the
 * message, places normal and login buttons into layout slots chosen by their counts, and installs
 * OnUpdate as the per-frame hook. A caller then calls BeginAcceptButtonPress to reset result and
 * subscribe every button, polls result until a press or Escape sets a button number, and calls
 * EndAcceptButtonPress to unsubscribe. Update only runs whatever onUpdate holds, which stays null
 * until Setup unless a caller assigns it.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Dialog with up to two normal buttons numbered 1 and 2 and up to two login buttons numbered 3
	/// and 4.
	/// </summary>
	public class SimUIFacebookDialog : MonoBehaviour
	{
		public System.Action onUpdate = null;

		public int result 
		{ 
			get { return result_; } 
		}
		
		public Animation animation
		{
			get { return _animation; }
		}

		public void Setup(string message, SimDialogButtonInfo[] buttonInfos, GameObject prefabButton, SimFacebookDialogButtonInfo[] facebookButtonInfos, GameObject prefabFacebookButton, int depth)
		{
			_labelMessage.text = message;

			var buttonLength 			= buttonInfos.Length;
			var facebookButtonLength 	= facebookButtonInfos.Length;
			Transform[] trsButton 		= null;
			Transform[] trsFbButton 	= null;
			// Only one or two normal buttons have a layout.
			switch (buttonLength) 
			{
				case 1: { trsButton = _trsButton1; } break;
				case 2: { trsButton = _trsButton2; } break;
			}

			buttons_ = new SimUIDialogButton[ buttonLength ];
			// Button i goes under slot i of the chosen layout, so _trsButton1 needs at least one
			// transform and _trsButton2 at least two.
			for (int i = 0; i < buttonLength; ++i)
			{
				buttons_[i] = prefabButton.InstantiateAsChild(trsButton[i]).GetComponent<SimUIDialogButton>();
				buttons_[i].Setup(buttonInfos[i]);
				
				// ボタン番号の設定
				buttons_[i].button.buttonNo = i + 1;
			}

			switch (facebookButtonLength) 
			{
				case 1: { trsFbButton = _trsDataButton1; } break;
				case 2: { trsFbButton = _trsDataButton2; } break;
			}
			
			// ボタンを作る
			facebookDataButtons_ = new SimUIFacebookDialogButton[ facebookButtonLength ];
			// Login buttons are numbered after the two normal slots even when fewer normal buttons
			// exist, e.g. the second login button gets 2 + 1 + 1 = 4.
			for (int i = 0; i < facebookButtonLength; ++i)
			{
				facebookDataButtons_[i] = prefabFacebookButton.InstantiateAsChild(trsFbButton[i]).GetComponent<SimUIFacebookDialogButton>();
				facebookDataButtons_[i].Setup(facebookButtonInfos[i]);
				
				// ボタン番号の設定
				facebookDataButtons_[i].button.buttonNo = 2 + i + 1;
			}

			// Assigned after all buttons are built, so Escape handling starts only once a button 1
			// can exist.
			onUpdate = OnUpdate;
		}

		public void SetTitle(string title)
		{
			_labelTitle.text = title;
			// The title bar is hidden when the title is empty.
			_goTitle.SetActive(!title.IsNullOrEmpty());
		}

		// ボタン押下受付開始
		public void BeginAcceptButtonPress()
		{
			// Cleared first so a number left from an earlier round is not read as a new press.
			result_ = SimFacebookDialogResult.None;
			
			// ボタンに登録
			for (int i = 0; i < buttons_.Length; ++i) 
			{
				buttons_[i].button.onPressOn += OnButtonPressOn;
			}

			for (int i = 0; i < facebookDataButtons_.Length; ++i) 
			{
				facebookDataButtons_[i].button.onPressOn += OnButtonPressOn;
			}
		}

		// ボタン受付終了
		public void EndAcceptButtonPress()
		{
			// 登録解除
			for (int i = 0; i < buttons_.Length; ++i) {
				buttons_[i].button.onPressOn -= OnButtonPressOn;
			}
			
			for (int i = 0; i < facebookDataButtons_.Length; ++i) 
			{
				facebookDataButtons_[i].button.onPressOn -= OnButtonPressOn;
			}
		}
		
		// ボタン押下
		protected void OnButtonPressOn(int buttonNo)
		{
			// Every button shares this handler, so a later press before EndAcceptButtonPress
			// overwrites the earlier number.
			result_ = buttonNo;
		}

		public void Update()
		{
			if (onUpdate != null)
			{
				onUpdate();
			}
		}

		private void OnUpdate()
		{
			// Androidのbackでダイアログをキャンセル可にする
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape counts as a press of button 1, so button 1 should be the cancel choice.
				this.OnButtonPressOn(1);
			}
		}

		[SerializeField] 	SimUICellLabel 	_labelMessage;

		[SerializeField] 	UISprite		_sprFrame;
		[SerializeField] 	Animation 		_animation;
		[SerializeField] 	Transform[]		_trsButton1;
		[SerializeField] 	Transform[]		_trsButton2;
		[SerializeField] 	Transform[]		_trsDataButton1;
		[SerializeField] 	Transform[]		_trsDataButton2;
		
		[SerializeField] 	UILabel 		_labelTitle;
		[SerializeField] 	GameObject 		_goTitle;

		int 						result_;
		SimUIDialogButton[] 		buttons_;
		SimUIFacebookDialogButton[] facebookDataButtons_;
	}
}
