/*
 * Builds the friend search top screen and routes its two entries to other windows.
 * SimFriendSearchTopView loads three prefabs asynchronously and instantiates a scroll view holding
 * two text cells, plus a friend title; it frees them in release_, which is reached from both
 * cmdRelease and OnDestroy. SimFriendSearchTopWindow runs the view's cmdCreate, a home update and
 * the title setup, then arms the cells in cmdInput. OnClickCell turns the pressed cell into a
 * transition to the search window or the battle record window.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation 
{	
	//--------------------------------------------------
	//	フレンド 画面トップのカスタマイズ
	public class SimFriendSearchTopView : SimPanelView 
	{
		/// <summary>
		/// Num is the resource count and sizes ResourceNames and requests_, so the names must stay
		/// in enum order.
		/// </summary>
		private enum ResourceType
		{
			ScrollView,
			Cell,
			Title,
			Num
		}

		// 定数参照
		private string[] ResourceNames = new string[ (int)ResourceType.Num ]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Friend/SimFriendTitle.prefab",
		};
		
		private DRAROTEC.SysResourceRequest[]	requests_;

		private GameObject					goScrollView_;
		
		private SimUIScrollView				scrollView_;

		private GameObject					goFriendTitle_;
		private SimUIFriendTitle			friendTitle_;
		
		/// <summary>
		/// Index i holds the cell built for SimFriendSearchTopCellType value i, which GetCell
		/// relies on.
		/// </summary>
		private List<SimUICellText>		cells_ = new List<SimUICellText>();

		//--------------------------------------------------
		// property

		/** cells */
		public List<SimUICellText> cells{ get{ return this.cells_;	} }

		/** cell */
		public SimUICellText GetCell( SimFriendSearchTopCellType type )
		{
			// Valid only after cmdCreate phase 1 has filled the list in enum order.
			return this.cells[ (int)type ];
		}

		/** friendTitle */
		public SimUIFriendTitle frendTitle{ get{ return this.friendTitle_;	} }

		//--------------------------------------------------
		// コマンド

		/**
		 * 生成
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:		//	リソースロード要求
				this.requests_ = new DRAROTEC.SysResourceRequest[ (int)ResourceType.Num ];
				for( int i=0; i<(int)ResourceType.Num; i++ )
				{
					// All loads start in one step; phase 1 waits for every one of them before
					// instantiating anything.
					this.requests_[i] = DRAROTEC.SysResourceLoader.Load( this.ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
				}
				phase++;
				break;
				
			case 1:		//	リソース待ち
				for( int i=0; i<(int)ResourceType.Num; i++ )
				{
					// Returns with phase unchanged, so the check repeats on the next call until
					// all requests are done.
					if( this.requests_[i].isDone == false ) return;
				}
				this.goScrollView_	= DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, SysUIAnchorType.Center, this.requests_[ (int)ResourceType.ScrollView ].prefab );
				this.scrollView_	= this.goScrollView_.GetComponent<SimUIScrollView>();
				this.scrollView_.autoCentering = true;

				// A count of 2 covers Search and Helper; the loop index serves as the enum value,
				// the list index and the button number.
				for( int i=0; i<2; i++ )	// 検索＋ヘルパー
				{
					SimUICellText cell = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, SysUIAnchorType.Center, this.requests_[ (int)ResourceType.Cell ].prefab ).GetComponent<SimUICellText>();
					
					// The text key is built from the lower-cased enum name; for example, Search
					// gives "friend_search_top_search".
					cell.labelText.text	= SysTextData.GetText( "friend_search_top_" + ((SimFriendSearchTopCellType)i).ToString().ToLower() );
					cell.button.buttonNo = i;
					
					scrollView_.AddCell( cell );
					cells_.Add( cell );
				}
				
				this.goFriendTitle_	= DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, SysUIAnchorType.TopLeft, this.requests_[ (int)ResourceType.Title ].prefab );
				this.friendTitle_	= goFriendTitle_.GetComponent<SimUIFriendTitle>();
				
				phase++;
				break;
				
			case 2:
				this.scrollView_.SetAnchor( DRAROTEC.SysUIPanelManager.GetPanel(this.panelId).transform, SimUIScrollView.AnchorType.Normal );
				phase++;
				break;
				
			case 3:
				this.scrollView_.ResetPosition();
				this.Done(null);
				break;
			}
		}
		/**
		 * 解放
		 */
		public override void cmdRelease()
		{
			release_();

			this.Done(null);
		}

		//--------------------------------------------------
		// イベント系
		
		/**
		 *	終了コール
		 */
		protected override void OnDestroy()
		{
			// Also released here for a view destroyed without cmdRelease; release_ nulls each
			// field it frees, so a second call does nothing.
			release_();
			base.OnDestroy();
		}
		//--------------------------------------------------
		// 汎用処理
		
		protected void release_()
		{
			if( this.goScrollView_ != null )
			{
				UnityEngine.Object.Destroy( this.goScrollView_ );
				this.goScrollView_ = null;
			}

			// Assets are unloaded after the scroll view instance is destroyed, and before the
			// title instance is destroyed.
			if( this.requests_ != null )
			{
				for( int i=0; i<(int)ResourceType.Num; i++ )
				{
					this.requests_[i].UnloadAsset();
				}
				this.requests_ = null;
			}

			if( this.goFriendTitle_ != null )
			{
				UnityEngine.Object.Destroy( this.goFriendTitle_ );
				this.goFriendTitle_ = null;
			}
		}
	} // class
	
	
	//--------------------------------------------------
	//--------------------------------------------------
	//--------------------------------------------------
	/** ウインドウ */
	public class SimFriendSearchTopWindow : SimWindowBase 
	{
		//--------------------------------------------------
		//	メンバ変数

		private SimFriendSearchTopView  view_;
		private SimWindowInputResult    inputResult_;
		private SysCommandRequest       cmdRequest_;


		//--------------------------------------------------
		// 初期化系
		
		/**
		 *	コンストラクタ
		 */
		public SimFriendSearchTopWindow()
		{
		}
		/**
		 *	ビュー初期化処理
		 */
		public override SimViewBase OnInitialize ()
		{
			//--------------------
			// メニュータイトル
			this.menuTitle = SysTextData.GetText("title_friend_search_top");

			view_ = new SimFriendSearchTopView();
			return view_;
		}

		//--------------------------------------------------
		// 通常処理系

		/**
		 *	生成 : ウインドウ生成後、最初に一度だけ呼ばれる
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				// Waits on the view's creation, so frendTitle exists when phase 2 uses it.
				this.WaitCommand( this.view_, this.view_.cmdCreate );
				phase++;
				break;
				
			case 1:	WaitSequence( new SimSeqUpdateHome() );			phase++; break;
			case 2:
				//--------------------
				// タイトルをリストにして次へのボタンにする
				goMenuTitle = this.view_.frendTitle.gameObject;
				this.view_.frendTitle.menuTitle = SysTextData.GetText("title_friend_search_top");	// タイトル上書き
				view_.frendTitle.FriendNum( SimParamManager.jsonHome.userParam.friendNum,	SimParamManager.jsonHome.userParam.friendMax );
				
				this.Done( null );
				break;
			}
		}
		/**
		 *	入力判定 : ウインドウの入力判定
		 */
		public override void cmdInput()
		{
			switch( phase )
			{
			case 0:
				phase = 0;
				this.inputResult_ = null;
				this.cmdRequest_  = null;
				this.addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
				
			case 1:
				if( this.cmdRequest_ != null )
				{
					phase = 100;
					this.removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					this.WaitRequest( this.cmdRequest_ );
					phase++;
				}
				else
				{
					// 移行
					if( this.inputResult_ == null )
					{
						this.inputResult_ = SimUIManager.inputResult;
						if( this.inputResult_ == null )
						{
							return;
						}
					}
					this.removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					this.Done( this.inputResult_ );
				}
				break;
				
			case 101:
				this.inputResult_ = this.cmdRequest_.result as SimWindowInputResult;
				if( this.inputResult_ != null )
				{
					this.Done( this.inputResult_ );
				}
				else
				{
					// A null command result re-arms the callbacks at once, with no home refresh.
					goto case 0;
				}
				break;
			}
		}
		/**
		 *	表示処理 : カレントのウインドウが再び表示されることになった際、呼ばれる
		 */
		public override void cmdShow()
		{
			// Sets the ticker for this screen, then runs the base show with the same argument.
			SimUIManager.ticker.Setup(TickerDef.OPTION_FRIEND_SEARCH);
			
			this.SelfCommand( base.cmdShow, this.args[0] );
			this.Done( null );
		}
		
		//--------------------------------------------------
		// コールバック系
		
		/**
		 *	コールバック 登録
		 */
		private void addCallback_()
		{
			foreach( SimUICellText cell in this.view_.cells )
			{
				// The cells carry button numbers 0 and 1 from the view, which OnClickCell matches
				// to SimFriendSearchTopCellType.
				cell.button.onPressOn += this.OnClickCell;
			}
		}
		/**
		 *	コールバック 開放
		 */
		private void removeCallback_()
		{
			foreach( SimUICellText cell in this.view_.cells )
			{
				cell.button.onPressOn		-= this.OnClickCell;
			}
		}
		//--------------------------------------------------
		// コールバック系
		
		/**
		 * コールバック : UIボタン
		 */
		private void OnClickCell( int buttonNo )
		{
			// Search opens SimFriendSearchWindow and Helper opens SimFriendListBattleRecordWindow;
			// any other number leaves inputResult_ null, so input keeps polling.
			switch( (SimFriendSearchTopCellType)buttonNo )
			{
			case SimFriendSearchTopCellType.Search:		this.inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimFriendSearchWindow() };				break;
			case SimFriendSearchTopCellType.Helper:		this.inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimFriendListBattleRecordWindow() };		break;
			}
		}
	} // class
} // namespace
