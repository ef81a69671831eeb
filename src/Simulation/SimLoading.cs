/*
 * Shows a delayed loading indicator driven by a reference count. Show and Hide adjust the count,
 * and each Update adds unscaled time while the count is positive and ignoreLoading is off. Once
 * that time exceeds _waitCount the indicator is created, and it is destroyed as soon as either
 * condition fails. Setup must run first, since Update does nothing until the prefab has been
 * loaded. The download flag only picks which text the label shows, while ShowTips and HideTips
 * separately own at most one tips sequence, which is also destroyed with the singleton.
 */
using UnityEngine;

using DRAROTEC;


namespace Simulation
{
	/// <summary>
	/// ローディング.
	/// </summary>
	public class SimLoading : SysSingletonBase<SimLoading>
	{
	//====================================================================================
	// Public methods.
	//====================================================================================

		/// <summary>
		/// ローディング処理を起動する.
		/// </summary>
		/// <param name="immediate">trueならローディングの遅延処理が中断されて即確認される.</param>
		public static void	Show( bool immediate = false )
		{
			// Each Show should be paired with a Hide; with nested callers the indicator stays up
			// until the last one hides.
			refCount ++;
			if ( immediate ) {
				// Setting the timer to the threshold skips the wait: the display test is strictly
				// greater-than, so the next Update's added frame time pushes it over and shows the
				// indicator.
				instance.counter_ = instance._waitCount;
			}
		}
		/// <summary>
		/// ローディング処理を停止する.
		/// </summary>
		public static void	Hide()
		{
			refCount --;
			// The clamp keeps an extra Hide from driving the count negative, which would otherwise
			// swallow a later Show.
			if ( refCount < 0 ) {
				refCount = 0;
			}
		}

		/// <summary>
		/// ローディング処理のカウンタ.
		/// </summary>
		public static int	refCount
		{
			get { return instance.refCount_; }
			set { instance.refCount_ = value; }
		}
		/// <summary>
		/// trueにすることでローディング処理が強制無視.
		/// </summary>
		public static bool	ignoreLoading
		{
			get { return instance.ignoreLoading_; }
			set { instance.ignoreLoading_ = value; }
		}

		/// <summary>
		/// ダウンロード中か.
		/// </summary>
		public static bool	download
		{
			get { return instance.download_; }
			set { instance.download_ = value; }
		}
		/// <summary>
		/// セットアップ.
		/// </summary>
		public static void	Setup()
		{
			instance.setup_();
		}


		/// <summary>
		/// loading表示.
		/// </summary>
		public static void ShowTips(SimLoadingTipsType loadingType)
		{
			// A second call while a sequence already exists is ignored, even if it asks for a
			// different type.
			if (instance.tips_ == null) {
				instance.tips_ = new SimSeqLoadingTip(loadingType);
			}
		}
		/// <summary>
		/// loading非表示.
		/// </summary>
		public static void HideTips()
		{
			if (instance.tips_ != null) {
				instance.tips_.Destroy();
				instance.tips_ = null;
			}
		}

	//====================================================================================
	// Private methods.
	//====================================================================================
		/// <summary>
		/// セットアップ.
		/// </summary>
		private void	setup_()
		{
			if ( isSetup_ ) {
				return;
			}
			// The flag is set before loading, so repeated Setup calls load the prefab only once.
			isSetup_ = true;

			prefabLoading_ = SysResourceLoader.LoadImmediate( "Assets/Common Assets/Interfaces/Prefabs/Loading/Common_Loading.prefab" ).asset as GameObject;
		}

		/// <summary>
		/// release.
		/// </summary>
		protected override void	OnSingletonDestroy()
		{
			release_();
			if (tips_ != null) {
				tips_.Destroy();
				tips_ = null;
			}
		}

	//====================================================================================
	// Unity methods.
	//====================================================================================

		/// <summary>
		/// 更新.
		/// </summary>
		void Update()
		{
			if ( ! isSetup_ ) {
				return;
			}

			if ( ignoreLoading || refCount <= 0 ) {
				counter_ = 0;
			}
			else {
				// Unscaled time keeps the delay running when Time.timeScale is zero. For example,
				// with _waitCount 0.5 at 60 fps the indicator appears after about 31 frames (31 ×
				// 0.0167 ≈ 0.517).
				counter_ += Time.unscaledDeltaTime;
			}
			updateDisplay_( counter_ > _waitCount );
		}

		/// <summary>
		/// 描画状態の更新.
		/// </summary>
		private void	updateDisplay_( bool isDisplay )
		{
			if ( isDisplay ) {
				// ローディングが無ければ作る.
				if ( goLoading_ == null ) {
					goLoading_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.System, SysUIAnchorType.BottomLeft, prefabLoading_ );
					// The label is cached with the object, and its text is rewritten on every
					// displayed frame, so changing download updates the wording live.
					label_ = goLoading_.GetComponentInChildren<UILabel>();
				}

				// 文言取得.
				if( download_ ){
					label_.text = SysTextData.GetText("loading_download");
				} else {
					label_.text = SysTextData.GetText("loading_connect");
				}
			}
			// loading非表示処理.
			if ( ! isDisplay ) {
				// This runs every frame while hidden; release_ does nothing once the object is
				// gone.
				release_();
			}
		}

		/// <summary>
		/// オブジェクトの破棄.
		/// </summary>
		private void	release_()
		{
			if ( goLoading_ != null ) {
				Destroy( goLoading_ );
				goLoading_ = null;
			}
		}

	//====================================================================================
	// Private/protected buffers.
	//====================================================================================

		[SerializeField]	private float		_waitCount				= 0.5f;				//!< 表示まで待つ時間(秒).

		int									refCount_				= 0;				//!< ローディング処理カウンタ.
		bool								ignoreLoading_			= false;			//!<	true:ローディング出さない.
		/// <summary>
		/// Reset to zero whenever loading is not requested, so each new request waits the full
		/// delay again.
		/// </summary>
		float								counter_				= 0;				//!<	経過時間(秒).

		GameObject							goLoading_				= null;				//!< 生成したローディングオブジェクト.
		bool								download_				= false;			//!< ダウンロード中か.
		UILabel								label_					= null;				//!< 文言.
		GameObject							prefabLoading_			= null;
		bool								isSetup_				= false;
		SimSeqLoadingTip					tips_					= null;				//!< loading.tips.

	}

}	// Simulation.
