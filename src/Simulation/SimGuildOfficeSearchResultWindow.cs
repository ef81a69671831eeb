/*
 * Drives the guild search result screen. cmdCreate sends a guild search request and polls it. On
 * success it passes a copy of the returned guild list to the view's cmdCreate; on failure it
 * finishes with Back. cmdInput is a phase machine that is polled once per call. Button callbacks
 * either write mInputResult directly or open a yes/no dialog whose request lands in mCmdRequest. A
 * Yes leads to a confirmation dialog, and confirming it records GUILD_CREATE in
 * SimGuildOfficeManager and ends with a Bookmark change. A No goes back to waiting for input.
 */
namespace Simulation
{
    using DRAROTEC;
    using UnityEngine;

    public class SimGuildOfficeSearchResultWindow : SimWindowBase
    {
        private SimGuildOfficeSearchResultView mView;

        //入力終了時の遷移先
        SimWindowInputResult     mInputResult       = null;

        //ギルド加入確認ダイアログ
        SimSeqMessageDialog      JoinDecideDialog;

        //汎用コマンド終了戻り値確認用
        DRAROTEC.SysCommandRequest    mCmdRequest        = null;
        /// <summary>
        /// Created in cmdCreate's INIT phase; its request and jsonResult are read in REQUEST_WAIT.
        /// </summary>
        SimSeqHttpRequestGuildSearch mRequestGuildSearch;

        #region システム

        public SimGuildOfficeSearchResultWindow()
        {
        }

        public override SimViewBase OnInitialize()
        {
            DRAROTEC.SysAudioPlayer.PlayBGM("bgm_sim_common");

            this.bgType = SimBGType.BgShop;

            this.menuTitle = DRAROTEC.SysTextData.GetText("guild_information_office_title");

            // The same view instance later receives the guild list in cmdCreate and supplies the
            // buttons used by AddCallback.
            this.mView       = new SimGuildOfficeSearchResultView();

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
                    // HTTP初期化
                    this.mRequestGuildSearch = new SimSeqHttpRequestGuildSearch();

                    phase = (int)CommandCreatePhase.REQUEST_WAIT;
                    break;
                // HTTPリクエストの実行待ち
                case CommandCreatePhase.REQUEST_WAIT:
                    // Returning leaves phase unchanged, so the next call polls the request again.
                    if (!this.mRequestGuildSearch.request.isDone)
                    {
                        return;
                    }

                    // On failure the command ends with Back, the view is never built, and
                    // jsonResult is not read.
                    if (this.mRequestGuildSearch.isFail)
                    {
                        this.Done(SimWindowInputResult.Back);
                        return;
                    }

                    // JSONは、成功時のみ入っています
                    if (this.mRequestGuildSearch.jsonResult.guildList.Length <= 0)
                    {
                        // An empty list is only logged; the view is still created, with zero
                        // guilds.
                        SysDebug.Log("■ギルド検索ヒット無し");
                    }

                    // The returned array is copied into a new List before it is handed to the
                    // view's create command.
                    this.WaitCommand(this.mView, this.mView.cmdCreate, new System.Collections.Generic.List<SimJsonGuildData>(this.mRequestGuildSearch.jsonResult.guildList));

                    phase = (int)CommandCreatePhase.DONE;
                    break;
                //終了
                case CommandCreatePhase.DONE:
                    this.Done();
                    break;
            }
        }

        /// <summary>
        /// 入力。
        /// </summary>
        public override void cmdInput()
        {
            switch ((CommandInputPhase)this.phase)
            {
                case CommandInputPhase.INIT:
                    // Cleared so that a result left over from an earlier input round does not end
                    // this round at once.
                    mInputResult = null;
                    this.AddCallback();
                    SimUIManager.BeginAcceptButtonPress();
                    this.phase = (int)CommandInputPhase.INPUT_WAIT;
                    break;

                case CommandInputPhase.INPUT_WAIT:
                    // A pending dialog request takes precedence, because the join button sets only
                    // mCmdRequest and never mInputResult.
                    if (mCmdRequest != null)
                    {
                        this.phase = (int)CommandInputPhase.DISP_GUILD_JOIN_CONFIRM_DIALOG;
                    }
                    else
                    {
                        if (mInputResult == null)
                        {
                            // The filter and detail buttons fill mInputResult themselves;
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

                case CommandInputPhase.DISP_GUILD_JOIN_CONFIRM_DIALOG:
                    //ダイアログの時間経過を待つ。
                    WaitRequest(mCmdRequest);
                    // WaitRequest is given the dialog's request, and the next phase reads that
                    // request's result.
                    this.phase = (int)CommandInputPhase.GUILD_JOIN_CONFIRM_WAIT;
                    break;

                case CommandInputPhase.GUILD_JOIN_CONFIRM_WAIT:
                    //ダイアログの結果を調べる。
                    switch ((int)mCmdRequest.result)
                    {
                        //YES
                        case SimDialogResult.Yes:
                            // On Yes the answered request is replaced by a confirmation dialog's
                            // request, which the two completion phases then handle.
                            mCmdRequest  = null;
                            mCmdRequest = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_office_guild_join_decide"), SysUIPanelId.Dialog).request;
                            this.phase = (int)CommandInputPhase.DISP_GUILD_JOIN_COMPLETE;
                            break;
                        //NO
                        case SimDialogResult.No:
                            // On No both fields are cleared, so INPUT_WAIT neither reopens the
                            // dialog nor exits, and it waits for a fresh press. The callbacks stay
                            // registered throughout.
                            mInputResult = null;
                            mCmdRequest  = null;
                            this.phase = (int)CommandInputPhase.INPUT_WAIT;
                            break;
                    }
                    // A result that is neither Yes nor No leaves phase unchanged, so the same
                    // check repeats on the next call.
                    break;

                case CommandInputPhase.DISP_GUILD_JOIN_COMPLETE:
                    //ダイアログの時間経過を待つ。
                    WaitRequest(mCmdRequest);
                    this.phase = (int)CommandInputPhase.GUILD_JOIN_COMPLETE;
                    break;

                case CommandInputPhase.GUILD_JOIN_COMPLETE:
                    //ダイアログの結果を調べる。
                    switch ((int)mCmdRequest.result)
                    {
                        //確定
                        case 1:
                            // ギルド加入結果(メイン画面)に遷移
                            SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.GUILD_CREATE;
                            // Only result 1 finishes. It records GUILD_CREATE, which
                            // SimGuildOfficeTopWindow.cmdShow reads to choose its dialog, and it
                            // requests a Bookmark change.
                            mInputResult                 = new SimWindowInputResult();
                            mInputResult.changeType      = SimWindowChangeType.Bookmark;
                            this.phase = (int)CommandInputPhase.DONE;
                            break;
                    }
                    // Any other confirmation result keeps this phase and is re-read on the next
                    // call.
                    break;

                case CommandInputPhase.DONE:
                    // Hands whichever transition mInputResult holds to the base window.
                    this.Done(mInputResult);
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

            //ビュー表示。
            SelfCommand(base.cmdShow, args[0]);

            //完了
            Done();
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
            // The join and detail buttons of every cell share the same handlers, and each button's
            // buttonNo arrives as the argument.
            foreach (SimGuildOfficeSearchResultGuildCell cell in mView.GuildCell)
            {
                cell.JoinButton.onClick        += OnPressJoinButton;
                cell.GuildDetailButton.onClick += OnPressGuildDetailButton;
            }
            mView.SearchResultDialog.FilterButton.onClick += OnPressFilterButton;
            mView.SearchResultDialog.SearchButton.onClick += OnPressSearchButton;
        }

        /// <summary>
        /// ボタンのコンポーネントに対するコールバック関数の登録解除
        /// </summary>
        void RemoveCallback()
        {
            // Mirrors AddCallback handler for handler, so that no handler stays attached to the
            // view's buttons once input ends.
            foreach (SimGuildOfficeSearchResultGuildCell cell in mView.GuildCell)
            {
                cell.JoinButton.onClick        -= OnPressJoinButton;
                cell.GuildDetailButton.onClick -= OnPressGuildDetailButton;
            }
            mView.SearchResultDialog.FilterButton.onClick -= OnPressFilterButton;
            mView.SearchResultDialog.SearchButton.onClick -= OnPressSearchButton;
        }

        /// <summary>
        /// 解放。
        /// </summary>
        void Release()
        {
            if (JoinDecideDialog != null)
            {
                JoinDecideDialog.Destroy();
                JoinDecideDialog = null;
            }
        }

        /// <summary>
        /// 検索条件ボタンのクリック。
        /// </summary>
        void OnPressFilterButton(int buttonNo)
        {
            // Filter sends the flow Back to the previous window.
            mInputResult                 = new SimWindowInputResult();
            mInputResult.changeType      = SimWindowChangeType.Back;
        }

        /// <summary>
        /// Only logs; it sets no result, so input keeps waiting.
        /// </summary>
        void OnPressSearchButton(int buttonNo)
        {
            SysDebug.Log("■検索ボタン押下");
        }

        /// <summary>
        /// 詳細ボタンのクリック。
        /// </summary>
        void OnPressGuildDetailButton(int buttonNo)
        {
            // Always opens a new SimGuildOfficeGuildDetailWindow; buttonNo is not used to pick a
            // guild.
            mInputResult                 = new SimWindowInputResult();
            mInputResult.changeType      = SimWindowChangeType.Next;
            mInputResult.nextWindow      = new SimGuildOfficeGuildDetailWindow();
        }

        /// <summary>
        /// 加入ボタンを押した時。
        /// </summary>
        void OnPressJoinButton(int buttonNo)
        {
            // ギルド加入申請をおこないますか？
            mCmdRequest = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_office_guild_join_confirm"), SysUIPanelId.Dialog).request;
        }


        #endregion
        #region インナークラス

        enum CommandCreatePhase
        {
            INIT,
            REQUEST_WAIT,
            DONE,
        }

        /// <summary>
        /// Flow: INIT, then INPUT_WAIT, then either DONE or DISP_GUILD_JOIN_CONFIRM_DIALOG,
        /// GUILD_JOIN_CONFIRM_WAIT, DISP_GUILD_JOIN_COMPLETE, GUILD_JOIN_COMPLETE and DONE. A No
        /// loops back to INPUT_WAIT.
        /// </summary>
        enum CommandInputPhase
        {
            INIT,
            INPUT_WAIT,
            DISP_GUILD_JOIN_CONFIRM_DIALOG,
            GUILD_JOIN_CONFIRM_WAIT,
            DISP_GUILD_JOIN_COMPLETE,
            GUILD_JOIN_COMPLETE,
            DONE,
        }
        #endregion
    }
}
