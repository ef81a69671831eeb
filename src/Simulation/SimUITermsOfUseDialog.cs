/*
 * A terms dialog with licence and privacy toggles. Setup sets both toggles from the given values
 * and hooks their change events so that the Yes button is enabled only while both are on. The
 * other buttons are exposed for callers to wire.
 */
namespace Simulation
{
	using DRAROTEC;


	using UnityEngine;

	/// <summary>
	/// ライセンス＆プライバシーポリシードキュメントダイアログ.
	/// </summary>
	public class SimUITermsOfUseDialog : MonoBehaviour
	{
	//====================================================================================
	// Public methods.
	//====================================================================================

		/// <summary>
		/// Refs.
		/// </summary>
		public Animation	Animation		{ get { return mAnimation; } }
		/// <summary>
		/// These return the serialized fields assigned in the Inspector; each is null if nothing
		/// was assigned.
		/// </summary>
		public SimUIButton	YesBtn			{ get { return mYesBtn; } }
		public SimUIButton	NoBtn			{ get { return mNoBtn; } }
		public SimUIButton	LicenceBtn		{ get { return mLicenceBtn; } }
		public SimUIButton	PrivacyBtn		{ get { return mPrivacyBtn; } }
		public UIToggle		LicenceToggle	{ get { return mLicenceToggle; } }
		public UIToggle		PrivacyToggle	{ get { return mPrivacyToggle; } }

		/// <summary>
		/// 初期化.
		/// </summary>
		/// <param name="isLicence">ライセンス確認値.</param>
		/// <param name="isPrivacy">プライバシーポリシー確認値.</param>
		public void Setup( bool isLicence , bool isPrivacy)
		{
			mLicenceToggle.value   = isLicence;
			mPrivacyToggle.value   = isPrivacy;

			// Each toggle change reevaluates the Yes button against both current values.
			EventDelegate.Add( mLicenceToggle.onChange, () => {
				CheckYesButton();
			});
			EventDelegate.Add( mPrivacyToggle.onChange, () => {
				CheckYesButton();
			});

			// Applies the rule once for the initial values, since neither toggle may change before
			// the dialog is used.
			this.CheckYesButton();
		}

	//====================================================================================
	// Private methods.
	//====================================================================================

		/// <summary>
		/// ボタンのチェック.
		/// </summary>
		private void CheckYesButton()
		{
			// 2つとも確認したら、次のボタンをリリース.
			if( mLicenceToggle.value && mPrivacyToggle.value ) {
				// Turning either toggle off disables Yes, so unchecking after agreeing blocks it
				// again.
				mYesBtn.isEnable = true;
			} else {
				mYesBtn.isEnable = false;
			}
		}

	//====================================================================================
	// Private/protected buffers.
	//====================================================================================

		[SerializeField] private Animation				mAnimation     = null;	//!< アニメーション.
		[SerializeField] private SimUIButton			mYesBtn        = null;	//!< 確認ボタン.
		[SerializeField] private SimUIButton			mNoBtn         = null;	//!< 拒否ボタン.
		[SerializeField] private SimUIButton			mLicenceBtn    = null;	//!< ライセンスボタン.
		[SerializeField] private SimUIButton			mPrivacyBtn    = null;	//!< プライバシーポリシーボタン.
		[SerializeField] private UIToggle				mLicenceToggle = null;	//!< ライセンスチェック.
		[SerializeField] private UIToggle				mPrivacyToggle = null;	//!< プライバシーポリシーチェック.
	}
}
