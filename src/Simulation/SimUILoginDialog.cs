/*
 * Holds the login and account-creation form. Its properties read the input fields at call time and
 * expose the two buttons for callers to hook. Start prefills the login account ID from SysAccount
 * and shows the build version and server.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUILoginDialog : MonoBehaviour
	{
		public Animation animation
		{
			get { return _animation; }
		}

		/// <summary>
		/// Reads the field on every access, so the value reflects whatever has been typed so far.
		/// </summary>
		public string createAccountId
		{
			get { return _inputCreateAccountId.value; }
		}

		public string createName
		{
			get { return _inputCreateName.value; }
		}

		public string loginAccountId
		{
			get { return _inputLoginAccountId.value; }
		}

		public SimUIButton buttonCreate
		{
			get { return _buttonCreate; }
		}

		public SimUIButton buttonLogin
		{
			get { return _buttonLogin; }
		}



		private void Start()
		{
			_inputLoginAccountId.value = SysAccount.accountId;
			// Puts romVersion and simServer on separate lines, each followed by a newline.
			_labelInfo.text = SysBuildSetting.romVersion + "\n" + SysBuildSetting.simServer + "\n";
		}

		[SerializeField] private UnityEngine.Animation _animation;

		[SerializeField] private UIInput _inputCreateAccountId;		//!< アカウント番号
		[SerializeField] private UIInput _inputCreateName;			//!< 名前
		[SerializeField] private UIInput _inputLoginAccountId;		//!< アカウント番号
		[SerializeField] private SimUIButton _buttonCreate;			//!< アカウント作成ボタン
		[SerializeField] private SimUIButton _buttonLogin;			//!< アカウントログインボタン
		
		[SerializeField] private UILabel _labelInfo;		//!< バージョンとサーバー
	}
}
