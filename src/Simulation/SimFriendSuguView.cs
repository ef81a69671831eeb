//
// フレンドすぐ触れるページ: すぐ触れる画面
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンドすぐ触れるページ: すぐ触れる画面のビュークラス
	/// </summary>
	public class SimFriendSuguView : SimPanelView
	{
		/// <summary>
		/// cmdCreate builds each prefab path from the member name. For example, SimFriendLoading
		/// loads ".../Friend/SimFriendLoading.prefab", so renaming a member changes which asset is
		/// loaded.
		/// </summary>
		private enum ResourceType
		{
			SimFriendSuguTap = 0,		// ボタン
			SimFriendLoading,				// ロード画面
			SimFriendTitle,					// タイトル
			Num,
		}

		private SysResourceRequest[] requests_;					// ロードリクエスト
		private SimUIFriendSuguTap dialog_;					// ダイアログ
		private SimUIFriendLoading loading_;			// ロード画面
		private SimUIFriendTitle title_;							// タイトル

		public SimUIFriendSuguTap dialog { get { return dialog_; } }
		public SimUIFriendLoading loading { get { return loading_; } }
		public SimUIFriendTitle title { get { return title_; } }

		/// <summary>
		/// This setter is write-only and dereferences loading_, so it may be used only after
		/// cmdCreate has finished.
		/// </summary>
		public bool showLoading { 
			set {
				loading_.gameObject.SetActive(value);
			}
		}

		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// UI生成
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Friend/" + ((ResourceType)i).ToString() + ".prefab", SysResourceLoadType.Async);
					}
					phase++;
					break;

				case 1:
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						if (!requests_[i].isDone)
						{
							return;
						}
					}
					dialog_ = (SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.SimFriendSuguTap].prefab)).GetComponent<SimUIFriendSuguTap>();
					// The loading overlay and title go on the Dialog panel rather than this view's
					// panel. The overlay starts hidden until a search shows it.
					loading_ = (SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.Center, requests_[(int)ResourceType.SimFriendLoading].prefab)).GetComponent<SimUIFriendLoading>();
					loading_.gameObject.SetActive(false);
					title_ = (SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.SimFriendTitle].prefab)).GetComponent<SimUIFriendTitle>();
					Done();
					break;
			}
		}

		/// <summary>
		/// UI解放
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		/// <summary>
		/// 解放処理
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// 解放
		/// </summary>
		protected void release_()
		{
			if (dialog_ != null)
			{
				GameObject.Destroy(dialog_.gameObject);
				dialog_ = null;
			}
			if (loading_ != null) {
				GameObject.Destroy(loading_.gameObject);
				loading_ = null;
			}
			if (title_ != null)
			{
				GameObject.Destroy(title_.gameObject);
				title_ = null;
			}
			// Besides destroying the instances, release_ unloads every request's asset. Clearing
			// requests_ makes a second call, from OnDestroy after cmdRelease, skip this block.
			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; i++)
				{
					// Every entry is non-null once phase 0 of cmdCreate has run, which is the only
					// way requests_ becomes non-null.
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
