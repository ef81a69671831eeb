/*
 * Runs the guild office top screen on top of SimGuildOfficeTopView. OnInitialize resets
 * SimGuildOfficeManager.TransitionTypeInfo to NONE. cmdShow reads that value, together with guild
 * membership, to decide which dialog is visible, and OnPressTab rewrites both the visible dialog
 * and the value. cmdInput is a phase machine that is polled once per call. The search and helper
 * buttons set mInputResult directly, while the create button opens a yes/no dialog whose request
 * lands in mCmdRequest. A Yes sends a guild create request built from the create dialog's fields.
 * After its confirmation the screen moves on to a fresh SimGuildOfficeTopWindow; a failed request
 * ends with Back.
 */
namespace Simulation
{
    using DRAROTEC;
    using UnityEngine;

    public class SimGuildOfficeTopWindow : SimWindowBase
    {
        private SimGuildOfficeTopView mView;

        //入力終了時の遷移先
        SimWindowInputResult     mInputResult       = null;

        //ギルド作成確認ダイアログ
        SimSeqMessageDialog      CreateDecideDialog;

        //汎用コマンド終了戻り値確認用
        DRAROTEC.SysCommandRequest    mCmdRequest        = null;
        /// <summary>
        /// Built in GUILD_CREATE_REQUEST and polled in GUILD_CREATE_REQUEST_WAIT.
        /// </summary>
        SimSeqHttpRequestGuildCreate mRequestGuildCreate;

        #region システム

        public SimGuildOfficeTopWindow()
        {
        }

        public override SimViewBase OnInitialize()
        {
            DRAROTEC.SysAudioPlayer.PlayBGM("bgm_sim_common");
            // Reset here so that a newly created top window starts from the default dialog choice
            // in cmdShow.
            SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.NONE;
            
            this.bgType = SimBGType.BgShop;

            this.menuTitle = DRAROTEC.SysTextData.GetText("guild_information_office_title");

            this.mView       = new SimGuildOfficeTopView();

            return this.mView;
        }

        /// <summary>
        /// 作成。
        /// </summary>
        public override void cmdCreate()
        {
            ///
            /// 固有の作成処理を記述する。
            /// 
            switch ((CommandCreatePhase)this.phase)
            {
                //初期化
                case CommandCreatePhase.INIT:
                    // The view loads and builds its widgets, and this window's own DONE phase
                    // follows.
                    WaitCommand(this.mView, this.mView.cmdCreate);
                    phase = (int)CommandCreatePhase.DONE;
                    break;
                //終了
                case CommandCreatePhase.DONE:
                    this.Done();
                    break;
            }
        }

        /// <summary>
        /// 表示。
        /// </summary>
        public override void cmdShow()
        {
            ///
            /// 固有の表示処理をここに記述する。
            ///

            SimUIManager.ticker.Setup(10058);

            // A guild member sees the create/my-guild tab selected; for non-members Tab.Setup is
            // not called here.
            if (SimParamManager.guildManager.isGuild)
            {
                mView.Tab.Setup((int)SimGuildOfficeTab.SimGuildOfficeTabType.GUILD_CREATE_MYGUILD, true);
            }

            // With the four values used here, one dialog is shown. For example, a non-member with
            // NONE sees only CreateDialog, and a member with GUILD_CREATE sees only MyGuildDialog.
            // GUILD_SEARCH shows only SearchDialog whatever the membership.
            mView.CreateDialog.gameObject.SetActive(
                !SimParamManager.guildManager.isGuild &&
                (SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.NONE ||
                 SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.GUILD_CREATE));
            mView.SearchDialog.gameObject.SetActive(
                SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.GUILD_SEARCH);
            mView.FriendSearchDialog.gameObject.SetActive(
                SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.FRIEND_SEARCH);
            mView.MyGuildDialog.gameObject.SetActive(
                SimParamManager.guildManager.isGuild && 
                (SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.NONE
                || SimGuildOfficeManager.TransitionTypeInfo == SimGuildOfficeManager.TransitionType.GUILD_CREATE));

            //ビュー表示。
            SelfCommand(base.cmdShow, args[0]);

            //完了
            Done();
        }

        /// <summary>
        /// 入力。
        /// </summary>
        public override void cmdInput()
        {
            switch ((CommandInputPhase)this.phase)
            {
                case CommandInputPhase.INIT:
                    // Both are cleared so that neither a leftover result nor a leftover dialog
                    // request ends this round at once.
                    mInputResult = null;
                    mCmdRequest  = null;
                    this.AddCallback();
                    SimUIManager.BeginAcceptButtonPress();
                    this.phase = (int)CommandInputPhase.INPUT_WAIT;
                    break;

                case CommandInputPhase.INPUT_WAIT:
                    // A dialog request from the create button takes precedence over mInputResult.
                    if (mCmdRequest != null)
                    {
                        this.phase = (int)CommandInputPhase.DISP_GUILD_CREATE_CONFIRM_DIALOG;
                    }
                    else
                    {
                        if (mInputResult == null)
                        {
                            // The search and helper buttons fill mInputResult themselves;
                            // otherwise the result is polled from SimUIManager.inputResult on each
                            // call.
                            mInputResult = SimUIManager.inputResult;
                            if (mInputResult == null)
                            {
                                return;
                            }
                        }
                        //完了
                        RemoveCallback();
                        SimUIManager.EndAcceptButtonPress();
                        this.phase = (int)CommandInputPhase.DONE;
                    }
                    break;

                case CommandInputPhase.DISP_GUILD_CREATE_CONFIRM_DIALOG:
                    //ダイアログの時間経過を待つ。
                    WaitRequest(mCmdRequest);
                    // WaitRequest is given the yes/no request, and the next phase reads that
                    // request's result.
                    this.phase = (int)CommandInputPhase.GUILD_CREATE_CONFIRM_WAIT;
                    break;

                case CommandInputPhase.GUILD_CREATE_CONFIRM_WAIT:
                    //ダイアログの結果を調べる。
                    switch ((int)mCmdRequest.result)
                    {
                        //YES
                        case SimDialogResult.Yes:
                            // Yes keeps mCmdRequest as it is and moves on to build the create
                            // request.
                            this.phase = (int)CommandInputPhase.GUILD_CREATE_REQUEST;
                            break;
                        //NO
                        case SimDialogResult.No:
                            // No clears both fields so that input waits for a fresh press; the
                            // callbacks were never removed.
                            mInputResult = null;
                            mCmdRequest  = null;
                            this.phase = (int)CommandInputPhase.INPUT_WAIT;
                            break;
                    }
                    // Any other result leaves the phase unchanged and is read again on the next
                    // call.
                    break;
                    
                case CommandInputPhase.GUILD_CREATE_REQUEST:
                    // HTTP初期化で作成リクエスト送信
                    this.mRequestGuildCreate = new SimSeqHttpRequestGuildCreate();
                    this.mRequestGuildCreate.name = mView.CreateDialog.GuildNameValue;
                    // The pulldown index is zero-based and the sent guildType is one higher, so
                    // index 0 sends 1 and index 2 sends 3.
                    this.mRequestGuildCreate.guildType = mView.CreateDialog.GuildPolicyPulldownIndex + 1;
                    this.mRequestGuildCreate.comment = mView.CreateDialog.GuildCommentValue;
                    // Unlike guildType, the join index is sent without an offset.
                    this.mRequestGuildCreate.guildOfferType = mView.CreateDialog.GuildJoinIndex;

                    this.phase = (int)CommandInputPhase.GUILD_CREATE_REQUEST_WAIT;
                    break;
                // HTTPの結果を解釈します
                case CommandInputPhase.GUILD_CREATE_REQUEST_WAIT:
                    // Returning leaves phase unchanged, so the request is polled again on the next
                    // call.
                    if (!this.mRequestGuildCreate.request.isDone)
                    {
                        return;
                    }

                    // On failure the command finishes with Back directly, skipping both the
                    // confirmation dialog and the DONE phase.
                    if (this.mRequestGuildCreate.isFail)
                    {
                        this.Done(SimWindowInputResult.Back);
                        return;
                    }
			        // The answered yes/no request is replaced by a confirmation dialog's request,
			        // which GUILD_CREATE_COMPLETE reads.
			        mCmdRequest = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_office_guild_create_decide"), SysUIPanelId.Dialog).request;
                    this.phase = (int)CommandInputPhase.DISP_GUILD_CREATE_COMPLETE;
                    break;

                case CommandInputPhase.DISP_GUILD_CREATE_COMPLETE:
                    //ダイアログの時間経過を待つ。
                    WaitRequest(mCmdRequest);
                    this.phase = (int)CommandInputPhase.GUILD_CREATE_COMPLETE;
                    break;

                case CommandInputPhase.GUILD_CREATE_COMPLETE:
                    //ダイアログの結果を調べる。
                    switch ((int)mCmdRequest.result)
                    {
                        //確定
                        case 1:
                            // Only result 1 continues, moving Next to a new
                            // SimGuildOfficeTopWindow whose OnInitialize resets TransitionTypeInfo
                            // to NONE. Any other result keeps this phase.
                            mInputResult                 = new SimWindowInputResult();
                            mInputResult.changeType      = SimWindowChangeType.Next;
                            mInputResult.nextWindow      = new SimGuildOfficeTopWindow();
                            this.phase = (int)CommandInputPhase.DONE;
                            break;
                    }
                    break;

                case CommandInputPhase.DONE:
                    this.Done(mInputResult);
                    break;
            }
        }
        public override void cmdRelease()
        {
            //汎用的な解放処理
            this.Release();

            this.Done();
        }
        #endregion
        #region 内部メソッド

        /// <summary>
        /// ボタンのコンポーネントに対するコールバック関数の登録
        /// </summary>
        void AddCallback()
        {
            // Tabs use onPressOn while the dialog buttons use onClick; each tab's buttonNo, set by
            // the view, arrives in OnPressTab.
            foreach (SimGuildOfficeTabIcon tab in mView.Tab.TabButton)
            {
                tab.Button.onPressOn += OnPressTab;
            }
            mView.CreateDialog.CreateButton.onClick += OnPressCreateButton;
            mView.SearchDialog.SearchButton.onClick += OnPressSearchButton;
            mView.FriendSearchDialog.SearchButton.onClick += OnPressFriendSearchButton;
            mView.FriendSearchDialog.HelperButton.onClick += OnPressFriendSearchHelperButton;
            mView.FriendSearchDialog.InvitationButton.onClick += OnPressFriendSearchInvitationButton;
        }

        /// <summary>
        /// ボタンのコンポーネントに対するコールバック関数の登録解除
        /// </summary>
        void RemoveCallback()
        {
            // Mirrors AddCallback handler for handler, so that no handler stays attached once
            // input ends.
            foreach (SimGuildOfficeTabIcon tab in mView.Tab.TabButton)
            {
                tab.Button.onPressOn -= OnPressTab;
            }
            mView.CreateDialog.CreateButton.onClick -= OnPressCreateButton;
            mView.SearchDialog.SearchButton.onClick -= OnPressSearchButton;
            mView.FriendSearchDialog.SearchButton.onClick -= OnPressFriendSearchButton;
            mView.FriendSearchDialog.HelperButton.onClick -= OnPressFriendSearchHelperButton;
            mView.FriendSearchDialog.InvitationButton.onClick -= OnPressFriendSearchInvitationButton;
        }

        /// <summary>
        /// 解放。
        /// </summary>
        void Release()
        {
            if (CreateDecideDialog != null)
            {
                CreateDecideDialog.Destroy();
                CreateDecideDialog = null;
            }
        }

        /// <summary>
        /// タブのクリック。
        /// </summary>
        void OnPressTab(int buttonNo)
        {
            // ギルド作成/マイギルド
            if(buttonNo == (int)SimGuildOfficeTab.SimGuildOfficeTabType.GUILD_CREATE_MYGUILD)
            {
                // On the create/my-guild tab, membership picks between CreateDialog and
                // MyGuildDialog. GUILD_CREATE is recorded so that cmdShow reproduces the same
                // choice.
                mView.CreateDialog.gameObject.SetActive(!SimParamManager.guildManager.isGuild);
                mView.SearchDialog.gameObject.SetActive(false);
                mView.FriendSearchDialog.gameObject.SetActive(false);
				mView.MyGuildDialog.gameObject.SetActive(
                    SimParamManager.guildManager.isGuild);
                SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.GUILD_CREATE;
            }
            //ギルド検索
            else if(buttonNo == (int)SimGuildOfficeTab.SimGuildOfficeTabType.GUILD_SEARCH)
            {
                // Guild search shows only SearchDialog and records GUILD_SEARCH for cmdShow.
                mView.CreateDialog.gameObject.SetActive(false);
                mView.SearchDialog.gameObject.SetActive(true);
                mView.FriendSearchDialog.gameObject.SetActive(false);
                mView.MyGuildDialog.gameObject.SetActive(false);
                SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.GUILD_SEARCH;
            }
            //フレンドID検索
            else if(buttonNo == (int)SimGuildOfficeTab.SimGuildOfficeTabType.FRIEND_SEARCH)
            {
                // Friend search shows only FriendSearchDialog and records FRIEND_SEARCH for
                // cmdShow.
                mView.CreateDialog.gameObject.SetActive(false);
                mView.SearchDialog.gameObject.SetActive(false);
                mView.FriendSearchDialog.gameObject.SetActive(true);
                mView.MyGuildDialog.gameObject.SetActive(false);
                SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.FRIEND_SEARCH;
            }

            // Runs for any buttonNo. A number that matches no tab type leaves the dialogs and
            // TransitionTypeInfo as they were, but still marks that index as selected.
            mView.Tab.Setup(buttonNo, true);
        }

        /// <summary>
        /// 作成。
        /// </summary>
        void OnPressCreateButton(int buttonNo)
        {
            // Both numbers are formatted by the "#,0" pattern with the current culture's group
            // separator, so 1000 becomes "1,000" and a gold value of 25000 becomes "25,000". They
            // are then passed as the text's arguments.
            string kigen      = 1000.ToString("#,0"); 
            string hasojikin  = SimParamManager.jsonHome.userParam.gold.ToString("#,0");
            // Only opens the dialog; INPUT_WAIT notices mCmdRequest on its next call.
            mCmdRequest       = SimSeqMessageDialog.CreateYesNo(DRAROTEC.SysTextData.GetText("guild_office_guild_create_confirm", kigen,hasojikin), SysUIPanelId.Dialog).request;
        }

        void OnPressSearchButton(int buttonNo)
        {
            // Sets bookmark before moving Next to SimGuildOfficeSearchResultWindow, whose join
            // flow ends with a Bookmark change.
            bookmark = true;
            mInputResult                 = new SimWindowInputResult();
            mInputResult.changeType      = SimWindowChangeType.Next;
            mInputResult.nextWindow      = new SimGuildOfficeSearchResultWindow();
        }

        void OnPressFriendSearchButton(int buttonNo)
        {
            // Only logs; no result is set, so input keeps waiting.
            SysDebug.Log("■フレンドID検索ボタン押下");
        }

        void OnPressFriendSearchHelperButton(int buttonNo)
        {
            // Sets bookmark, like the search button, but moves Next to
            // SimGuildOfficeFriendSearchListWindow.
            bookmark = true;
            mInputResult                 = new SimWindowInputResult();
            mInputResult.changeType      = SimWindowChangeType.Next;
            mInputResult.nextWindow      = new SimGuildOfficeFriendSearchListWindow();
        }
        void OnPressFriendSearchInvitationButton(int buttonNo)
        {
            // Only logs; no result is set, so input keeps waiting.
            SysDebug.Log("■招待中リストボタン押下");
        }

        #endregion
        #region インナークラス

        enum CommandCreatePhase
        {
            INIT,
            DONE,
        }

        /// <summary>
        /// Flow: INIT, INPUT_WAIT, DISP_GUILD_CREATE_CONFIRM_DIALOG, GUILD_CREATE_CONFIRM_WAIT,
        /// GUILD_CREATE_REQUEST, GUILD_CREATE_REQUEST_WAIT, DISP_GUILD_CREATE_COMPLETE,
        /// GUILD_CREATE_COMPLETE, DONE. Phases are set by name, so the flow follows the
        /// transitions, not this declaration order.
        /// </summary>
        enum CommandInputPhase
        {
            INIT,
            INPUT_WAIT,
            DISP_GUILD_CREATE_CONFIRM_DIALOG,
            GUILD_CREATE_CONFIRM_WAIT,
            DISP_GUILD_CREATE_COMPLETE,
            GUILD_CREATE_REQUEST,
            GUILD_CREATE_REQUEST_WAIT,            
            GUILD_CREATE_COMPLETE,
            DONE,
        }
        #endregion
    
    }
}
