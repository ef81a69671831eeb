/*
 * Loads two prefabs asynchronously, the notice-settings panel and a background, and creates an
 * instance of each under this panel's id once both have finished loading. cmdCreate works in
 * phases: phase 0 starts one load for each ResourceType value below Num, and phase 1 returns on
 * every call until all of them report isDone. release_ destroys both instances and sets the fields
 * to null, so calling it from both cmdRelease and OnDestroy does nothing the second time.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// パネル：おしらせ設定
	/// </summary>
	public class SimNoticeSetupView : SimPanelView
	{
		/// <summary>
		/// Holds one request for each ResourceType value below Num, indexed by that value; phase 0
		/// of cmdCreate fills it.
		/// </summary>
		private DRAROTEC.SysResourceRequest[] requests_ = null;

		private SimUINoticeSetup noticeSetup_;
		private GameObject bgObject_ = null;

		/// <summary>
		/// リソース種別。
		/// </summary>
		private enum ResourceType
		{
			/// <summary>
			/// These values index both requests_ and ResourceNames, so this order must match the
			/// order of the paths; Num is the count (2), not a resource.
			/// </summary>
			NoticeSetup = 0,
			BG,
			Num,
		}

		/// <summary>
		/// リソース名
		/// </summary>
		private string[] ResourceNames = {
			"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionNoticeSetup.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Top/SimBg.prefab"
		};

		/// <summary>
		/// おしらせ設定パネル
		/// </summary>
		public SimUINoticeSetup NoticeSetup
		{
			get{ return noticeSetup_; }
		}

		/// <summary>
		/// 生成
		/// </summary>
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				// リソースの生成要求
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i] = DRAROTEC.SysResourceLoader.Load(
						ResourceNames[i], 
						DRAROTEC.SysResourceLoadType.Async);
				}

				phase++;
				break;
			case 1:
				// リソースの読み込み待ち
				for(int i = 0; i < (int)ResourceType.Num; ++i)
				{
					// Returning leaves phase at 1, so the next call checks every request again.
					if(!requests_[i].isDone) { return; }
				}
				
				// インスタンス生成
				noticeSetup_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.NoticeSetup].prefab).GetComponent<SimUINoticeSetup>();
				bgObject_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.BG].prefab);

				// 終了
				Done();
				break;
			}
		}

		/// <summary>
		/// 解放
		/// </summary>
		public override void cmdRelease()
		{
			release_();

			// 標準解放
			Done();
		}

		/// <summary>
		/// decimation object
		/// </summary>
		protected override void OnDestroy()
		{
			release_();

			base.OnDestroy();
		}

		/// <summary>
		/// 保有リソースの解放
		/// </summary>
		protected void release_()
		{
			if(noticeSetup_ != null)
			{
				// インスタンスの解放
				GameObject.Destroy(noticeSetup_.gameObject);
				noticeSetup_ = null;
			}
			if(bgObject_ != null)
			{
				GameObject.Destroy(bgObject_);
				bgObject_ = null;
			}
		}
	}
}
