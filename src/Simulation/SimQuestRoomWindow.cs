/*
 * Drives the multiplayer quest room screen as a phased state machine. cmdCreate first waits for
 * the quest list if SimParamManager has none, retrying failed requests, then builds the base
 * window and sets the starting button states. cmdInput connects through RpgNegotiator with
 * OnUpdateQuestRoom and OnBattleError as callbacks, then polls each call until a button handler or
 * the error callback fills inputResult_. Those handlers share inputResult_ and battleStart_. When
 * battleStart_ is true, the window requests battle parameters (the ranking variant runs through
 * phases 10 and 11), stores them in SimParamManager, deducts stamina and finishes. A failed
 * parameter request disconnects and drops back to phase 1 to reconnect.
 */
using UnityEngine;
using System.Linq;
using Rpg;
using DRAROTEC;

namespace Simulation
{
/// <summary>マルチ用クエストルームウィンドウ操作クラス</summary>
public class SimQuestRoomWindow : SimWindowBase
{

	// ------------------------------
	// private変数群
	// ------------------------------
	/// <summary>表示クラス</summary>
	private SimQuestRoomView	view_					= null;
	/// <summary>処理の結果</summary>
	private SimWindowInputResult inputResult_			= null;
	/// <summary>キャンセル時ホームに戻るかどうか</summary>
	private bool				goHomeOnCancel_;
	/// <summary>ルーム情報</summary>
	private SimQuestRoomInfo	roomInfo_;
	/// <summary>コールバック設定済みフラグ</summary>
	private bool				setCallback_			= false;
	/// <summary>バトルが始まるかどうか</summary>
	private bool				battleStart_			= false;
	/// <summary>クエストのデータ</summary>
	private SimJsonQuestData	questData_				= null;
	/// <summary>クエストパラメータ</summary>
	private SimSeqHttpRequestQuestMultiBattleParameter	reqBattleParameter_ = null;
	/// <summary>難度のランキングのクエストパラメータ</summary>
	private SimSeqHttpRequestRankingMultiBattleParameter _reqRankingBattleParameter = null;

	// --------------------------------

	/// <summary>コンストラクタ</summary>
	public SimQuestRoomWindow( SimJsonQuestData questData, SimQuestRoomInfo roomInfo, bool goHomeOnCancel = false )
	{
		// --------------------------------
		// パラメータの受取り
		// --------------------------------
		questData_		= questData;		// 受取ったモデルデータ
		roomInfo_		= roomInfo;			// ルーム情報
		goHomeOnCancel_	= goHomeOnCancel;	// ホームキャンセルかどうか
	}

	/// <summary>ビューの初期化</summary>
	public override SimViewBase OnInitialize()
	{
		// --------------------------------
		// メニュータイトルの指定
		// --------------------------------
		menuTitle		= SimQuestUtil.GetQuestTitleOneLine( questData_.questId );
		// 戻るボタンの抑制
		hideBack		= true;

		// --------------------------------
		// ビューを生成
		// --------------------------------
		view_ = new SimQuestRoomView();

		// A request is made only when no quest list is cached; cmdCreate phase 0 polls it, and
		// phase 3 later reads jsonQuestList.newQuestId, so the list must exist before battle
		// parameters are built.
		if (null == SimParamManager.jsonQuestList)
		{
			// アカウントIDを指定してリクエストデータを生成
			questList_ = new SimSeqHttpRequestQuestList {potato = SysAccount.accountId};
		}
		
		// --------------------------------
		// メソッドを抜ける
		// --------------------------------
		return( view_ );
	}

	/// <summary>
	/// Pending quest-list request; it is null when the list was already cached or once its result
	/// has been stored.
	/// </summary>
	private SimSeqHttpRequestQuestList questList_;
	
	
	
	/// <summary>ウィンドウ生成</summary>
	public override void cmdCreate()
	{
		// --------------------------------
		// 表示状態による分岐
		// --------------------------------
		switch( phase )
		{
		case 0:
			// With no pending request the list is already present, so base creation runs at once.
			if (null != questList_) // クエスト一覧が無い場合は取得を待つ
			{
				// Leaving with phase still 0 makes the next cmdCreate call check the same request
				// again.
				if (!questList_.request.isDone) break;
				
				if (questList_.isFail)
				{
					// On failure a fresh request replaces the old one and phase stays 0, so
					// fetching repeats until one succeeds; no retry limit is applied here.
					questList_ = new SimSeqHttpRequestQuestList {potato = SysAccount.accountId};
					break;
				}

				// クエスト一覧の反映
				SimParamManager.jsonQuestList = questList_.jsonResult;

				// Cleared once stored, so a later pass through phase 0 skips the wait.
				questList_ = null;
			}
			// The base window is created only after the quest list is in place; phase then moves
			// to 1 for the view setup.
			SelfCommand(base.cmdCreate, args);
			phase++;
			break;

		case 1:
			// ボタンの有効／無効決定
			view_.buttonStart.isEnable			= false;
			view_.buttonReload.isDisplay		= false;
			// 録音マーク表示
			view_.questRoom.showRec				= SimLobiSetting.isRecording;
			// クエスト制限設定
			view_.SetupQuestLimitation( questData_.QuestQualifyData );
			// Cancel stays disabled until cmdInput phase 2 sees RpgNegotiator.IsEnableCancel.
			view_.buttonCancel.isEnable			= false;
			foreach( SimUIQuestRoomMember member in view_.questRoom.members )
			{
				// Member slots are marked matchingNear for every room except URL-based multiplayer
				// rooms.
				member.matchingNear = (!roomInfo_.isURLMulti);
			}
			// windowオブジェクト自身の初期化完了を通知
			Done();
			break;
		}
	}

	/// <summary>ウィンドウ表示</summary>
	public override void cmdShow()
	{
		// マルチクエストとそれ以外でティッカーの内容を切り替える
		if ( roomInfo_.isURLMulti ) SimUIManager.ticker.Setup( SimTickerUtil.Pop.MultiQuest );
		else	SimUIManager.ticker.Setup( SimTickerUtil.Pop.Quest );

		// メニューボタンを無効化
		SimUIManager.menuButtons.isEnable	= false;

		// --------------------------------
		// 表示
		// --------------------------------
		SelfCommand( base.cmdShow, args );
		// windowオブジェクト自身の初期化完了を通知
		Done();
	}

	/// <summary>ウィンドウ非表示</summary>
	public override void cmdHide()
	{
		// メニューボタンを有効化
		SimUIManager.menuButtons.isEnable	= true;

		// --------------------------------
		// 表示
		// --------------------------------
		SelfCommand( base.cmdHide, args );
		// windowオブジェクト自身の初期化完了を通知
		Done();
	}

	/// <summary>ウィンドウ入力待ち</summary>
	public override void cmdInput()
	{
		// Phase 0 optionally runs a scenario, phase 1 connects, phase 2 waits for input, phase 3
		// builds normal battle parameters, and phases 10–11 build ranking parameters.
		switch( phase )
		{
		case 0:
			// The scenario plays only when the first multi-mission flag is set and this quest's id
			// equals the transition parameter; the null check lets the flag array be absent.
			if( SimParamManager.isSelectMultiMission != null && 
			    SimParamManager.isSelectMultiMission[0] &&
				questData_.questId == SimMissionUtil.GetTransitionParam(9))//クエストIDがセット確認
			{
				// The scenario sequence runs before the room connection in phase 1.
				WaitSequence( new SimSeqScenario( 300000 ) );
			}
			phase++;
			break;
		case 1:
			// Cleared so a result left from an earlier attempt, such as after a failed parameter
			// request sent phase back to 1, is not read as new input.
			inputResult_			= null;

			// addCallback_ is guarded by setCallback_, so returning to phase 1 does not subscribe
			// the buttons twice.
			addCallback_();

			// Room member updates arrive in OnUpdateQuestRoom; connection or room errors arrive in
			// OnBattleError, which itself sets inputResult_.
			RpgNegotiator.instance.Connect( roomInfo_ ,OnUpdateQuestRoom, OnBattleError );
			phase++;

			break;

		case 2:
			// Re-checked on every call, so the cancel button turns on as soon as the negotiator
			// permits it.
			if (RpgNegotiator.instance.IsEnableCancel) // 募集が確定?
			{
				view_.buttonCancel.isEnable = true;
			}

			// 処理が完了するかどうか
			if( inputResult_ == null )	return;

			// Buttons are detached before leaving or loading parameters, so presses during the
			// request have no effect.
			removeCallback_();

			// 戻る場合
			if( !battleStart_ )
			{
				// Cancel and error paths end here with the result from cancelResult.
				Done( inputResult_ );
				break;
			}

			// ココで集約情報を取りに行く
			if( SimParamManager.isRankingQuest )
			{
				// goto runs case 10 within this same call instead of advancing to phase 3.
				goto case 10;
			}
			// Normal multiplayer path: phase 3 runs after this sequence has been waited on.
			reqBattleParameter_		= new SimSeqHttpRequestQuestMultiBattleParameter();
			WaitSequence( reqBattleParameter_ );
			phase++;
			break;

		case 3:
			// エラーの場合
			if( SimHttpUtil.IsFail( reqBattleParameter_.request ) )
			{
				// On a failed request the room is left, both buttons are disabled and phase 1
				// resets inputResult_, re-adds callbacks and reconnects.
				RpgNegotiator.instance.Disconnect();
				view_.buttonStart.isEnable = false;
				view_.buttonCancel.isEnable = false;
				battleStart_ = false;
				phase = 1; 
				break;
			}

			// The server result supplies battle data and cp; difficulty is fixed at 1 and the
			// title uses the two-line form.
			SimJsonQuestMultiBattleParameter jsonBattleParameter	= reqBattleParameter_.jsonResult;
			SimJsonQuestBaseData questBaseData						= SimBaseDataUtil.GetQuestBaseData( roomInfo_.questId );

			// パラメータ生成
			SimParamManager.battleParameter			= new SimBattleParameter { battleData = jsonBattleParameter.battleParameter, difficulty = 1,
																				cp = jsonBattleParameter.cp, questName = SimQuestUtil.GetQuestTitleTwoLine( questBaseData ), isMulti = true };
			SimParamManager.callOtherScene.questId	= roomInfo_.questId;
			// isNewQuest is true only when this quest is the list's newQuestId and has never been
			// cleared.
			SimParamManager.callOtherScene.isNewQuest	= SimParamManager.jsonQuestList.newQuestId == questData_.questId && questData_.numClear == 0;

			// クエストに挑戦するとスタミナ消費
			SimParamManager.jsonHome.userParam.stamina -= questData_.stamina;
			// UIの値を直接変更してしまう
			SimUserParamUtil.ApplyToUI();

			// 画面演出に進む
			Done( inputResult_ );
			// Stamina is lowered locally by the quest cost, e.g. 30 minus a cost of 10 leaves 20,
			// and ApplyToUI shows it before the window exits.
			break;
		case 10: // 難度のランキング
			// Needed because entry by goto from case 2 leaves phase at 2; phase++ then makes it
			// 11.
			phase = 10;
			_reqRankingBattleParameter = new SimSeqHttpRequestRankingMultiBattleParameter();
			WaitSequence( _reqRankingBattleParameter );
			phase++;
			break;
		case 11: // 難度のランキング
			// エラーの場合
			if (SimHttpUtil.IsFail(_reqRankingBattleParameter.request))
			{
				// Same recovery as case 3: disconnect, disable buttons and reconnect from phase 1.
				RpgNegotiator.instance.Disconnect();
				view_.buttonStart.isEnable = false;
				view_.buttonCancel.isEnable = false;
				battleStart_ = false;
				phase = 1;
				break;
			}
			
			var jsonRankingParam = _reqRankingBattleParameter.jsonResult;
			SimJsonQuestBaseData _questBaseData = SimBaseDataUtil.GetQuestBaseData( roomInfo_.questId );

			// パラメータ生成
			SimParamManager.battleParameter			= new SimBattleParameter { battleData = jsonRankingParam.battleParameter, difficulty = 1,
																				cp = jsonRankingParam.cp, questName = SimQuestUtil.GetQuestTitleTwoLine( _questBaseData ), isMulti = true, isRanking = true };
			SimParamManager.callOtherScene.questId	= roomInfo_.questId;
			SimParamManager.callOtherScene.isNewQuest	= SimParamManager.jsonQuestList.newQuestId == questData_.questId && questData_.numClear == 0;
			
			// クエストに挑戦するとスタミナ消費
			SimParamManager.jsonHome.userParam.stamina -= questData_.stamina;
			// UIの値を直接変更してしまう
			SimUserParamUtil.ApplyToUI();
			
			// 画面演出に進む
			Done( inputResult_ );			
			break;
		}
	}

	// --------------
	// private
	// --------------

	/// <summary>コールバックを追加</summary>
	private void	addCallback_()
	{
		// 既に済んでいるかどうか
		if( setCallback_ )	return;
		// The flag makes adding idempotent, paired with removeCallback_.
		setCallback_				= true;

		// コールバックを追加
		view_.buttonReload.onPressOn		+= OnPressReload;
		view_.buttonStart.onPressOn			+= OnPressStart;
		view_.buttonCancel.onPressOn		+= OnPressCancel;
	}

	/// <summary>コールバックを削除</summary>
	private void	removeCallback_()
	{
		// 既に済んでいるかどうか
		if( !setCallback_ )	return;
		// Clearing the flag lets a later addCallback_ subscribe again; a second removal is a
		// no-op.
		setCallback_				= false;

		// 定義解除
		view_.buttonReload.onPressOn		-= OnPressReload;
		view_.buttonStart.onPressOn			-= OnPressStart;
		view_.buttonCancel.onPressOn		-= OnPressCancel;
	}

	/// <summary>リロードボタンが押された場合</summary>
	private void	OnPressReload( int buttonNo )
	{
	}

	/// <summary>開始ボタンが押された場合</summary>
	private void	OnPressStart( int buttonNo )
	{
		// 開始できる状態になっているかどうか
		if( !RpgNegotiator.instance.IsEnableClose )	return;

		// Handlers are removed before closing, so a second start or a cancel press cannot race the
		// close.
		removeCallback_();

		// Clears the first multi-mission flag, so the phase 0 scenario does not play again.
		MultiTutorialHostRelease(); // マルチチュートリアル解除

		// inputResult_ and battleStart_ are set only in the close success callback, which phase 2
		// is polling for; a close failure goes to OnBattleError instead.
		RpgNegotiator.instance.Close( () =>
		{
			// この処理を抜けると、画面切り替えに入る
			inputResult_	= new SimWindowInputResult { changeType = SimWindowChangeType.Exit };
			battleStart_	= true;
			// Logs a quest-enter event with the quest id and stamina cost.
			GAUtil.LogEvent(GAUtil.EventType.QUEST_ENTER, string.Empty, questData_.questId.ToString(), questData_.stamina);
		}, OnBattleError );

	}

	/// <summary>キャンセルボタンが押された場合</summary>
	private void	OnPressCancel( int buttonNo )
	{
		// Setting inputResult_ with battleStart_ false makes phase 2 finish with the cancel
		// result.
		RpgNegotiator.instance.Disconnect();
		inputResult_		= cancelResult;
		battleStart_		= false;
	}

	/// <summary>ルーム作成に失敗した場合</summary>
	private void OnBattleError( int errCode, int resCode, uint gsResCode )
	{
		// 切断
		RpgNegotiator.instance.Disconnect();

		// メッセージダイアログを生成
		var error = SimSeqMessageDialog.CreateError(SysTextData.GetText("quest_matching_error_host"),	SysUIPanelId.System);
		// The error dialog is shown as a waited sequence; the cancel result then makes phase 2
		// leave the window.
		WaitSequence( error );

		inputResult_ = cancelResult;
		battleStart_ = false;
	}

	/// <summary>ルームの情報を更新</summary>
	private void	OnUpdateQuestRoom( RpgNegotiator.PacketUserProperty[] userPropList )
	{
		// Counts slots for which UpdateMemberInfo returns true, using only as many entries as both
		// the packet list and the member slots allow.
		int memberNum = 0;
		for( int idx = 0, end = Mathf.Min( userPropList.Length, view_.questRoom.members.Length ); idx < end; idx++ )
		{
			if( RpgNegotiator.UpdateMemberInfo( userPropList[idx], view_.questRoom.members[idx] ) )
			{
				memberNum++;
			}
		}

		// Start is enabled only with two or more members, e.g. 3 entries, 4 slots and 2 true
		// results gives memberNum 2 and enables it.
		view_.buttonStart.isEnable = (memberNum > 1);
	}

	/// <summary>マルチチュートリアル解除処理</summary>
	private void MultiTutorialHostRelease()
	{
		// The flag array may be absent, so only the first element is reset when it exists.
		if ( SimParamManager.isSelectMultiMission != null )
		{
			SimParamManager.isSelectMultiMission[0] = false; // 戻す
		}

		return;
	}



	/// <summary>
	/// Result used for cancel and error exits; a new object is built on each read.
	/// </summary>
	private SimWindowInputResult cancelResult
	{
		get
		{
			// 強制的にホームに戻る場合
			if ( goHomeOnCancel_ )
			{
				// With goHomeOnCancel_ set, the exit replaces the window stack with a new home
				// window.
				return( new SimWindowInputResult { changeType = SimWindowChangeType.Top, nextWindow = new SimHomeWindow(true) } );
			}
			// Otherwise the bookmark result is returned.
			return( SimWindowInputResult.Bookmark );
		}
	}
}
}
