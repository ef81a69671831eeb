//
// フレンドID検索画面:ビュークラス
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンドID検索画面のビュークラス
	/// </summary>
	public class SimFriendSearchView : SimPanelView
	{
		/// <summary>
		/// Each value indexes both requests_ and ResourceNames, so the order here must match the
		/// path order there. Num is the count that sizes the request array and bounds the load
		/// loops.
		/// </summary>
		private enum ResourceType
		{
			Dialog = 0,				// ダイアログ
			Title,					// タイトル
			Num,
		}
		/// <summary>
		/// These are asset paths in ResourceType order. cmdCreate reads the first Num entries by
		/// index.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendIDsearch.prefab",			// ダイアログ
			"Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendTitle.prefab",			// タイトル
		};

		/// <summary>
		/// Holds one async load per ResourceType. It is filled in phase 0 of cmdCreate and read in
		/// phase 1.
		/// </summary>
		private SysResourceRequest[] requests_;					// ロードリクエスト
		private SimUIFriendSearchDialog dialog_;						// ダイアログ
		private SimUIFriendTitle title_;										// タイトル

		public SimUIFriendSearchDialog dialog { get { return dialog_; } }
		public SimUIFriendTitle title { get { return title_; } }

		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// UI生成
		/// </summary>
		public override void cmdCreate()
		{
			// cmdCreate is called again until it reports Done. Phase 0 starts every load at once.
			// Phase 1 returns early on any pending request, and only when all are finished does it
			// instantiate the prefabs.
			switch (phase)
			{
				case 0:
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}
					phase++;
					break;

				case 1:
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						if (!requests_[i].isDone)
						{
							// Phase is not advanced here, so the next call checks all requests
							// again.
							return;
						}
					}
					// The dialog is centred on this view's panel and the title is anchored
					// top-left. Both exist only after this step, so the dialog and title getters
					// return null before then.
					dialog_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Dialog].prefab).GetComponent<SimUIFriendSearchDialog>();
					title_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.Title].prefab).GetComponent<SimUIFriendTitle>();
					Done(null);
					break;
			}
		}

		/// <summary>
		/// UI解放
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done(null);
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
			// release_ runs from both cmdRelease and OnDestroy. Each null check followed by
			// clearing the field makes a second call do nothing.
			if (dialog_ != null)
			{
				GameObject.Destroy(dialog_.gameObject);
				dialog_ = null;
			}
			if (title_ != null)
			{
				GameObject.Destroy(title_.gameObject);
				title_ = null;
			}
		}
	}
}
