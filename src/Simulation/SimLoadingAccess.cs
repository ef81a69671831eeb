namespace Simulation
{
	/// <summary>
	/// Sim操作が終わるまでLoadingを表示し続ける機能を提供.
	/// </summary>
	public class SimLoadingAccess
	{
	//====================================================================================
	// Public methods.
	//====================================================================================

		/// <summary>
		/// デストラクタ.
		/// </summary>
		~SimLoadingAccess()
		{
			// Runs only when the garbage collector finalizes the object, so the release time is
			// not fixed; call Unlock directly to hide promptly.
			Unlock();
			download = false;
		}

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="islock">ロック設定.</param>
		public				SimLoadingAccess( bool islock = false ){
			if(islock){
				Lock();
			}
		}

		/// <summary>
		/// Loading処理のロック.
		/// </summary>
		public void	Lock()
		{
			// lock_ ensures one instance adds at most one reference to the SimLoading count
			// however often Lock is called.
			if ( ! lock_ ) {
				SimLoading.Show();
				lock_ = true;
			}
		}

		/// <summary>
		/// ダウンロードロック.
		/// </summary>
		public bool download
		{
			set {
				// Writes to the shared flag only on change; the last instance to write decides the
				// wording for all.
				if( download_ != value ){
					download_ = value;
					SimLoading.download = value;
				}
			}
		}

		/// <summary>
		/// Loading処理のアンロック.
		/// </summary>
		public void	Unlock()
		{
			if ( lock_ ) {
				SimLoading.Hide();
				lock_ = false;
			}
		}

	//====================================================================================
	// Private/protected buffers.
	//====================================================================================

		bool						lock_				= false;		//!< lockしているか.
		bool						download_			= false;		//!< true:ダウンロードロック.
	}

}	// Simulation.
