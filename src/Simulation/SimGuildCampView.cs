/*
 * Builds the guild camp's bottom interface: a guild name plate, a chat log window with a scroll
 * view, and a chat input plate, all loaded asynchronously in cmdCreate. After creation the owning
 * window fills the log through SetChat, which turns the chat list held in the guild manager into
 * at most six scroll cells. OpenLogWindow and CloseLogWindow switch the log between two anchor
 * layouts and show the chat input only while it is open. release_ destroys whatever was created
 * and clears each field, so repeat calls do nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
	public class SimGuildCampView : SimPanelView
	{
		/// <summary>
		/// Values index both requests_ and ResourceNames, so their orders must match; the cell
		/// prefab is kept loaded for later use by CreateScrollCell.
		/// </summary>
		private enum ResourceType
		{
			SimGuildName,
			SimGuildLogWindow,
			SimGuildLogCell,
			SimGuildChatInput,
			Num
		}

		private SysResourceRequest[] requests_;

		private SimUIGuildNamePlate mGguildNamePlate;
		private SimUIGuildLog mGguildLog;
		private bool mIsLogWindowOpen;
		private SimUIScrollView mLogScrollView;

		private SimUIChatInput mChatInput;

		/// <summary>
		/// Cells built by the last full rebuild, in list order; CreateScrollCell reuses them when
		/// asked to update.
		/// </summary>
		private List<SimUIGuildLogCellText> mLogCellList = new List<SimUIGuildLogCellText>();
		
		private string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildNamePlate.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Log/SimGuildLogWindow.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Log/SimGuildLogCellText.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Log/SimGuildChatPlate.prefab",			
		};

		public SimUIGuildLog guildLog 	{ get { return mGguildLog; } }
		public SimUIChatInput chatInput {get {return mChatInput;}}

		public bool IsLogWindowOpen
		{
			get{ return mIsLogWindowOpen;}
			set{ mIsLogWindowOpen = value;}
		}
		
		public override void cmdCreate()
		{
			// リソースのロード/読み込み状態をチェック.
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				SetDepth( -190 );
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( int i = 0;  i < (int)ResourceType.Num; ++i )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			// Stays in this phase, returning without Done, until all four requests report isDone.
			case 1:
				for( int i = 0; i < (int)ResourceType.Num; ++i )
				{
					if( requests_[i].isDone == false )
					{
						return;
					}
				}
				{
					// ギルド名プレート
					mGguildNamePlate = SysUIPanelManager
						.Instantiate2d( panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.SimGuildName].prefab )
						.GetComponent<SimUIGuildNamePlate>();
					// Reads the guild name from the guild manager, so the guild data must already
					// be stored there before this view is created.
					mGguildNamePlate.Setup( SimParamManager.guildManager.guildData.guildName );
					
					// ログウィンドウ
					mGguildLog = SysUIPanelManager
						.Instantiate2d( panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.SimGuildLogWindow].prefab )
						.GetComponent<SimUIGuildLog>();

					// The log starts closed, with its window sprite's collider turned off.
					mIsLogWindowOpen = false;
					mGguildLog.windowSprite.collider.enabled = false;
					
					mGguildLog.scrollView.cellPadding = 5.0f;
					mGguildLog.scrollView.panel.depth = -180;
					
					//  チャット入力窓
					mChatInput = SysUIPanelManager
						.Instantiate2d( panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.SimGuildChatInput].prefab )
						.GetComponent<SimUIChatInput>();
					
					mChatInput.Setup();
					// The chat input is set up but hidden; it is shown only when the log window
					// opens.
					mChatInput.gameObject.SetActive( false );
				}
				Done();
				break;
			}
		}
		

		public override void cmdShow()
		{
			SelfCommand( base.cmdShow, args );
			Done();
		}
		
		public override void cmdRelease()
		{
			release_();
			Done();
		}
		
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		
		protected void release_()
		{
			if( mGguildNamePlate != null )
			{
				GameObject.Destroy( mGguildNamePlate.gameObject );
				mGguildNamePlate = null;
			}

			if( mGguildLog != null )
			{
				GameObject.Destroy( mGguildLog.gameObject );
				mGguildLog = null;
			}

			if( mChatInput != null )
			{
				GameObject.Destroy( mChatInput.gameObject );
				mChatInput = null;
			}

			if( mLogScrollView != null )
			{
				GameObject.Destroy( mLogScrollView.gameObject );
				mLogScrollView = null;
			}
		}

		/// <summary>
		/// Does nothing when there are no chat messages. Otherwise the scroll view wraps over every
		/// message while only min(6, count) cells are built: with 20 messages WrapCell gets 20 and
		/// 6 cells are made; with 3 messages, 3 cells are made.
		/// </summary>
		public void SetChat(bool update = false)
		{
			if( SimParamManager.guildManager.guildChatList == null
			   || SimParamManager.guildManager.guildChatList.Length == 0 )
			{
				return;
			}
			
			var chatCount = SimParamManager.guildManager.guildChatList.Length;
			mGguildLog.scrollView.WrapCell( true, chatCount );
			
			var maxNum = Math.Min( 6, chatCount );
			CreateScrollCell( maxNum, update );
		}

		/// <summary>
		/// With update set, the existing cells are reused when mLogCellList holds at least num
		/// cells from an earlier build; otherwise the cells are rebuilt.
		/// </summary>
		public void CreateScrollCell( int num, bool update )
		{
			// Reuse only works when enough cells exist; each cell is set up again for its current
			// listIndex rather than a new index.
			if( update && mLogCellList.Count >= num )
			{
				for( int i = 0; i < num; ++i )
				{
					mLogCellList[i].OnWrapSetup( i, mLogCellList[i].listIndex );
				}
			}
			else
			{
				// A full rebuild clears the scroll view's cells and the local list first, then
				// binds cell i to message i.
				mGguildLog.scrollView.ClearCells( true );
				mLogCellList.Clear();
				
				for( int i = 0; i < num; ++i )
				{
					mLogCellList.Add( requests_[(int)ResourceType.SimGuildLogCell].prefab
				                 .InstantiateAsChild( mGguildLog.scrollView.transform )
				                 .GetComponent<SimUIGuildLogCellText>()
				                 );
					// Each cell shows the sender's name, the message and the post time, converted
					// from Unix time by SysUIUtil.UnixTime2Day.
					mLogCellList[i].SetCell( SimParamManager.guildManager.guildChatList[i].userName,
					                        SimParamManager.guildManager.guildChatList[i].message,
					                        SysUIUtil.UnixTime2Day( SimParamManager.guildManager.guildChatList[i].putTime )
					                        );
					
					var cell = mLogCellList[i].GetComponent<SimUICell>();
					mGguildLog.scrollView.AddCell( cell );
				}
				// The position is reset once, after every cell has been added.
				mGguildLog.scrollView.ResetPosition();
			}
		}

		/// <summary>
		/// Does nothing if the log is already open; otherwise it anchors the window in its open
		/// layout and shows the chat input.
		/// </summary>
		public void OpenLogWindow()
		{
			if( !IsLogWindowOpen )
			{
				IsLogWindowOpen = true;
				guildLog.windowSprite.SetAnchor(panel.gameObject, 10, 270, -10, -110);
				mChatInput.Setup();
				mChatInput.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Acts as a toggle: when the log is closed this opens it instead, so the one close button
		/// both opens and closes the window.
		/// </summary>
		public void CloseLogWindow()
		{
			if( IsLogWindowOpen )
			{
				IsLogWindowOpen = false;
				guildLog.windowSprite.SetAnchor(panel.gameObject, 10, 215, -10, -610);
				mChatInput.Setup();
				mChatInput.gameObject.SetActive(false);
			}
			else
			{
				OpenLogWindow();
			}
		}
	}
}
