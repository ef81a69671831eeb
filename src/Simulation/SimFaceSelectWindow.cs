/*
 * Drives the face-selection window: it fetches the selectable faces, builds the view, lets the
 * player scroll faces and pick a gender, asks for confirmation and sends the choice to the server.
 * Two request types are used, the tutorial ones when nextTutorialId is non-zero and the option
 * ones otherwise; the same test picks the list request created in OnInitialize and the set request
 * sent in cmdInput. cmdCreate must copy the face list into the view before the view's own
 * cmdCreate runs, because the view passes faceList to SimUIFaceChange.Setup. Button handlers only
 * record a dialog request, and cmdInput, stepped through phase, acts on it.
 */
using DRAROTEC;

namespace Simulation {
	public class SimFaceSelectWindow : SimWindowBase {

		private SimFaceSelectView view_ = null;

		private SimWindowInputResult inputResult_ = null;


		private SysCommandRequest cmdRequest_ = null;
		// 顔リスト
		private SimSeqHttpRequestOptionFaceList equipRequest_ = null;	
		private SimSeqHttpRequestFaceList equipTutorialRequest_ = null;	
		private SimSeqHttpRequestOptionFaceSet setRequest_ = null;
		private SimSeqHttpRequestFaceSet setTutorialRequest_ = null;

		#region Method
		// 削除
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}

		public override SimViewBase OnInitialize ()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_face_select");
			if (SimParamManager.jsonLoginData.nextTutorialId != 0) {
				SysAudioPlayer.PlayBGM("bgm_sim_common");
				equipTutorialRequest_ = new SimSeqHttpRequestFaceList();
			}else {
				equipRequest_ = new SimSeqHttpRequestOptionFaceList();
			}
			view_ = new SimFaceSelectView ();
			return view_;
		}

		// 生成
		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				// Only one of the two list requests is non-null. Breaking keeps phase at 0 until
				// that request is done, and nulling it lets later calls pass straight through.
				if(equipTutorialRequest_ != null) {
					if(!equipTutorialRequest_.request.isDone)break;
					view_.faceList = equipTutorialRequest_.jsonResult.faces;
					equipTutorialRequest_ = null;
				}
				if(equipRequest_ != null) {
					if(!equipRequest_.request.isDone)break;
					view_.faceList = equipRequest_.jsonResult.faces;
					equipRequest_ = null;
				}
				++phase;
				break;

			case 1:
				WaitCommand (view_, view_.cmdCreate);
				++phase;
				break;
			case 2:
				if (SimParamManager.jsonLoginData.nextTutorialId != 0) {
					// In the tutorial the menu buttons are disabled once the view is built.
					SimUIManager.menuButtons.isEnable = false;
				}
				Done ();
				break;
			}
		}

		// 再表示
		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup (TickerDef.TUTORIAL_FACE);

			SelfCommand (base.cmdShow, args [0]);
			Done ();
			
		}

		// 入力
		public override void cmdInput ()
		{
			switch (phase) {

			case 0:		// 最初は必ず入力を受け付けない
				// phase is reset explicitly because later cases jump here by goto after a No
				// answer or a failed request. Callbacks are re-added here, and each path back to
				// this case removes them first, so handlers are not doubled.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_ ();
				SimUIManager.BeginAcceptButtonPress ();
				++phase;
				break;

				// 入力待ち
			case 1:
				// cmdRequest_ is set by OnPressSelect when the decide button is pressed.
				if (cmdRequest_ != null) {		// 確認ダイアログ表示
					goto case 100;
				} else {
					if (inputResult_ == null) {
						// システム操作ボタンが押された
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {		// まだ押されていなかったら入力待ちを続ける
							return;
						}
					}
					// 入力終了
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					Done (inputResult_);
				}
				break;
				
				// 確認ダイアログ結果通知待ち
			case 100:
				// phase is set here because this case is entered by goto from phase 1; button
				// input is shut off while the dialog is open.
				phase = 100;
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();
				WaitRequest (cmdRequest_);
				++phase;
				break;
				
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				int resultType = (int)cmdRequest_.result;
				// Yes sends the chosen faceId and nowGender; No returns to case 0 to accept input
				// again.
				if(resultType == (int)SimSeqMessageDialog.ResultType.Yes){
					if (SimParamManager.jsonLoginData.nextTutorialId != 0) {
						setTutorialRequest_ = new SimSeqHttpRequestFaceSet();
						setTutorialRequest_.face = view_.faceChange.faceId;
						setTutorialRequest_.gender = view_.faceChange.nowGender;
						goto case 300;
					}else {
						setRequest_ = new SimSeqHttpRequestOptionFaceSet();
						setRequest_.face = view_.faceChange.faceId;
						setRequest_.gender = view_.faceChange.nowGender;
						goto case 200;
					}
				}else if(resultType == (int)SimSeqMessageDialog.ResultType.No){
					goto case 0;
				}
				break;

			case 200: // 通信待ち
				phase = 200;
				// Stays in phase 200 until the request completes; a failed result code returns the
				// player to face selection.
				if(setRequest_.request.isDone == false)break;
				if(setRequest_.resCode != CommonResCode.SUCCESS){
					goto case 0;
				}

				SetHunterData();
				// The non-tutorial path updates the home friend list, the current deck and the
				// player data, then goes back. The tutorial path in case 300 updates only the home
				// data and exits.
				SetUserData();
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Back;

				Done (inputResult_);
				break;
			case 300: // 通信待ち
				phase = 300;
				if(setTutorialRequest_.request.isDone == false)break;
				if(setTutorialRequest_.resCode != CommonResCode.SUCCESS){
					goto case 0;
				}
				
				SetHunterData();
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Exit;
				// The server reply supplies the next tutorial step.
				SimParamManager.jsonLoginData.nextTutorialId = setTutorialRequest_.jsonResult.nextTutorialId;
				Done (inputResult_);
				break;
			}
		}
		// 隠し
		public override void cmdRelease ()
		{
			// UI破棄
			WaitCommand (view_, view_.cmdRelease);
			Done ();
		}
		#endregion Method
		private void addCallback_(){
			view_.faceChange.decideButton.onPressOn += OnPressSelect;
			view_.faceChange.maleButton.onPressOn += OnPressGender;
			view_.faceChange.femaleButton.onPressOn += OnPressGender;
			view_.faceChange.lButton.onPressOn += OnPressLeft;
			view_.faceChange.rButton.onPressOn += OnPressRight;
		}
		
		private void removeCallback_(){
			view_.faceChange.decideButton.onPressOn -= OnPressSelect;
			view_.faceChange.maleButton.onPressOn -= OnPressGender;
			view_.faceChange.femaleButton.onPressOn -= OnPressGender;
			view_.faceChange.lButton.onPressOn -= OnPressLeft;
			view_.faceChange.rButton.onPressOn -= OnPressRight;
		}
		
		private void OnPressLeft (int buttonNo)
		{
			view_.faceChange.Scroll(-1);
		}
		
		private void OnPressRight (int buttonNo)
		{
			view_.faceChange.Scroll(1);
		}
		
		// 決定ボタン押し
		private void OnPressSelect (int buttonNo)
		{
			cmdRequest_ = SimSeqMessageDialog.CreateYesNo (DRAROTEC.SysTextData.GetText ("tutorial_face_dialog"), SysUIPanelId.Dialog).request;
		}

		private void OnPressGender (int buttonNo){
			// nowGender holds 1 or 2, the same numbers assigned to the male and female buttons in
			// SimUIFaceChange.Setup, so pressing the gender already shown does nothing.
			if (view_.faceChange.nowGender == buttonNo) return;
			view_.faceChange.ModelChange(buttonNo);
		}
		
		private void SetHunterData ()
		{
			// ユーザー情報の更新
			SimParamManager.jsonHome.friendList [SimHunterUtil.GetHomeUserRank ()].hunter.gender = view_.faceChange.nowGender;
			SimParamManager.jsonHome.friendList [SimHunterUtil.GetHomeUserRank ()].hunter.face = view_.faceChange.faceId;
		}
		
		private void SetUserData ()
		{
			// deckNo is one-based: deckNo 1 selects jsonDeckDatas[0], and only that deck's first
			// hunter is updated.
			int deckId = SimParamManager.jsonHome.userParam.deckNo - 1;
			
			SimParamManager.jsonDeckDatas [deckId].hunterData[0].face = view_.faceChange.faceId;
			SimParamManager.jsonDeckDatas [deckId].hunterData[0].gender = view_.faceChange.nowGender;
			SimParamManager.jsonPlayerData.hunter.face = view_.faceChange.faceId;
			SimParamManager.jsonPlayerData.hunter.gender = view_.faceChange.nowGender;
		}
	}
}
