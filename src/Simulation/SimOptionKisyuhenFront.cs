/*
 * Front panel of the model-change screen. It exposes two password fields as strings and a setup
 * button, and shows the account id in a label. On Awake it also loads the Facebook login button
 * prefab and creates it under mFacebookBtnRoot, keeping its SimUIButton for callers through
 * facebookLogin.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionKisyuhenFront : MonoBehaviour
	{
		[SerializeField]
		UIInput _password01;
		public string Password01
		{
			get { return _password01.value; }
			set { _password01.value = value.ToString(); }
		}
		[SerializeField]
		UIInput _password02;
		public string Password02
		{
			get { return _password02.value; }
			set { _password02.value = value.ToString(); }
		}
		[SerializeField]
		SimUIButton _setupButton;
		public SimUIButton setupButton
		{
			get { return _setupButton; }
		}

	    [SerializeField]
	    UILabel _changeID;

	    SimUIButton mFacebookBtn;
	    public SimUIButton facebookLogin
	    {
	        get { return mFacebookBtn; }
	    }
	    [SerializeField]
	    GameObject mFacebookBtnRoot;

		void Awake()
		{
	        // The account id is shown as plain text in the change-id label.
	        _changeID.text = DRAROTEC.SysAccount.accountId.ToString();

	        // The button is created only when no reference is held yet, so it is not instantiated
	        // twice for the same instance.
	        if (null == mFacebookBtn)
	        {
	            var bundleInfo = DRAROTEC.SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/FacebookLoginButton.prefab");
	            var obj = bundleInfo.prefab;
	            mFacebookBtn = obj.InstantiateAsChild(mFacebookBtnRoot.transform, Vector3.zero).GetComponent<SimUIButton>();
	        }

		}

		public void Setup()
		{

		}
	}
}
