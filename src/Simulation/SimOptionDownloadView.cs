/*
 * Loads the download display prefab and instantiates it into this view's panel. Phase 0 starts the
 * async load and falls straight into phase 1, so a load that is already done completes in the same
 * call. Otherwise phase 1 returns early on each call until the load is ready. cmdRelease and
 * OnDestroy both use release_, which destroys the instance and nulls the field.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionDownloadView : SimPanelView
	{
		//!	@brief 使用リソース
		enum ResourceType
		{
			SimOptionDownload,		//!< ダウンロード表示
			Num,
		}

		//!	@brief リソースリクエスト配列
		DRAROTEC.SysResourceRequest[]	requests_;

		//!	@brief ダウンロード表示計
		SimUIOptionDownload	download_;

		/// <summary>
		/// ダウンロード表示計の取得
		/// </summary>
		public SimUIOptionDownload download { get { return download_; } }

		//! @brief 生成コマンドの実部
		public override void cmdCreate()
		{
			switch(phase) {
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				requests_[(int)ResourceType.SimOptionDownload]		= DRAROTEC.SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Download/SimOptionDownload.prefab", DRAROTEC.SysResourceLoadType.Async);
				// Falling through avoids spending an extra call before the first readiness check.
				goto case 1;

			case 1:
				// Setting the phase here makes later calls resume at the wait instead of issuing
				// the load again.
				phase = 1;
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						return;		// 再入する必要はないので return で抜ける
					}
				}
				download_= DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,
										   DRAROTEC.SysUIAnchorType.CenterScale,
										   requests_[(int)ResourceType.SimOptionDownload].prefab).GetComponent<SimUIOptionDownload>();
				Done();
				break;
			}
		}

		//! @brief 表示コマンドの実部
		public override void cmdShow()
		{
			// Passes the whole argument array to the base show command and then finishes.
			SelfCommand(base.cmdShow, args);
			Done();
		}
		
		//! @brief オブジェクト消去の実部
		public override void cmdRelease()
		{
			release_ ();		// 後処理 。
			Done();
		}

		//! @brief オブジェクト消去の実部
		protected override void OnDestroy()
		{
			release_ ()	;		// 後処理 。
			base.OnDestroy ();	// オブジェクト終了処理
		}

		//! @brief オブジェクト後始末
		protected void release_()
		{
			// The null check lets both cmdRelease and OnDestroy call this without a double
			// destroy.
			if(download_!=null){
				GameObject.Destroy(download_.gameObject);
				download_=null;
			}
		}
	}
}
