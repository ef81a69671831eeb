//
// フレンド: トップ画面
//
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// フレンド: トップ画面のビュークラス
	/// </summary>
	public class SimFriendTopView : SimPanelView
	{
		/// <summary>
		/// Indexes both requests_ and ResourceNames, so the two must stay in the same order.
		/// </summary>
		private enum ResourceType
		{
			ScrollView = 0,					// スクロールビュー
			Cell,										// セル
			Title,									// フレンドタイトルUI
			Num,
		}
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",			// スクロールビュー
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",						// ボタンセル
			"Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendTitle.prefab",	// フレンドタイトルUI
		};

		private SysResourceRequest[] requests_;					// ロードリクエスト

		private GameObject goScrollView_;									// スクロールビュー
		private SimUIScrollView scrollView_;							// スクロールビュー

		/// <summary>
		/// Holds one cell per SimFriendTopCellType in enum order, so cells_[i] is the cell for type
		/// i. The list is empty until cmdCreate phase 1.
		/// </summary>
		private List<SimUICellText> cells_ = new List<SimUICellText>();	// セルリスト
		public List<SimUICellText> cells { get { return cells_; } }

		/// <summary>
		/// Depends on cells_ being filled in enum order. It throws if called before cmdCreate.
		/// </summary>
		public SimUICellText GetCell(SimFriendTopCellType type)
		{
			return cells[(int)type];
		}

		public SimFriendTopView()
		{
		}

		private GameObject goFriendTitle_;										// フレンドタイトルUI
		private SimUIFriendTitle friendTitle_;										// フレンドタイトルUI
		public SimUIFriendTitle frendTitle { get { return friendTitle_; } }	


		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// UI生成
		/// </summary>
		public override void cmdCreate()
		{
			// Phase 0 starts the loads. Phase 1 waits for them and then creates the scroll view,
			// one cell per type, and the title. Phases 2 and 3 anchor and reset the scroll view on
			// separate calls before Done.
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
							return;
						}
					}
					goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
					scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
					scrollView_.autoCentering = true;

					for (int i = 0; i < (int)SimFriendTopCellType.Num; i++)
					{
						SimUICellText cell = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellText>();
						// The label key is "friend_top_" plus the lowercased enum name, so a
						// member named Search would read "friend_top_search".
						cell.labelText.text = SysTextData.GetText("friend_top_" + ((SimFriendTopCellType)i).ToString().ToLower());
						// buttonNo equals the cell type index, so a press reports which
						// SimFriendTopCellType was chosen.
						cell.button.buttonNo = i;
						scrollView_.AddCell(cell);
						cells_.Add(cell);
					}

					// フレンドタイトル
					goFriendTitle_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.Title].prefab);
					friendTitle_ = goFriendTitle_.GetComponent<SimUIFriendTitle>();
					phase++;
					break;

				case 2:
					scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
					phase++;
					break;

				case 3:
					scrollView_.ResetPosition();
					Done();
					break;
			}
		}

		/// <summary>
		/// 表示中
		/// </summary>
		public override void cmdShow()
		{
			// The cell at index 2 (the third SimFriendTopCellType) shows the friend request count
			// as its badge. This requires cmdCreate to have filled cells_.
			cells_[2].batch = SimParamManager.jsonHome.userParam.friendRequest;
			SelfCommand(base.cmdShow, args);
			Done();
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
			// Every block tests and then clears its field, so release_ can safely run twice, from
			// cmdRelease and then from OnDestroy.
			if (goScrollView_ != null)
			{
				GameObject.Destroy(goScrollView_);
				goScrollView_ = null;
			}

			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; i++)
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}

			if (goFriendTitle_ != null)
			{
				GameObject.Destroy(goFriendTitle_);
				goFriendTitle_ = null;
			}
		}
	}
}
