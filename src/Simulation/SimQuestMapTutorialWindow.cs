/*
 * Drives the quest-map tutorial step: depending on the next tutorial id, it points the tutorial
 * arrow at the first quest icon or the gacha icon, then waits for a click on an open quest, the
 * gear button or the gacha icon. cmdCreate places the arrow, and cmdInput hooks the click handlers
 * and polls for a result. The handlers fill inputResult_, which cmdInput hands to Done as the next
 * window to open. After a lost solo battle (with a quest id other than -1), the arrow is hidden
 * while a scenario plays and is shown again once it ends.
 */
using DRAROTEC;
using System.Linq;

namespace Simulation {
   public class SimQuestMapTutorialWindow : SimWindowBase {
      public SimQuestMapTutorialWindow( SimQuestMapView view, int questId ) {
         baseView_ = view;
         questId_ = questId;
      }
      public override void cmdCreate() {
         switch( phase ) {
         case 0:
            // For START_QUEST_BOSS the arrow is parented to the first normal quest icon, raised 60
            // units; for START_GACHA it goes to the gacha icon, 60 units below, with an extra
            // rotation argument.
            if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS ) {
               var pos = new UnityEngine.Vector2( 0, 60 );
               WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, SimUIManager.questMap.questMap.normalIcons[ 0 ].transform, false, pos );
            }
            else if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA ) {
               var pos = new UnityEngine.Vector2( 0, -60 );
               var qua = new UnityEngine.Quaternion( 0, 0, 180, 0 );
               WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, SimUIManager.questMap.questMap.gachaIcon.transform, true, pos, qua );
            }
            // The phase advances even when neither tutorial id matches, so the next call finishes
            // without creating an arrow.
            ++phase;
            break;
         case 1:
            Done();
            break;
         }
      }
      public override void cmdShow() {
         switch( phase ) {
         case 0:
            ++phase;
            break;
         case 1:
            Done();
            break;
         }
      }
      public override void cmdInput() {
         switch( phase ) {
         case 0:
            // This case is also re-entered from case 101, so every per-input field is reset here
            // and the handlers are attached again.
            phase = 0;
            inputResult_ = null;
            cmdRequest_ = null;
            addCallback_();
            SimUIManager.BeginAcceptButtonPress();

            // The menu buttons are turned off for the whole step, so only the handlers attached
            // above can produce a result.
            SimUIManager.menuButtons.isEnable = false;
            SimUIManager.tutorialArrow.isDisplay = true;

            // バトルに敗北した直後
            if( SimParamManager.soloBattleResult != null && !SimParamManager.soloBattleResult.isWin && questId_ != -1 ) {

               seqScenario_ = new SimSeqScenario( 10015 );
               SimUIManager.tutorialArrow.isDisplay = false;
               ++phase;
               goto default;
            }

            // マップに戻ってきた場合や、リピート戦などはこちら
            if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS ) {
               // Highlights a 150 by 150 area around the first quest icon, in save slot 0.
               SimUIManager.tutorialArea.setSave( 0, SimUIManager.questMap.questMap.normalIcons[ 0 ].transform, 150, 150, UnityEngine.Vector2.zero );
               SimUIManager.tutorialArrow.isDisplay = true;
            }
            else if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA ) {
               WaitSequence( new SimSeqScenario( 10017 ) );
               SimUIManager.tutorialArrow.isDisplay = true;
            }
            ++phase;
            goto default;
         case 1:
            // seqScenario_ is set only in the lost-battle branch, so the arrow comes back only
            // after that scenario has been destroyed.
            if( seqScenario_ != null && seqScenario_.isDestroyed && !SimUIManager.tutorialArrow.isDisplay ) {
               SimUIManager.tutorialArrow.isDisplay = true; 
            }
            if( cmdRequest_ != null ) {
               phase = 100;
               goto case 100;
            }
            // The field set by a click handler is checked first; SimUIManager.inputResult is the
            // fallback. While both are null the method returns and stays in phase 1.
            if( inputResult_ == null ) {
               inputResult_ = SimUIManager.inputResult;
               if( inputResult_ == null ) {
                  return;
               }
            }
            // Handlers are detached before Done, so a late click cannot overwrite the result that
            // was handed on.
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();
            Done( inputResult_ );
            break;
         case 100:
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();
            WaitRequest( cmdRequest_ );
            ++phase;
            goto default;
         case 101:
            // If the request gives no SimWindowInputResult, the step restarts at phase 0 and
            // attaches its handlers again.
            inputResult_ = cmdRequest_.result as SimWindowInputResult;
            if( inputResult_ != null ) {
               Done( inputResult_ );
               break;
            }
            goto case 0;
         default:
            break;
         }
      }
      /// <summary>
      /// Handlers go only onto open quest icons, and onto the gacha icon only while the next
      /// tutorial is START_GACHA.
      /// </summary>
      private void addCallback_() {
         // クエストボタンのイベントを追加
         foreach( var a in SimUIManager.questMap.questMap.normalIcons ) {
            if( a.isOpen ) 
               a.button.onClick += OnClickQuest;
         }
         // 歯車のイベントを追加
         baseView_.questTop.buttonGear.onPressOn += OnClickGear;

         var g = SimUIManager.questMap.questMap.gachaIcon;
         if( g != null && g.isOpen && SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA ) {
            g.button.onClick += OnClickGachaIcon;
         }
      }
      /// <summary>
      /// Uses the same conditions as addCallback_, so each removal matches an earlier addition.
      /// </summary>
      private void removeCallback_() {
         // クエストボタンのイベントを削除
         foreach( var a in SimUIManager.questMap.questMap.normalIcons ) {
            if( a.isOpen ) 
               a.button.onClick -= OnClickQuest;
         }
         // 歯車のイベントを削除
         baseView_.questTop.buttonGear.onPressOn -= OnClickGear;

         var g = SimUIManager.questMap.questMap.gachaIcon;
         if( g != null && g.isOpen && SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA ) {
            g.button.onClick -= OnClickGachaIcon;
         }
      }
      /// <summary>
      /// The button number is used directly as a quest id. All worlds' quests are flattened and the
      /// first quest with that id is taken. If no quest matches, list[0] throws
      /// IndexOutOfRangeException.
      /// </summary>
      private void OnClickQuest( int buttonNo ) {
         int questId = buttonNo;
         var list = SimParamManager.jsonQuestList.world.SelectMany( p => p.quest, ( p, q ) => new { p, q } ).Where( a => a.q.questId == questId ).Select( a => a.q ).ToArray();
         inputResult_ = new SimWindowInputResult {
            changeType = SimWindowChangeType.Open,
            nextWindow = new SimQuestDetailWindow( list[ 0 ], SimCallFrom.QuestMap ),
         };

         // クエスト詳細の質問がダークがでるため、クエストマップはDark処理をして見せる
         SimUIManager.questMap.dark = true;
         // Hides the top buttons, the name selector and the banner, which leaves only the darkened
         // map behind the detail window.
         baseView_.questTop.buttonGear.isDisplay = false;
         baseView_.questTop.buttonEvent.isDisplay = false;
         baseView_.questTop.buttonEventInvasion.isDisplay = false;
         baseView_.questMapNameSelect.isDisplay = false;
         if( baseView_.scrollBanner != null ) {
            baseView_.scrollBanner.gameObject.SetActive( false );
         }
         if( SimUIManager.tutorialArrow != null ) {
            WaitCommand( SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy );
         }
      }
      private void OnClickGear( int buttonNo ) {
         inputResult_ = new SimWindowInputResult {
            changeType = SimWindowChangeType.Next,
            nextWindow = new SimGachaQuestTopWindow(),
         };
         SimUIManager.questMap.dark = true;
      }
      private void OnClickGachaIcon( int buttonNo ) {
         inputResult_ = new SimWindowInputResult {
            changeType = SimWindowChangeType.Top,
            nextWindow = new SimGachaTopWindow( 1 ),
            select = SimMenuButtonSelect.Gacha,
         };
      }
      private SimQuestMapView baseView_;
      private SimWindowInputResult inputResult_;
      private SysCommandRequest cmdRequest_;
      private SimSeqScenario seqScenario_;
      private int questId_;
   }
}
