/*
 * Plays the scenario for one optional tutorial and reports that tutorial as finished to the
 * server. The constructor stores the tutorial id, and cmdCreate builds the dialog view. cmdInput
 * maps the id to a scenario id and runs that scenario. When the scenario ends, or the last message
 * is touched, it sends the end-tutorial request, retries until it succeeds, then deletes the
 * tutorial locally and closes. cmdBattle separately fetches battle parameters for a tutorial
 * quest, stores them with a scene call and exits.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	// ====================================
	// チュートリアルテキストウィンドウの親
	// ====================================
	public class SimTutorialDialogWindow : SimWindowBase
	{
		private SimTutorialDialogView						view_;								// ビュー
		private SysCommandRequest							cmdRequest_;						// 実行リクエスト
		private SimWindowInputResult						inputResult_;						// 入力結果
		private int											tutorialId_;						// チュートリアルIDメモリ
		private SimSeqScenario seqScenario_;
		private SimSeqHttpRequestEndTutorial			endRequest_;
		/// <summary>
		/// Scenario id chosen by setDialogText from tutorialId_; it stays 0 for an id not listed
		/// there.
		/// </summary>
		private int fullScenarioId_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// 
		/// <returns></returns>
		public SimTutorialDialogWindow( int tutorialId )
		{
			tutorialId_ = tutorialId;
		}

		public override SimViewBase OnInitialize()
		{
			view_ = new SimTutorialDialogView();
			return view_;
		}

		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:
				WaitCommand( view_, view_.cmdCreate );
				phase++;
				break;

			case 1:
				Done();
				break;
			}
		}
		public override void cmdInput()
		{
			switch( phase ) {
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				// Ends button input before the scenario starts.
				SimUIManager.EndAcceptButtonPress();				
				setDialogText();
				phase++;
				break;

			case 1:
				// Phase 1 only moves to 10, so the scenario starts one frame after the id is
				// chosen.
				phase = 10;
				break;

			case 10:
				phase = 10;
				inputResult_ = null;
				cmdRequest_ = null;
				seqScenario_ = null;
				endRequest_ = null;
				seqScenario_ = new SimSeqScenario( fullScenarioId_ );
				// Raises the view's panel depth to 100 while the scenario plays.
				view_.panel.depth = 100;
				phase++;
				break;

			case 11:
				// Once the scenario has finished, the tutorial is reported as ended.
				if( seqScenario_.isDestroyed ){
					endRequest_ = new SimSeqHttpRequestEndTutorial(){ tutorialId = tutorialId_ };
					goto case 200;
				}else if( seqScenario_.executer.talk != null ){
					// Hides the talk background every frame while a talk is shown.
					seqScenario_.executer.talk.bg.isInvisible = true;

					// A touch on the last message ends the tutorial without waiting for the
					// scenario to close.
					if( SimTouch.isTouchBegin && seqScenario_.executer.isLastMessage()){
						endRequest_ = new SimSeqHttpRequestEndTutorial(){ tutorialId = tutorialId_ };
						goto case 200;
					}
				}
				// With no request pending, any UI input result finishes the command with that
				// result; without one, the command returns and polls again.
				if( cmdRequest_ == null ){
					if( inputResult_ == null ) {
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null ) {
							return;
						}
					}
					Done( inputResult_ );
				}else{
					goto case 100;
				}
				break;

			case 150:
				phase = 150;
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 151:

				inputResult_ = cmdRequest_.result as SimWindowInputResult;

				SimDefine.MoveMenuKind kind = (SimDefine.MoveMenuKind)cmdRequest_.result;
				// NO clears the request and replays the scenario from phase 10; YES ends the
				// tutorial.
				if( kind == SimDefine.MoveMenuKind.NO ) {		// ↓ｓｋｉｐチュートリアル
					cmdRequest_ = null;
					goto case 10;
				}
				if( kind == SimDefine.MoveMenuKind.YES ) {	// チュートリアル画面遷移

					// チュートリアルを終了する
					endRequest_ = new SimSeqHttpRequestEndTutorial(){ tutorialId = tutorialId_ };
					goto case 200;
				}

				if( inputResult_ != null ) {
					Done( inputResult_ );
				}
				break;


			case 100:

				// ボタンインプット受付を再開するまで待つ
				phase = 100;
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 101:

				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ != null ) {
					Done( inputResult_ );
					break;
				}
				// A result that is not a window input result restarts the scenario.
				goto case 10;

			case 200:
				// チュートリアルを終了する
				phase = 200;
				// The phase++ after WaitRequest lands on 201, which still checks isDone.
				WaitRequest( endRequest_.request );
				phase++;
				break;

			case 201:
				if( !endRequest_.request.isDone ){
					break;
				}
				if( endRequest_.resCode == CommonResCode.SUCCESS ){
					// チュートリアル終わったらテキストを破棄して、次に進める
					inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Close };
					// The tutorial is removed locally only after the server has accepted the end
					// request.
					SimTutorialUtil.DeleteOptionTutorial( tutorialId_ );
				}else{
					// A failed response sends a new request and waits again, so this repeats until
					// SUCCESS.
					endRequest_ = new SimSeqHttpRequestEndTutorial(){ tutorialId = tutorialId_ };
					goto case 200;
				}

				if( inputResult_ != null ) {
					Done( inputResult_ );
				}
				break;
			}
		}


		private void setDialogText()
		{

			// Each tutorial constant maps to a scenario id in steps of 1000, e.g.
			// OPTION_GEAR_MERGE gives 202000; an unlisted id keeps the previous value.
			switch( tutorialId_ ){
			case TutorialDef.OPTION_COMPE:
				fullScenarioId_ = 200000;
				break;
			case TutorialDef.OPTION_EQUIP_CHANGE:
				fullScenarioId_ = 201000;
				break;
			case TutorialDef.OPTION_GEAR_MERGE:
				fullScenarioId_ = 202000;
				break;
			case TutorialDef.OPTION_GEAR_AWAKE:
				fullScenarioId_ = 203000;
				break;
			case TutorialDef.OPTION_GEAR_SELL:
				fullScenarioId_ = 204000;
				break;
			case TutorialDef.OPTION_ORB_CREATE:
				fullScenarioId_ = 205000;
				break;
			case TutorialDef.OPTION_ORB_EQUIP:
				fullScenarioId_ = 206000;
				break;
			case TutorialDef.OPTION_ORB_SELL:
				fullScenarioId_ = 207000;
				break;
			case TutorialDef.OPTION_SOUL_SELL:
				fullScenarioId_ = 208000;
				break;
			case TutorialDef.OPTION_TRADE:
				fullScenarioId_ = 209000;
				break;
			case TutorialDef.OPTION_SUGU:
				fullScenarioId_ = 210000;
				break;
			case TutorialDef.OPTION_GEAR_QUEST:
				fullScenarioId_ = 211000;
				break;
			case TutorialDef.OPTION_GEAR_EVOLVE:
				fullScenarioId_ = 212000;
				break;
			case TutorialDef.OPTION_ORB_GROW:
				fullScenarioId_ = 213000;
				break;
			case TutorialDef.OPTION_ORB_GROW2:
				fullScenarioId_ = 214000;
				break;
			}
		}

		private void cmdBattle()
		{
			// Arg 0 is the tutorial quest number; numbers 1 to 6 have their own texts below.
			int i = (int)args[ 0 ];
			switch( phase ) {
			case 0:
				// Fetches battle parameters; in phase 1, lastRequest holds the result.
				WaitSequence( new SimSeqHttpRequestTutorialBattleParameter(){ questId = i } );
				phase++;
				break;

			case 1:
				string questName = string.Empty;
				string strDifficulty = string.Empty;

				switch ( i ){
				case 1:
				// Quest 1 and any number outside 2 to 6 get the first tutorial's name and a
				// difficulty text; 2 to 6 set only a name and leave strDifficulty empty.
				default:
					questName = SysTextData.GetText( "option_battle_tutorial" );
					strDifficulty = SysTextData.GetText( "option_battle_tutorial_difficulty" );
					break;

				case 2:
					questName = SysTextData.GetText( "option_battle_tutorial02" );
					break;
				case 3:
					questName = SysTextData.GetText( "option_battle_tutorial03" );
					break;
				case 4:
					questName = SysTextData.GetText( "option_battle_tutorial04" );
					break;
				case 5:
					questName = SysTextData.GetText( "option_battle_tutorial05" );
					break;
				case 6:
					questName = SysTextData.GetText( "option_battle_tutorial06" );
					break;
				}

				// バトルパラメータの登録
				SimParamManager.battleParameter = new SimBattleParameter{
					battleData = ( (SimJsonTutorialBattleParameter)lastRequest.result ).battleParameter,
					questName = questName,
					strDifficulty = strDifficulty,
				};
				// Records that the next scene is called from a tutorial battle with this quest id.
				SimParamManager.callOtherScene = new SimCallOtherScene{
					callFrom = SimCallFrom.TutorialBattle,
					questId = i,
				}; 
				Done( new SimWindowInputResult { changeType = SimWindowChangeType.Exit } );
				break;
			}
		}
	}
}
