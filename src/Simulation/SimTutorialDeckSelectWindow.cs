/*
 * Runs the tutorial equipment-set selection window. OnInitialize starts an equipment list request
 * and creates the view, and cmdCreate passes the returned deck data to the view, builds it and
 * starts a scenario. cmdInput is a phase machine: button callbacks scroll the selector or open a
 * yes/no dialog. YES shows the chosen deck with its animation and another scenario, then sends the
 * equip-set request and exits on success; NO or a failed request returns to selection. Callbacks
 * are added on entering selection and removed before any wait.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	// ====================================
	// 装備選択画面のウィンドウクラス
	// ====================================
	public class SimTutorialDeckSelectWindow : SimWindowBase
	{
		/// <summary>
		/// タッチされたボタンの種類
		/// </summary>
		private enum CopyButtonType
		{
			Copy,																				// コピー
			Paste,																				// 貼り付け
			Num,																				// 数
		}

		private SimTutorialDeckSelectView view_;

		/// <summary>
		/// Shared between the button callbacks and the phase machine: a non-null cmdRequest_ is
		/// what moves cmdInput from polling to waiting on the dialog.
		/// </summary>
		private SimWindowInputResult									inputResult_;			// 結果
		private SysCommandRequest										cmdRequest_;			// 実行リクエスト
		private SimSeqHttpRequestEquipList								equipRequest_;			// リクエスト
		private SimSeqHttpRequestEquipSet								setRequest_;			// リクエスト

		private SimSeqScenario weaponsScenario_;


		/// <summary>
		/// デストラクタ
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
		}



		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText( "equip_gear_equip" );
			equipRequest_ = new SimSeqHttpRequestEquipList();

			view_ = new SimTutorialDeckSelectView();
			return view_;
		}
			

		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:
				// Waits here until the list request finishes; it is nulled after use, so this step
				// runs only once.
				if( equipRequest_ != null ) {
					if( equipRequest_.request.isDone == false ) { break; }

					SimJsonTutorialDeckData[] data = equipRequest_.jsonResult.equipSet;
					view_.deckData = data;

					equipRequest_ = null;
				}
				phase++;
				break;

			case 1:
				WaitCommand( view_, view_.cmdCreate );
				phase++;
				break;

			case 2:
				// Menu buttons are disabled here; nothing in this window enables them again.
				SimUIManager.menuButtons.isEnable = false;
				// cmdInput phase 0 clears cmdRequest_, so this scenario request is not waited on
				// there.
				cmdRequest_ = new SimSeqScenario( 10003 ).request;
				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup( 10065 );
			// Runs the base show with the first argument before finishing this command.
			SelfCommand( base.cmdShow, args[ 0 ] );

			Done();
		}

		public override void cmdInput()
		{
			switch( phase ) {
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				setRequest_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;

			case 1:
				// With no dialog pending, this waits for a UI input result, then unhooks the
				// callbacks and finishes with it.
				if( cmdRequest_ == null ) {
					if( inputResult_ == null ) {
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null ) {
							return;
						}
					}

					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					Done( inputResult_ );
				}
				else {
					// OnPressSelect opened a dialog, so input stops and the command waits for the
					// answer; the phase++ after WaitRequest lands on 101.
					phase = 100;
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest( cmdRequest_ );
					phase++;
				}
				break;

			case 100:
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				// The dialog result is read as a MoveMenuKind.
				SimDefine.MoveMenuKind kind = (SimDefine.MoveMenuKind)cmdRequest_.result;
				if( kind == SimDefine.MoveMenuKind.YES ) {
					// The dialog answer YES leads to deck confirmation; NO returns to selection.
					goto case 200;
				}
				if( kind == SimDefine.MoveMenuKind.NO ) {
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					setRequest_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase++;
				}
				break;

			case 200:
				
				phase = 200;
				view_.questDeckSelect.gameObject.SetActive( false );
				view_.buttonSelect.gameObject.SetActive( false );
				view_.tutorialDeck.gameObject.SetActive( true );
				// Fills the detail panel from the deck at the selector's current hunterId.
				view_.deckObjectSetup( view_.questDeckSelect.hunterId );
				phase++;
				break;

			case 201:
				// Waits for the third hunter model (index 2) to set isAnimation2 before playing
				// the intro animation.
				if( view_.tutorialDeck.cellDecks.hunterModels[2].isAnimation2 ){
					view_.tutorialDeck.inAnimation.Play();
					phase++;
				}
				break;

			case 202:
				if( view_.tutorialDeck.inAnimation.isPlaying ){
					break;
				}
				// Starts scenario 10004 after the animation ends; the next phase waits for that
				// scenario to be destroyed.
				weaponsScenario_ = new SimSeqScenario( 10004 );
				phase++;
				break;

			case 203:
				if( weaponsScenario_.isDestroyed ){
					// The selected hunterId is sent as the set index.
					setRequest_ = new SimSeqHttpRequestEquipSet() {
						idx = view_.questDeckSelect.hunterId,
					};
				}else{
					break;
				}
				goto case 300;

			case 300:
				phase = 300;
				if( !setRequest_.request.isDone ){
					break;
				}
				// On failure, selection resumes with callbacks restored, and phase 1 polls input
				// again.
				if( setRequest_.resCode != CommonResCode.SUCCESS ){
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					setRequest_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase = 1;
					break;
				}
				inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Exit };

				// Stores the next tutorial id from the server before updating decks and exiting.
				SimParamManager.jsonLoginData.nextTutorialId = setRequest_.jsonResult.nextTutorialId;
				// デッキ情報を更新して破棄
				WaitSequence( new SimSeqUpdateDeckData() );
				Done( inputResult_ );
				break;
			}
		}

		public override void cmdRelease()
		{
			WaitCommand( view_, view_.cmdRelease );
			Done();
		}

		/// <summary>
		/// コールバック処理の追加
		/// </summary>
		private void addCallback_()
		{
			view_.questDeckSelect.buttonLeft.onPressOn += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn += OnPressRight;
			view_.buttonSelect.onPressOn += OnPressSelect;
		}

		/// <summary>
		/// コールバック処理の削除
		/// </summary>
		private void removeCallback_()
		{
			view_.questDeckSelect.buttonLeft.onPressOn -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn -= OnPressRight;
			view_.buttonSelect.onPressOn -= OnPressSelect;
		}

		/// <summary>
		/// ボタンがタッチされたら(左切り替え)
		/// </summary>
		private void OnPressLeft( int buttonNo )
		{
			view_.questDeckSelect.Scroll( -1 );
		}

		/// <summary>
		/// ボタンがタッチされたら(右切り替え)
		/// </summary>
		private void OnPressRight( int buttonNo )
		{
			view_.questDeckSelect.Scroll( 1 );
		}

		/// <summary>
		/// ボタンがタッチされたら(決定ボタン)
		/// </summary>
		private void OnPressSelect( int buttonNo )
		{
			string weaponName = string.Empty;

			// Reads the weapon type of the first hunter in the selected deck; a type outside these
			// five leaves weaponName empty.
			switch( SimBaseDataUtil.GetBaseData( view_.deckData[ view_.questDeckSelect.hunterId ].deckData.hunterData[ 0 ].weapon ).type ){
			case GameDef.GEAR_TYPE_W_L_SWORD:
				weaponName = SysTextData.GetText( "weapon_sword" );
				break;
			case GameDef.GEAR_TYPE_W_LANCE:
				weaponName = SysTextData.GetText( "weapon_lance" );
				break;
			case GameDef.GEAR_TYPE_W_HAMMER:
				weaponName = SysTextData.GetText( "weapon_hammer" );
				break;
			case GameDef.GEAR_TYPE_W_T_SWORD:
				weaponName = SysTextData.GetText( "weapon_dagger" );
				break;
			case GameDef.GEAR_TYPE_W_BOW:
				weaponName = SysTextData.GetText( "weapon_bow" );
				break;
			}

			// Setting cmdRequest_ here makes cmdInput phase 1 stop input and wait for the dialog.
			cmdRequest_ = SimSeqMessageDialog.CreateYesNo( SysTextData.GetText( "tutorial_deckset_dialog", weaponName ), SysUIPanelId.Dialog ).request;
		}
	}
}
