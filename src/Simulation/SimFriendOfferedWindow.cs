/*
 * Lists friend requests under two tabs, Decide and Cancel, and lets the player accept, deny or
 * withdraw them one at a time, or deny all at once. A SimSeqHttpRequestFriendOffered is created in
 * OnInitialize and polled in cmdCreate, and is created and polled again after each tab change in
 * cmdInput, with a new one made on failure. The current tab picks friendList or offerList from its
 * result. cmdDialog and cmdRefusal each send one HTTP request, rebuild the cells from the
 * shortened array and adjust the friendRequest counters where the path calls for it.
 */
using UnityEngine;
using System.Linq;
using DRAROTEC;

namespace Simulation 
{	
	//--------------------------------------------------
	//--------------------------------------------------
	//--------------------------------------------------
	/** ウインドウ */
	public class SimFriendOfferedWindow : SimWindowBase 
	{
		//--------------------------------------------------
		//	メンバ変数
		//--------------------------------------------------
		
		private int									listIndex_;
		/// <summary>
		/// Entry picked in cmdDialog phase 0; the deny path removes it from playerDatas_ by
		/// reference, and the texts use its name.
		/// </summary>
		private SimJsonPlayerData					playerData_;
		private SimFriendOfferedListView			view_;
		private SimWindowInputResult				inputResult_;
		private SysCommandRequest					cmdRequest_;
		/// <summary>
		/// Pending list request; set to null once its result is taken, and recreated on failure and
		/// on each tab change.
		/// </summary>
		private SimSeqHttpRequestFriendOffered		friendList_;
		private SimJsonPlayerData[]					playerDatas_;
		/// <summary>
		/// Current tab, set by OnPressTab from the tab's button number; OnInitialize starts it at
		/// Decide.
		/// </summary>
		private SimFriendOfferedListType			listType_;
		/// <summary>
		/// Set by OnPressTab and cleared by addCallback_; since the tab callbacks exist only
		/// between addCallback_ and removeCallback_, only presses during cmdInput phase 1 trigger a
		/// reload.
		/// </summary>
		private bool								tabChange_;

		//--------------------------------------------------
		// 初期化系
		
		/**
		 *	コンストラクタ
		 */
		public SimFriendOfferedWindow()
		{
		}
		/**
		 *	ビュー初期化処理
		 */
		public override SimViewBase OnInitialize ()
		{
			//--------------------
			// メニュータイトル
			this.menuTitle = SysTextData.GetText("title_friend_offered");
			
			listType_ = SimFriendOfferedListType.Decide;
			// Creating the request here lets cmdCreate phase 0 poll request.isDone; the first list
			// shown is the Decide tab's.
			friendList_ = new SimSeqHttpRequestFriendOffered();
			
			view_ = new SimFriendOfferedListView();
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
				// Polled until done; a failed request is replaced by a new one and polling
				// continues in this phase, with no retry count kept.
				if( this.friendList_.request.isDone )
				{
					if( this.friendList_.isFail == true )
					{
						this.friendList_ = new SimSeqHttpRequestFriendOffered();
					}
					else
					{
						// The Cancel tab reads offerList, and every other tab reads friendList.
						this.playerDatas_ = ( this.listType_ == SimFriendOfferedListType.Cancel )? this.friendList_.jsonResult.offerList : this.friendList_.jsonResult.friendList;
						this.friendList_ = null;

						if( this.view != null )
						{
							this.WaitCommand( this.view, this.view.cmdCreate, this.playerDatas_, SimUICellFriend.CellType.Request );
						}
						this.phase++;
					}
				}
				break;

			case 1:	WaitSequence( new SimSeqUpdateHome() );			phase++; break;
			case 2:
				//--------------------
				// タイトルをリストにして次へのボタンにする
				this.goMenuTitle					= this.view_.frendTitle.gameObject;
				this.view_.frendTitle.menuTitle		= SysTextData.GetText("title_friend_offered");	// タイトル上書き
				view_.frendTitle.FriendNum( SimParamManager.jsonHome.userParam.friendNum,	SimParamManager.jsonHome.userParam.friendMax );

				// For example, an empty Decide list or any Cancel list leaves the bulk refusal
				// button disabled.
				view_.buttonRefusal.isEnable = this.listType_ == SimFriendOfferedListType.Decide && this.playerDatas_.Length > 0;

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
				// Priority on each poll: first a command queued by a cell or refusal tap, then a
				// tab change, then a transition.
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
					if( this.tabChange_ == true )
					{
						phase = 200;
						this.removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						// A new list request is made for the tab that OnPressTab already stored in
						// listType_; phase 200 then ++ resumes at 201 to poll it.
						this.friendList_ = new SimSeqHttpRequestFriendOffered();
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
				}
				break;
				
			case 101:
				// Every Done in cmdDialog and cmdRefusal passes null, so this falls through to a
				// home refresh and a re-arm.
				this.inputResult_ = this.cmdRequest_.result as SimWindowInputResult;
				if( this.inputResult_ != null )
				{
					this.Done( this.inputResult_ );
				}
				else
				{
					// 戻ってきたので、画面更新
					WaitSequence( new SimSeqUpdateHome() );			phase++;
				}
				break;
				
			case 102:
				this.view_.frendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum,	SimParamManager.jsonHome.userParam.friendMax);
				goto case 0;
				
			case 201:
				if( this.friendList_.request.isDone )
				{
					if( this.friendList_.isFail == true )
					{
						this.friendList_ = new SimSeqHttpRequestFriendOffered();
					}
					else
					{
						this.playerDatas_ = ( this.listType_ == SimFriendOfferedListType.Cancel )? this.friendList_.jsonResult.offerList : this.friendList_.jsonResult.friendList;
						this.friendList_ = null;
						
						// Cells are rebuilt through cmdCreateCell rather than the view's
						// cmdCreate, with the new tab type passed in.
						WaitCommand( this.view_, this.view_.cmdCreateCell, this.listType_, this.playerDatas_, SimUICellFriend.CellType.Request );
						this.phase++;
					}
				}
				break;

			case 202:
				// The refusal button is re-evaluated for the new tab and list before re-arming
				// through case 0.
				this.view_.buttonRefusal.isEnable = this.listType_ == SimFriendOfferedListType.Decide && this.playerDatas_.Length > 0;
				goto case 0;
			}
		}
		/**
		 *	表示処理 : カレントのウインドウが再び表示されることになった際、呼ばれる
		 */
		public override void cmdShow()
		{
			// Sets the ticker for this screen, then runs the base show with the same argument.
			SimUIManager.ticker.Setup(TickerDef.OPTION_FRIEND_REQUEST);
			
			this.SelfCommand( base.cmdShow, this.args[0] );
			this.Done( null );
		}
		/**
		 *	ダイアログ
		 */
		private void cmdDialog()
		{
			switch( phase )
			{
			//--------------------
			// リクエスト
			case 0:	phase = 0;
				removeCallback_();

				// args[0] is the listIndex passed by OnClickFriend through SelfCommand.
				this.listIndex_  = (int)this.args[0];
				this.playerData_ = this.playerDatas_[this.listIndex_];

				if( this.listType_ == SimFriendOfferedListType.Cancel )
				{
					// On the Cancel tab, a tap skips the three-button dialog and jumps to the
					// withdraw flow at phase 300.
					goto case 300;
				}

				this.WaitSequence( new SimSeqMessageDialog(
					SysTextData.GetText( "friend_required", new string[1] { this.playerData_.name } ), 
					new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_later" ), color = SimDialogButtonColor.Red },
					new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_deny" ),  color = SimDialogButtonColor.Red },
					new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_accept" ),  color = SimDialogButtonColor.Green }
				) );
				phase++;
				break;

			// 後　で　　拒否　　承認
			case 1:
				// Result 1 closes with no change, 2 denies at phase 100 and 3 accepts at phase
				// 200.
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase = 100;		break;
				case 3:	phase = 200;		break;
				}
				break;

			//--------------------
			// 拒否
			case 100:	phase = 100;
				this.WaitSequence( new SimSeqHttpRequestFriendDeny(){ fid = this.playerData_.userId } );
				phase++;
				break;

			case 101:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！
					// Filters out every element that is the same reference as playerData_; the
					// accept and withdraw paths remove by listIndex_ instead.
					this.playerDatas_ = this.playerDatas_.Where( p => p != this.playerData_ ).ToArray();
					// Rebuilding from the shortened array matters because later taps index
					// playerDatas_ with the cell's listIndex.
					this.WaitCommand( this.view_, this.view_.cmdCreateCell, this.listType_, this.playerDatas_, SimUICellFriend.CellType.Request );

					// The home data and badge data counters each drop by one per denied or
					// accepted request.
					SimParamManager.jsonHome.userParam.friendRequest--;
					SimParamManager.jsonBadgeData.friendRequest--;

					this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_require_deny", new string[1]{ this.playerData_.name } ) ) );
					phase++;
				}
				break;

			case 102:
				this.Done(null);
				break;

			//--------------------
			// 受諾
			case 200:	phase = 200;
				this.WaitSequence( new SimSeqHttpRequestFriendAccept(){ fid = this.playerData_.userId } );
				phase++;
				break;

			case 201:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！
					this.playerDatas_ = this.playerDatas_.RemoveAt( this.listIndex_ );
					this.WaitCommand( this.view_, this.view_.cmdCreateCell, this.listType_, this.playerDatas_, SimUICellFriend.CellType.Request );

					SimParamManager.jsonHome.userParam.friendRequest--;
					SimParamManager.jsonBadgeData.friendRequest--;

					this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_require_accept", new string[1]{ this.playerData_.name } ) ) );
					phase++;
				}
				break;

			case 202:
				this.Done(null);
				break;

			//--------------------
			// 取消す
			case 300:	phase = 300;

				string text;
				SimDialogButtonInfo button1,button2;
				text		= SysTextData.GetText( "friend_request_cancel", new string[1] { this.playerData_.name } );
				button1		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_cancel" ), color = SimDialogButtonColor.Red };
				button2		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_ok" ),  color = SimDialogButtonColor.Green };
				this.WaitSequence( new SimSeqMessageDialog(text,button1,button2,null));
				
				phase++;
				break;
				
			case 301:
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase++;			break;
				}
				break;
				
			case 302:
				this.WaitSequence( new SimSeqHttpRequestFriendCancel(){ fid = this.playerData_.userId } );
				phase++;
				break;
				
			case 303:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！
					// Withdrawing leaves the friendRequest counters unchanged, unlike deny and
					// accept.
					this.playerDatas_ = this.playerDatas_.RemoveAt( this.listIndex_ );
					this.WaitCommand( this.view_, this.view_.cmdCreateCell, this.listType_, this.playerDatas_, SimUICellFriend.CellType.Request );
					
					this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_require_cancel", new string[1]{ this.playerData_.name } ) ) );
					phase++;
				}
				break;
				
			case 304:
				this.Done(null);
				break;
			}
		}
		/**
		 *	拒否
		 */
		private void cmdRefusal()
		{
			switch( phase )
			{
			case 0:	phase = 0;
				// Asks for confirmation before denying every listed request in one call.
				SimDialogButtonInfo button1,button2;
				button1		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_no" ), color = SimDialogButtonColor.Red };
				button2		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_yes" ),  color = SimDialogButtonColor.Green };
				this.WaitSequence( new SimSeqMessageDialog(
					SysTextData.GetText( "common_caution" ), SysTextData.GetText( "friend_refusal" ), button1,button2,null
				) );
				phase++;
				break;
				
			case 1:
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase = 100;		break;
				}
				break;

			//--------------------
			// 拒否
			case 100:	phase = 100;

				// Builds a comma-separated id list; for example, userIds 12, 34 and 56 give
				// "12,34,56". The button that starts this is enabled only when the list is
				// non-empty.
				string fids = string.Empty;
				for( int i=0; i<this.playerDatas_.Length; i++ )
				{
					if( i > 0 ) fids += ",";
					fids += this.playerDatas_[i].userId.ToString();
				}
				this.WaitSequence( new SimSeqHttpRequestFriendDeny(){ friendList = fids } );
				phase++;
				break;
				
			case 101:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！

					// Empties the list one element at a time and ends with a zero-length array, so
					// the later Length checks still work.
					while( this.playerDatas_.Length > 0 )
					{
						this.playerDatas_ = this.playerDatas_.RemoveAt(0);
					}
					this.WaitCommand( this.view_, this.view_.cmdCreateCell, this.listType_, this.playerDatas_, SimUICellFriend.CellType.Request );

					// The whole list was denied, so both counters are set to 0 instead of being
					// decremented.
					SimParamManager.jsonHome.userParam.friendRequest	= 0;
					SimParamManager.jsonBadgeData.friendRequest			= 0;

					this.view_.buttonRefusal.isEnable	= false;

					// No confirmation dialog follows; the next call reaches default and ends the
					// command.
					phase++;
				}
				break;

			default:
				this.Done(null);
				break;
			}
		}

		//--------------------------------------------------
		// 汎用処理
		
		/**
		 *	コールバック 登録
		 */
		private void addCallback_()
		{
			int c = 0;
			foreach( SimUICellFriend cell in this.view_.cellFriends )
			{
				// buttonNo is the cell's position; the callbacks translate it through
				// cell.listIndex.
				cell.button.buttonNo = c;
				cell.button.onClick			+= this.OnClickFriend;
				cell.button.onLongTap		+= this.OnLongTapFriend;
				c++;
			}

			// カレントのリストにて、振分を表示
			foreach( SimUIEquipTabIcon button in this.view_.friendTab.tabButton )
			{
				// A tab press only flags a change; the reload happens in cmdInput phase 1.
				button.button.onPressOn += this.OnPressTab;
			}
			// Cleared on every arm, so a tab press already handled by the last reload is not acted
			// on again.
			this.tabChange_ = false;
			
			view_.buttonRefusal.onClick += this.OnClickRefusal;
		}
		/**
		 *	コールバック 開放
		 */
		private void removeCallback_()
		{
			foreach( SimUICellFriend cell in this.view_.cellFriends )
			{
				cell.button.onClick			-= this.OnClickFriend;
				cell.button.onLongTap		-= this.OnLongTapFriend;
			}
			
			// カレントのリストにて、振分を表示
			foreach( SimUIEquipTabIcon button in this.view_.friendTab.tabButton )
			{
				button.button.onPressOn -= this.OnPressTab;
			}

			view_.buttonRefusal.onClick			-= this.OnClickRefusal;
		}

		//--------------------------------------------------
		// コールバック系

		/**
		 * コールバック : UIボタン
		 */
		private void OnClickFriendConfirm( int buttonNo )
		{
			int listIndex = this.view_.cellFriends[buttonNo].listIndex;
			this.cmdRequest_ = SelfCommand( cmdDialog, listIndex );
		}
		/**
		 * コールバック : UIボタン
		 */
		private void OnClickFriend( int buttonNo )
		{
			int listIndex = this.view_.cellFriends[buttonNo].listIndex;
			this.cmdRequest_ = SelfCommand( cmdDialog, listIndex );
		}
		/**
		 * コールバック : UIボタン
		 */
		private void OnLongTapFriend( int buttonNo )
		{
			int listIndex = this.view_.cellFriends[buttonNo].listIndex;
			// A long tap leaves for the player's detail window via inputResult_, which cmdInput
			// phase 1 checks before polling the UI manager.
			this.inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimHunterDetailWindow( this.playerDatas_[listIndex] ) };
		}

		/**
		 * コールバック : UIボタン
		 */
		private void OnPressTab( int buttonNo )
		{
			// リストを選択色で表示
			view_.friendTab.Setup( buttonNo, true );
			// The tab's button number is cast straight to the list type, so tab order must match
			// the enum values; listType_ changes before the new list has loaded.
			this.listType_ = (SimFriendOfferedListType)buttonNo;
			this.tabChange_ = true;
		}
		/**
		 * コールバック : UIボタン
		 */
		private void OnClickRefusal( int buttonNo )
		{
			// The button number is ignored, because refusal always covers the whole list.
			this.cmdRequest_ = SelfCommand( cmdRefusal );
		}

	} // class
} // namespace
