/*
 * Builds the scrollable quest genre picker. cmdCreate is a phased command: it loads three prefabs
 * asynchronously, puts a background and a scroll view on the panel, then fills the scroll view
 * with genre cells from QuestGenreList, which must be assigned before the CREATE_SCROLL_VIEW phase
 * runs. cmdShow shows the panel and sets its depth. cmdRelease and OnDestroy both go through
 * Release to destroy the created objects and unload the requests. The created cells are exposed
 * through CellQuestGenreList so the owning window can hook their buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// クエストジャンル一覧表示Viewクラス.
	public class SimQuestGenreListSelectView : SimPanelView
	{
		private enum CommandCreatePhase
		{
			INIT = 0,
			RESOURCE_WAIT,
			CREATE_SCROLL_VIEW,
			SET_SCROLL_VIEW,
			DONE,
		}

		private enum CommandShowPhase
		{
			INIT = 0,
			DONE,
		}

		//表示設定用定義
		private const int SCROLL_VIEW_DEPTH = 110;
		/// <summary>
		/// Caps how many cells are built at once. With 10 genres only 6 cells are created, while
		/// WrapCell is still given the full count of 10.
		/// </summary>
		private const int MAX_DISP_SCROLL_CELL = 6;

		// リソース名リスト.
		private string[] ResourceNames = 
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/ListSelect/SimQuestGenreListSelectBar.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/ListSelect/SimQuestListSelectBG.prefab",
		};

		// 使用するリソースの種類.
		private enum ResourceType
		{
			SCROLL_VIEW = 0,
			CELL,
			BG_WINDOW,
			SIZE_OF,
		}

		private SysResourceRequest[] mRequests;				// リソースのロードクラス.
		private GameObject mScrollViewObject;							// スクロール用のオブジェクト.
		private GameObject mBGScrollViewObject;							// スクロール用オブジェクトを乗せるオブジェクト.
		private SimUIScrollView mScrollView;								// スクロール用コンポーネント.
		private int mCellNum;												// セルの数.
		private List<SimJsonQuestGenreList> mQuestGenreList					// ジャンルリスト保存用.
			= new List<SimJsonQuestGenreList>();
		private List<SimQuestGenreListSelectCellBar> mCellQuestGenreList	// ジャンル一覧ポップアップ用のセル
			= new List<SimQuestGenreListSelectCellBar>();

		private SimUIEmptyMessage mEmptyMessage_;							// 空のメッセージ表示.

		//セルのゲッター
		public List<SimQuestGenreListSelectCellBar> CellQuestGenreList
		{
			get { return mCellQuestGenreList; }
		}

		//ジャンル一覧のゲッター
		public List<SimJsonQuestGenreList> QuestGenreList
		{
			get { return mQuestGenreList; }
			set { mQuestGenreList = value; }
		}

		// 空のメッセージを追加する.
		public void AddMessage( SimEmptyMessageType messageType )
		{
			if( mEmptyMessage_ != null )
			{
				return;
			}
			
			mEmptyMessage_ = SimUIEmptyMessage.AddMessage(mScrollView, messageType);
		}
		
		//作成用コマンド
		public override void cmdCreate()
		{
			switch ((CommandCreatePhase)phase)
			{
			case CommandCreatePhase.INIT:

				// Makes one request per ResourceType entry below SIZE_OF, indexed by the enum, so
				// ResourceNames must stay in the same order as ResourceType.
				mRequests = new SysResourceRequest[(int)ResourceType.SIZE_OF];
				for( int i = 0; i < (int)ResourceType.SIZE_OF; i++ )
				{
					mRequests[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				
				phase = (int)CommandCreatePhase.RESOURCE_WAIT;
				break;
			case CommandCreatePhase.RESOURCE_WAIT:
				
				// すべてのリソースの読み込みが完了するのを待つ.
				for( int i = 0; i < (int)ResourceType.SIZE_OF; i++ )
				{
					// If any request is still loading, this returns without changing the phase, so
					// the next call to cmdCreate checks all three again.
					if (!mRequests[i].isDone)
					{
						return;
					}
				}
				
				//BG作成
				mBGScrollViewObject = SysUIPanelManager.Instantiate2d( 
					panelId,
					SysUIAnchorType.Center,
					mRequests[(int)ResourceType.BG_WINDOW].prefab);
				//UIのスクロールビューを作成する
				mScrollViewObject = SysUIPanelManager.Instantiate2d(
					panelId,
					SysUIAnchorType.Center,
					mRequests[(int)ResourceType.SCROLL_VIEW].prefab);
				//必要なコンポーネントを作成する
				mScrollView = mScrollViewObject.GetComponent<SimUIScrollView>();
				mScrollView.panel.depth = 111;
				
				phase = (int)CommandCreatePhase.CREATE_SCROLL_VIEW;
				break;
			case CommandCreatePhase.CREATE_SCROLL_VIEW:
				
				// Clears the stored cells and the scroll view's cells before rebuilding, so
				// running this phase again does not keep cells from an earlier build.
				CellQuestGenreList.Clear ();
				//セルを破棄する
				mScrollView.ClearCells (true);
				
				//セルの上限時数を決定する
				mScrollView.WrapCell (true, QuestGenreList.Count);
				//同時作成する
				mCellNum = Math.Min (MAX_DISP_SCROLL_CELL, QuestGenreList.Count);
				// Cell i is bound to list index i, so the first mCellNum genres are shown first;
				// an empty list creates no cells.
				for (int i = 0; i < mCellNum; i++) {
					//セル作成
					
					GameObject obj = SysUIPanelManager.Instantiate2d (
						panelId,
						SysUIAnchorType.Center,
						mRequests [(int)ResourceType.CELL].prefab);
					SimQuestGenreListSelectCellBar script = obj.GetComponentInChildren<SimQuestGenreListSelectCellBar> ();
					//スクロールビューにセットする
					script.Setup (mQuestGenreList, i, i);
					mScrollView.AddCell (script);
					//リストに保存する
					mCellQuestGenreList.Add (script);
				}
				
				// With no genres, the scroll view gets the empty message instead of cells.
				// AddMessage ignores further calls while a message is already held.
				if( mQuestGenreList.Count <= 0 )
				{
					AddMessage(SimEmptyMessageType.filter_quest_genre_list);
				}
				
				phase = (int)CommandCreatePhase.SET_SCROLL_VIEW;
				break;
			case CommandCreatePhase.SET_SCROLL_VIEW:
				
				mScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.QuestFilter);
				mScrollView.ResetPosition( );

				phase = (int)CommandCreatePhase.DONE;
				break;		
			case CommandCreatePhase.DONE:
				
				Done(null);
				break;
			}
		}
		
		//表示用コマンド
		public override void cmdShow()
		{
			switch ((CommandShowPhase)phase)
			{
			case CommandShowPhase.INIT:
				
				// Shows the panel first, then sets the depth of the panel found by panelId to
				// SCROLL_VIEW_DEPTH (110).
				base.ShowPanel();
				
				//depth のセット
				{
					UIPanel panel = SysUIPanelManager.GetPanel(panelId).panel;
					panel.depth = SCROLL_VIEW_DEPTH;
				}
				
				phase = (int)CommandShowPhase.DONE;
				break;
			case CommandShowPhase.DONE:
				
				// Runs the base show command as a sub-command before finishing.
				SelfCommand(base.cmdShow, args);
				Done(null);
				break;
			}
		}

		// 内部リソースの破棄.
		public override void cmdRelease()
		{
			Release();
			Done(null);
		}
		
		// デストローイ.
		protected override void OnDestroy()
		{
			Release();
			
			base.OnDestroy();
		}

		/// <summary>
		/// Shared by cmdRelease and OnDestroy. Each object is nulled after it is destroyed, so a
		/// second call skips it.
		/// </summary>
		protected void Release()
		{
			mCellQuestGenreList.Clear();
			
			if( mScrollViewObject != null )
			{
				Destroy( mScrollViewObject );
				mScrollViewObject = null;
				mScrollView = null;
			}
			
			if( mBGScrollViewObject != null )
			{
				Destroy( mBGScrollViewObject );
				mBGScrollViewObject = null;
			}
			
			if (mRequests != null)
			{
				for( int i = 0; i < (int)ResourceType.SIZE_OF; i++ )
				{
					mRequests[i].UnloadAsset();
				}
				mRequests = null;
			}
	
			if( mEmptyMessage_ != null )
			{
				SimUIEmptyMessage.RemoveMessage(mScrollView, mEmptyMessage_);
				mEmptyMessage_ = null;
			}
		}
		
	}	// SimQuestGenreListSelectViewクラス.

}	// Simulation名前空間.
