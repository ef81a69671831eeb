/*
 * Builds the guest-side equipment (deck) selection screen for joining a quest room and turns the
 * player's choice into the next window. The window fetches deck data over HTTP, stores it in
 * SimParamManager.jsonDeckDatas, lets its base create the view, then applies the room's quest
 * qualification to the view's deck selector. The view loads its prefabs asynchronously and
 * instantiates a deck selector, an OK button and, when asked, a room key. During input the window
 * hooks the OK, left and right buttons. OK either opens a keyword input window for password rooms
 * or goes straight to a room window chosen by quest type, and URL-multi sessions must confirm in a
 * yes/no dialog before leaving to the top.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    //------------------------------------------------------------------------------
    /// クエスト装備決定ビュー（ゲスト）
    //------------------------------------------------------------------------------
    public class SimQuestDeckSelectGuestView : Simulation.SimPanelView
    {
        /// <summary>
        /// Each member's value is an index into both requests_ and ResourceNames, so the enum order
        /// and the path array order have to match; Num (4) sizes the request array.
        /// </summary>
        private enum ResourceType
        {
            // リソース enumはここから
            QuestDeckSelect = 0,    // デッキセレクト
            CellQuestDeck,          // 装備表示
            QuestButtonOK,          // OKボタン
            MenuSubRoomKey,         // ルーム鍵
            Num,    // リソース数
        }

        // リソース
        private DRAROTEC.SysResourceRequest[] requests_;
        /// <summary>
        /// These widgets are instantiated in cmdCreate phase 1 once every load has finished; they
        /// are null before that and again after release_, and the properties below return them as
        /// they are.
        /// </summary>
        private SimUIQuestDeckSelect questDeckSelect_;
        private SimUIButton buttonOK_;
        private SimUIQuestMenuRoomKey roomKey_;

        /// <summary>
        /// Set only by the constructor; when false, cmdCreate skips instantiating the room key and
        /// roomKey stays null, although its prefab is still loaded.
        /// </summary>
        private bool useRoomKey_;

        // 読み込むリソース名
        string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestDeckSelectMulti.prefab",    // デッキセレクト
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimCellQuestDeckMulti.prefab",      // 装備表示
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonOK.prefab",           // OKボタン
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimMenuSubRoomKey.prefab",          // ルーム鍵
		};

        public SimQuestDeckSelectGuestView(bool useRoomKey)
        {
            useRoomKey_ = useRoomKey;
        }

        public SimUIQuestMenuRoomKey roomKey
        {
            get { return this.roomKey_; }
        }

        public SimUIButton buttonOK { get { return this.buttonOK_; } }
        public SimUIQuestDeckSelect questDeckSelect { get { return this.questDeckSelect_; } }

        /// <summary>
        /// Reads through to the deck selector, so it works only between cmdCreate phase 1 and
        /// release_; at any other time the access throws NullReferenceException.
        /// </summary>
        public int deckId { get {return this.questDeckSelect_.deckId; } }

        /// <summary>
        /// Forwards the quest qualification data to the deck selector, so it needs the selector to
        /// exist already; the window calls this in its own create phase 1.
        /// </summary>
        public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData) {
            this.questDeckSelect_.SetupQuestLimitation(jsonData);
        }

        /// <summary>
        /// Create runs as repeated calls: phase 0 starts one async load per resource, and phase 1
        /// polls those loads and builds the UI once all of them have finished.
        /// </summary>
        public override void cmdCreate()
        {
            switch (this.phase) {
            case 0:
                this.requests_ = new DRAROTEC.SysResourceRequest[(int)(ResourceType.Num)];

                for (int resourceType = 0; resourceType < (int)(ResourceType.Num); ++resourceType)
                {
                    // A load is started for every entry, including the room key prefab even when
                    // useRoomKey_ is false.
                    this.requests_[resourceType] = DRAROTEC.SysResourceLoader.Load(ResourceNames[resourceType], DRAROTEC.SysResourceLoadType.Async);
                }

                ++this.phase;
                break;

            case 1:
                { 
                    for (int i = 0; i < (int)(ResourceType.Num); ++i)
                    {
                        // Returning without changing phase makes the next call poll again; nothing
                        // is instantiated until all four requests report isDone.
                        if (!this.requests_[i].isDone)
                        {
                            return;
                        }
                    }

                    this.questDeckSelect_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, this.requests_[(int)(ResourceType.QuestDeckSelect)].prefab).GetComponent<SimUIQuestDeckSelect>();
                    this.questDeckSelect_.transform.SetLocalPositionY(-30f);
                    // The cell prefab is handed to the selector to build its deck entries; the
                    // second argument is null here.
                    this.questDeckSelect_.Setup(this.requests_[(int)(ResourceType.CellQuestDeck)].prefab, null);

                    this.buttonOK_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, this.requests_[(int)(ResourceType.QuestButtonOK)].prefab).GetComponent<SimUIButton>();
                    // The selector and the OK button share the CenterScale anchor and are both
                    // shifted down by 30 units.
                    this.buttonOK_.transform.SetLocalPositionY(-30f);

                    if (this.useRoomKey_) {
                        // The room key is anchored to the top-right corner instead of the center.
                        this.roomKey_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, this.requests_[(int)(ResourceType.MenuSubRoomKey)].prefab).GetComponent<SimUIQuestMenuRoomKey>();
                    }

                    Done();
                }
                break;
            }
        }

        /// <summary>
        /// Releases the widgets before signalling Done; OnDestroy calls the same release_, so
        /// teardown happens on either path.
        /// </summary>
        public override void cmdRelease()
        {
            this.release_();

            this.Done();
        }

        protected override void OnDestroy()
        {
            this.release_();

            base.OnDestroy();
        }

        /// <summary>
        /// The deck selector, OK button and room key are destroyed here, and null checks make repeated calls harmless.
        /// </summary>
        protected void release_()
        {
            if (this.questDeckSelect_ != null)
            {
                UnityEngine.GameObject.Destroy(this.questDeckSelect_.gameObject);
                this.questDeckSelect_ = null;
            }
            if (this.buttonOK_ != null)
            {
                UnityEngine.GameObject.Destroy(this.buttonOK_.gameObject);
                this.buttonOK_ = null;
            }
            if (this.roomKey_ != null)
            {
                UnityEngine.GameObject.Destroy(this.roomKey_.gameObject);
                this.roomKey_ = null;
            }
        }
    }

    /// クエスト装備決定ウィンドウ
    //=========================================================================================
    public class SimQuestDeckSelectGuestWindow : Simulation.SimWindowBase
    {
        private SimQuestDeckSelectGuestView view_;
        /// <summary>
        /// Holds the pending transition: OnPressOK writes it directly, and input phase 101
        /// otherwise takes SimUIManager.inputResult.
        /// </summary>
        private SimWindowInputResult inputResult_;
        private SimJsonQuestRoomData roomInfo_;
        /// URLMULTIのフラグ
        private bool urlMulti_;
        /// デッキデータ取得リクエスト
        private Simulation.SimSeqHttpRequestGetDeckData deckDataRequest_;

        /// コンストラクタ
        public SimQuestDeckSelectGuestWindow(SimJsonQuestRoomData roomInfo, bool urlMulti = false)
        {
            roomInfo_ = roomInfo;
            this.urlMulti_ = urlMulti;
        }

        /// 初期化
        public override SimViewBase OnInitialize()
        {
            this.menuTitle = DRAROTEC.SysTextData.GetText("title_quest_deck_select");
            // The view is created with false, so no room key is instantiated for this window.
            view_ = new SimQuestDeckSelectGuestView(false);
            // The deck data request is created here and polled in cmdCreate phase 0.
            this.deckDataRequest_ = new Simulation.SimSeqHttpRequestGetDeckData();
            return view_;
        }

        /// クリエイトコマンド
        public override void cmdCreate()
        {
            switch (this.phase)
            {
            case 0:
                // deckDataの取得
                if (this.deckDataRequest_ != null) {
                    // Breaking without advancing phase makes the next cmdCreate call check the
                    // request again.
                    if (!this.deckDataRequest_.request.isDone) {
                        break;
                    }

                    // The fetched decks are copied into the shared SimParamManager.jsonDeckDatas
                    // before base.cmdCreate runs.
                    SimParamManager.jsonDeckDatas = this.deckDataRequest_.jsonResult.deckData;

                    // Nulling the request makes any later pass through phase 0 go straight to
                    // base.cmdCreate.
                    this.deckDataRequest_ = null;
                }

                // The quest limitation waits for the next phase because SetupQuestLimitation
                // dereferences the view's deck selector, which exists only once the view's own
                // create has finished.
                this.SelfCommand (base.cmdCreate, args);
                ++this.phase;
                break;

            case 1:
                this.view_.SetupQuestLimitation(roomInfo_.QuestQualifyData);

                Done();
                break;
            }
        }

        /// 入力コマンド
        public override void cmdInput()
        {
            // Phase 0 is the entry point, 100 and 101 take button input, and 200 and 201 show and
            // wait on the leave-to-top confirmation.
            switch (this.phase)
            {
            case 0:
                {
                    // 鍵指定なら、鍵画面を読んで○
                    SimQuestKeywordInputGuestResult res = SimWindowManager.lastInputResult.result as SimQuestKeywordInputGuestResult;
                    if (res != null && res.isInput) {
                        this.Done(enterRoom_(res.keyword));
                    } else {
                        this.beginInput_();
                    }
                }
                break;

            // 入力開始
            case 100:
                this.beginInput_();
                break;

            // 入力待ち。
            case 101:
                {
                    // OnPressOK may already have filled inputResult_ through its callback; only
                    // when it has not is the UI manager's result polled, and a null there means
                    // keep waiting.
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }

                    // Callbacks are removed and button acceptance is ended before the result is
                    // acted on, so further presses no longer change inputResult_.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    // For URL-multi entry, leaving to the top window needs confirmation; every
                    // other result finishes the command directly.
                    if (this.urlMulti_ && inputResult_.changeType == SimWindowChangeType.Top) {
                        this.openChangeWindowDialog_();
                    } else {
                        this.Done(inputResult_);
                    }
                }
                break;

            // 画面移動確認
            case 200:
                this.openChangeWindowDialog_();
                break;

            // 確認待ち
            case 201:
                {
                    // Yes finishes with the stored result; any other answer drops it and returns
                    // to waiting for input, with the callbacks registered again.
                    if ((int)lastRequest.result == SimDialogResult.Yes)
                    { 
                        this.Done(inputResult_);
                    } else
                    {
                        // 変更せずに終わる=入力待ちに戻る
                        inputResult_ = null;
                        this.beginInput_();
                    }
                }
                break;
            }
        }

        //---------------------------------------
        //内部処理.

        // 入力受付開始
        private void beginInput_()
        {
            // Resets the pending result, registers the button handlers and starts accepting
            // presses, then parks the command in wait phase 101.
            inputResult_ = null;
            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            this.phase = 101;
        }

        // 画面移動確認ダイアログ表示
        private void openChangeWindowDialog_()
        {
            this.phase = 200;
            this.WaitSequence(Simulation.SimSeqMessageDialog.CreateYesNo(DRAROTEC.SysTextData.GetText("url_multi_change_other_window"), DRAROTEC.SysUIPanelId.Dialog));
            // The phase ends at 201, so the next cmdInput call reads the dialog's outcome from
            // lastRequest.
            this.phase = 201;
        }

        // コールバック登録処理
        private void addCallback_()
        {
            // Each beginInput_ adds these handlers again, so phase 101 removes them before acting
            // on a result; this keeps each handler attached only once.
            view_.buttonOK.onPressOn += this.OnPressOK;
            view_.questDeckSelect.buttonLeft.onPressOn += this.OnPressLeft;
            view_.questDeckSelect.buttonRight.onPressOn += this.OnPressRight;
        }

        // コールバック解除処理
        private void removeCallback_()
        {
            view_.buttonOK.onPressOn -= this.OnPressOK;
            view_.questDeckSelect.buttonLeft.onPressOn -= this.OnPressLeft;
            view_.questDeckSelect.buttonRight.onPressOn -= this.OnPressRight;
        }

        private void OnPressOK(int buttonNo)
        {
            // Password rooms open the keyword input window on top, carrying the room and the
            // current deck id; its result is picked up in cmdInput phase 0.
            if (roomInfo_.isPassword) {
                inputResult_ = new SimWindowInputResult() {
                    changeType = SimWindowChangeType.Open,
                    nextWindow = new SimQuestKeywordInputGuestWindow(this.roomInfo_, this.view_.deckId),
                };
            } else {
                inputResult_ = this.enterRoom_();
            }
        }

        /// <summary>
        /// keyword is 0 when the room is entered without a password. Arena quests go to
        /// SimCompeRoomGuestWindow, which gets no urlMulti flag, and all other quest types go to
        /// SimQuestRoomGuestWindow with the flag.
        /// </summary>
        private SimWindowInputResult enterRoom_(int keyword = 0)
        {
            if (roomInfo_.questType != (int)SimQuestType.BattleType.ARENA) {
                return new SimWindowInputResult() {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimQuestRoomGuestWindow(
                            this.roomInfo_,
                            this.view_.deckId,
                            keyword: keyword,
                            urlMulti: this.urlMulti_),
                };
            } else {
                return new SimWindowInputResult() {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimCompeRoomGuestWindow(
                            this.roomInfo_,
                            this.view_.deckId,
                            keyword: keyword),
                };
            }
        }

        private void OnPressLeft(int buttonNo)
        {
            // Left scrolls the deck selection by -1 and right scrolls it by +1.
            view_.questDeckSelect.Scroll(-1);
        }

        private void OnPressRight(int buttonNo)
        {
            view_.questDeckSelect.Scroll(1);
        }
    }
}
