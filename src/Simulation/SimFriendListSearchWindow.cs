/*
 * Shows a friend search result as a one-row friend list and lets the player act on that entry. The
 * constructor wraps the single found player in an array. cmdCreate builds the view's cells, runs a
 * home update and sets the title with the friend count. cmdInput arms the cell callbacks and polls
 * on each call: a tap queues cmdDialog through SelfCommand, and a long tap or a UI manager result
 * ends the window with a transition. cmdDialog is a phase machine whose branch is picked by the
 * player's friend state; it drives dialogs, HTTP requests and the cell update, and when it ends,
 * cmdInput refreshes and re-arms.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation 
{	
	//--------------------------------------------------
	//--------------------------------------------------
	//--------------------------------------------------
	/** ウインドウ */
	public class SimFriendListSearchWindow : SimWindowBase 
	{
		//--------------------------------------------------
		//	メンバ変数
		//--------------------------------------------------
		
		private int							listIndex_;
		/// <summary>
		/// Player picked in cmdDialog phase 0; later phases of the same dialog read it for the
		/// request fid and the name in texts, and change its friend and favorite flags.
		/// </summary>
		private SimJsonPlayerData			playerData_;
		private SimFriendListView			view_;
		/// <summary>
		/// Transition that ends cmdInput, set either by a long tap or read from
		/// SimUIManager.inputResult.
		/// </summary>
		private SimWindowInputResult		inputResult_;
		/// <summary>
		/// Command started by a cell tap; cmdInput phase 1 sees it non-null and waits on it.
		/// </summary>
		private SysCommandRequest			cmdRequest_;
		private SimJsonPlayerData[]			playerDatas_;

		//--------------------------------------------------
		// 初期化系
		
		/**
		 *	コンストラクタ
		 */
		public SimFriendListSearchWindow( SimJsonFriendSearch friend_search )
		{
			// The single search hit becomes a one-element array, the form taken by the list view's
			// cmdCreate and by the listIndex lookups in the callbacks.
			this.playerDatas_	= new SimJsonPlayerData[]{ friend_search.player };
		}
		/**
		 *	ビュー初期化処理
		 */
		public override SimViewBase OnInitialize ()
		{
			//--------------------
			// メニュータイトル
			this.menuTitle = SysTextData.GetText("title_friend_search_result");
			
			view_ = new SimFriendListView();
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
				// friend values 1 and 2 are drawn as FriendList cells and any other value,
				// including 0 and 3, as Request cells; cmdDialog branches on the same values.
				if( (this.playerDatas_[0].friend == 1) || (this.playerDatas_[0].friend == 2) )
				{
					if( this.view != null )
					{
						this.WaitCommand( this.view, this.view.cmdCreate, this.playerDatas_, SimUICellFriend.CellType.FriendList );
					}
				}
				else
				{
					if( this.view != null )
					{
						this.WaitCommand( this.view, this.view.cmdCreate, this.playerDatas_, SimUICellFriend.CellType.Request );
					}
				}
				this.phase++;
				break;
				
			// Runs a home update sequence before phase 2 reads friendNum and friendMax from
			// SimParamManager.jsonHome.
			case 1:	WaitSequence( new SimSeqUpdateHome() );			phase++; break;
			case 2:
				//--------------------
				// タイトルをリストにして次へのボタンにする
				this.goMenuTitle					= this.view_.friendTitle.gameObject;
				this.view_.friendTitle.menuTitle	= SysTextData.GetText("title_friend_search_result");	// タイトル上書き
				view_.friendTitle.FriendNum( SimParamManager.jsonHome.userParam.friendNum,	SimParamManager.jsonHome.userParam.friendMax );
				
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
				// Case 0 is also entered by goto from phase 102, where phase is still 102, so it
				// is forced back to 0 before the increment to 1.
				phase = 0;
				this.inputResult_ = null;
				this.cmdRequest_  = null;
				// Callbacks are paired with BeginAcceptButtonPress here and are removed, together
				// with EndAcceptButtonPress, on both exits from phase 1.
				this.addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
				
			case 1:
				// A queued cmdDialog takes priority over a transition; phase 100 then ++ resumes
				// at 101 after the request is waited on.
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
						// With no long tap pending, poll the UI manager; a null result returns
						// with phase still 1, so the check repeats on the next call.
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
				// Every Done in cmdDialog passes null, so this cast yields null in the shown paths
				// and the window refreshes and re-arms instead of leaving.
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
				// A removal or favorite change may have altered the counts, so the friend number
				// is redrawn before re-arming through case 0.
				this.view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum,	SimParamManager.jsonHome.userParam.friendMax);
				goto case 0;
			}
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
				
				// args[0] is the listIndex passed by OnPressFriend through SelfCommand.
				this.listIndex_  = (int)this.args[0];
				this.playerData_ = this.playerDatas_[this.listIndex_];
				// friend 0 leads to the request flow (phase 100), 1 or 2 to managing an existing
				// friend (200 or 300), and 3 to cancelling a pending request (400).
				switch( this.playerData_.friend )
				{
				case 0:
					this.WaitSequence( SimSeqMessageDialog.CreateYesNo( SysTextData.GetText( "friend_request", new string[1]{ this.playerData_.name } ) ) );
					phase = 100;
					break;
				case 1:
				case 2:	
					// A favorite friend gets only a remove-favorite option: its second button
					// leads to phase 500, which toggles favorite off, so the favorite must be
					// cleared before the three-button dialog offering removal appears.
					if( this.playerData_.favorite == true )
					{
						string text;
						SimDialogButtonInfo button1,button2;
						text		= SysTextData.GetText( "friend_dialog_break_fail" );
						button1		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_cancel" ), color = SimDialogButtonColor.Red };
						button2		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_friend_favorite_break" ),  color = SimDialogButtonColor.Green };
						this.WaitSequence( new SimSeqMessageDialog(text,button1,button2,null));
						phase = 200;
					}
					else
					{
						string text;
						SimDialogButtonInfo button1,button2,button3;
						text		= SysTextData.GetText( "friend_dialog_favorite", new string[1] { this.playerData_.name } );
						button1		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_cancel" ), color = SimDialogButtonColor.Red };
						button2		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_friend_break" ),  color = SimDialogButtonColor.Green };
						button3		= new SimDialogButtonInfo(){ text = SysTextData.GetText( "common_friend_favorite" ),  color = SimDialogButtonColor.Green };
						this.WaitSequence( new SimSeqMessageDialog(text,button1,button2,button3));
						phase = 300;
					}
					break;
				case 3: 
					this.WaitSequence( SimSeqMessageDialog.CreateYesNo( SysTextData.GetText( "friend_request_cancel", new string[1] { this.playerData_.name } ) ) );
					phase = 400;
					break;
				}
				break;
				
			case 100:	phase = 100;
				// Result 1 ends the command with no change; 2 goes on to send the offer in phase
				// 101.
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase++;			break;
				}
				break;
				
			case 101:
				this.WaitSequence( new SimSeqHttpRequestFriendOffer(){ fid = this.playerData_.userId } );
				phase++;
				break;
				
			case 102:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！
					
					SimJsonFriendOffer json = this.lastRequest.result as SimJsonFriendOffer;
					// A nonzero res is treated like a failed request and ends without touching the
					// cell.
					if( json.res != 0 )
					{
						this.Done(null);
					}
					else
					{
						// offer_result picks which confirmation text is shown (0, 1 or 2); any
						// other value shows none but still advances to phase 103, which marks the
						// cell.
						switch( json.offer_result )
						{
						case 0:		this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_request_send",			new string[1]{ this.playerData_.name } ) ) );		break;
						case 1:		this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_make_friend",		new string[1]{ this.playerData_.name } ) ) );		break;
						case 2:		this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_make_real_friend",	new string[1]{ this.playerData_.name } ) ) );		break;
						default:																																													break;
						}
						phase++;
					}
				}
				break;
				
			case 103:
				// Only the cell is marked; playerData_.friend keeps its old value, so a later tap
				// on the same entry still branches on it.
				this.view_.cellFriends[this.listIndex_].FriendRequest(this.listIndex_, true);
				this.Done(null);
				break;
				

			//--------------------
			// 取消す
			case 400:	phase = 400;
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase++;			break;
				}
				break;
				
			case 401:
				this.WaitSequence( new SimSeqHttpRequestFriendCancel(){ fid = this.playerData_.userId } );
				phase++;
				break;
				
			case 402:
				if( SimHttpUtil.IsFail( this.lastRequest ) == true )
				{	// 通信失敗時エラーメッセージ＋戻る動作
					this.Done(null);
				}
				else
				{	// 通信単体の成功！
					this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_cancel_send",	new string[1]{ this.playerData_.name } ) ) );
					phase++;
				}
				break;
				
			case 403:
				// Clears the cell's request mark; as in phase 103, playerData_.friend is left
				// unchanged.
				this.view_.cellFriends[this.listIndex_].FriendRequest(this.listIndex_, false);
				this.Done(null);
				break;

				
			//--------------------
			// 解除
			case 200:	phase = 200;
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase = 500;		break;
				}
				break;
				
			//--------------------
			// 設定
			case 300:	phase = 300;
				switch( (int)this.lastRequest.result )
				{
				case 1:	this.Done(null);	return;
				case 2:	phase = 600;		break;	// 解除
				case 3:	phase = 500;		break;	// お気に入り
				}
				break;
				
			//--------------------
			// 解除
			case 600:	phase = 600;
				this.WaitSequence( new SimSeqHttpRequestFriendRemove(){ fid = this.playerData_.userId } );
				phase++;
				break;
				//--解除返り値
				case 601:
					if( SimHttpUtil.IsFail( this.lastRequest ) == true )
					{	// 通信失敗時エラーメッセージ＋戻る動作
						this.Done(null);
					}
					else
					{	// 通信単体の成功！
						// Setting friend to 0 sends the next tap on this entry to the request
						// dialog, and phase 602 redraws the cell as a Request cell from this data.
						this.playerData_.friend = 0;
						this.WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "friend_breaked" ) ) );
						phase++;
					}
					break;
				//--最終更新
				case 602:
					this.view_.cellFriends[this.listIndex_].Setup( this.playerData_, this.listIndex_, this.listIndex_, SimUICellFriend.CellType.Request);
					this.Done(null);
					break;
				
			//--------------------
			// お気に入りON/OFF
			case 500:	phase = 500;
				this.WaitSequence( new SimSeqHttpRequestFriendFavorite(){ fid = this.playerData_.userId } );
				phase++;
				break;
				//--通信終了
				case 501:
					if( SimHttpUtil.IsFail( this.lastRequest ) == true )
					{	// 通信失敗時エラーメッセージ＋戻る動作
						this.Done(null);
					}
					else
					{	// 通信単体の成功！
						// The local flag flips only after a successful request; for example, after
						// the phase 200 path, true becomes false, and the message is chosen from
						// the new value.
						this.playerData_.favorite = !this.playerData_.favorite;
						this.WaitSequence( SimSeqMessageDialog.CreateConfirm( (this.playerData_.favorite)? SysTextData.GetText( "friend_favorite" ) : SysTextData.GetText( "friend_break_favorite" ) ) );
						phase++;
					}
					break;
				//--最終更新
				case 502:
					// The cell is updated from the flipped flag.
					this.view_.cellFriends[this.listIndex_].favorite = this.playerData_.favorite;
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
				// buttonNo is the cell's position in cellFriends; the callbacks map it back
				// through cell.listIndex instead of using it as the data index.
				cell.button.buttonNo = c;
				cell.button.onClick			+= this.OnPressFriend;
				cell.button.onLongTap		+= this.OnLongTapFriend;
				c++;
			}
		}
		/**
		 *	コールバック 開放
		 */
		private void removeCallback_()
		{
			foreach( SimUICellFriend cell in this.view_.cellFriends )
			{
				cell.button.onClick			-= this.OnPressFriend;
				cell.button.onLongTap		-= this.OnLongTapFriend;
			}
		}

		//--------------------------------------------------
		// コールバック系

		/**
		 * コールバック : UIボタン
		 */
		private void OnPressFriend( int buttonNo )
		{
			int listIndex = this.view_.cellFriends[buttonNo].listIndex;
			// Stores the command request for cmdInput phase 1 to pick up; the listIndex becomes
			// args[0] of cmdDialog.
			this.cmdRequest_ = SelfCommand( cmdDialog, listIndex );
		}
		/**
		 * コールバック : UIボタン
		 */
		private void OnLongTapFriend( int buttonNo )
		{
			int listIndex = this.view_.cellFriends[buttonNo].listIndex;
			// A long tap ends input with a move to that player's detail window; cmdInput phase 1
			// uses inputResult_ before polling the UI manager.
			this.inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimHunterDetailWindow( this.playerDatas_[listIndex] ) };
		}
		
	} // class
} // namespace
