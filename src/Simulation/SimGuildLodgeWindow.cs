/*
 * Runs the guild lodge screen. It fetches the player's guild data and member list over HTTP,
 * creates SimGuildLodgeView, and then waits for input. cmdCreate stores each response in the guild
 * manager before taking the next step, because the member request uses the guild id from the first
 * response. cmdInput polls once per call. A member click sets an input result that opens that
 * member's detail window, the level-up button starts cmdLvup in parallel, and a change of the sort
 * popup rebuilds the member cells in place. mCurrentSortType persists across calls so that the
 * header label and the cells agree on the order.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ギルド宿舎画面：ウインドウクラス.
    /// </summary>
    public class SimGuildLodgeWindow : SimWindowBase
    {
        private SimGuildLodgeView mView;     // 表示クラス.
        private SimWindowInputResult inputResult_;		// 入力結果.
        private SysCommandRequest cmdRequest_ = null;   // 実行待ちコマンドリクエスト.
        private GuildLodgeSortType mCurrentSortType;        // 現在のソートタイプ.

        public override SimViewBase OnInitialize()
        {
            menuTitle = SysTextData.GetText("guild_camp_barracks");             // タイトルに表示する文章を取得.

            // タイトルバーのボタンを表示する.
            SimUIManager.menuTitle.ButtonEnable();

            mView = new SimGuildLodgeView();
            return mView;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                // ギルドデータの取得.
                case 0:
                    // Requests the guild data for the logged-in user; phase 1 reads the result.
                    WaitSequence(new SimSeqHttpRequestGetGuildData()
                    {
                        userId = SimParamManager.jsonHome.userParam.userId,
                    });
                    phase++;
                    return;

                case 1:
                    // On failure the phase goes back to 0, so the next call sends the same request
                    // again; this repeats until it succeeds.
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        phase = 0;
                        return;
                    }

                    var result = lastRequest.result as SimJsonGetGuildData;

                    // The data must be stored here before phase 2, which reads guildData.guildId.
                    SimParamManager.guildManager.SetRecvGuildData(result);

                    phase++;
                    break;

                // ギルドメンバー情報の取得.
                case 2:
                    WaitSequence(new SimSeqHttpRequestGuildMemberList()
                    {
                        guildId = SimParamManager.guildManager.guildData.guildId,
                    });

                    phase++;
                    return;

                case 3:
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        // A failed member list request is resent from phase 2 without fetching the
                        // guild data again.
                        phase = 2;
                        return;
                    }

                    var memberListResult = lastRequest.result as SimJsonGuildMemberList;
                    SimParamManager.guildManager.SetRecvGuildMemberList(memberListResult.guildMemberList);

                    // The view is created only after the member list is stored, because its
                    // cmdCreate builds cells from guildMemberList.
                    WaitCommand(mView, mView.cmdCreate);
                    phase++;
                    break;

                case 4:
                    // ClassType matches the order the view's cmdCreate used, so mCurrentSortType
                    // agrees with the cells already on screen.
                    mCurrentSortType = GuildLodgeSortType.ClassType;
                    Done();
                    break;
            }
        }

        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:
                    phase++;
                    break;

                case 1:
                    SimUIManager.ticker.Setup(10022);
                    WaitCommand(mView, mView.cmdShow, args[0]);
                    // Setup refreshes the header texts and the sort popup for the current type.
                    // The cells are not rebuilt here.
                    mView.Setup(mCurrentSortType);

                    switch ((SimWindowChangeType)(int)args[0])
                    {
                        case SimWindowChangeType.Back:
                        case SimWindowChangeType.Close:
                        default:
                            break;
                    }

                    SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
                    phase++;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        public override void cmdRelease()
        {
            WaitCommand(mView, mView.cmdRelease);
            Done();
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                // メインメニューに戻る.
                case 0:
                    // Case 601 jumps back here when the level-up command gives no input result.
                    // The wait then restarts and the callbacks are registered again.
                    phase = 0;
                    goto case 500;

                case 500:
                    phase = 500;
                    phase++;
                    break;

                // ボタン入力待ち.
                case 501:
                    inputResult_ = null;
                    // These are cleared so that a click from the previous round is not read again.
                    cmdRequest_ = null;
                    addCallback_();

                    // 決定ボタン押下開始.
                    SimUIManager.BeginAcceptButtonPress();

                    phase++;
                    break;

                case 502:
                    // A level-up request takes priority. Otherwise an inputResult_ already set by
                    // OnClickMember is used before SimUIManager.inputResult is read.
                    if (cmdRequest_ == null)
                    {
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;

                            if (inputResult_ == null)
                            {
                                // 入力がまだ無いので処理無し.
                                // ※入力はコールバック処理で行われる.
                                break;
                            }
                        }

                        removeCallback_();

                        // 決定ボタン押下終了.
                        SimUIManager.EndAcceptButtonPress();
                        Done(inputResult_);
                        break;
                    }
                    // The level-up button was pressed, so this goes on to wait for cmdLvup in the
                    // same call.
                    goto case 600;

                // メインコマンドリクエスト.
                case 600:
                    phase = 600;
                    // Callbacks stay removed while the level-up sequence runs, so member clicks
                    // and sort changes are not handled during it.
                    removeCallback_();

                    // 決定ボタン押下終了.
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest(cmdRequest_);

                    phase++;
                    break;

                // リクエスト結果待ち.
                case 601:
                    // If the outcome is not a SimWindowInputResult, the loop restarts at case 0.
                    inputResult_ = lastRequest.result as SimWindowInputResult;

                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                        break;
                    }

                    goto case 0;
            }
        }

        /// <summary>
        /// ギルドレベルアップを行う.
        /// </summary>
        private void cmdLvup()
        {
            switch (phase)
            {
                // 確認.
                case 0:
                    goto case 100;

                case 100:
                    phase = 100;
                    // This is a yes/no dialog, and phase 101 compares its result with
                    // SimDialogResult.Yes.
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_lvup_title"), 
                        SysTextData.GetText("guild_lvup_confirm", new string[]{"TODO", "TODO", "TODO", "TODO", "TODO", "TODO"})));

                    phase++;
                    break;

                case 101:
                    phase = 101;
                    var result = (int)lastRequest.result;
                    // Any answer other than Yes jumps straight to the end phase in the same call.
                    if (result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;

                case 102:
                    // Phases 102 and 103 each advance one step per call with no other work.
                    phase = 102;
                    phase++;
                    break;

                case 103:
                    phase++;
                    break;

                case 104:
                    // ギルドレベルアップの処理を行う.
                    SimParamManager.guildManager.guildData.lodgeLevel++;
                    mView.UpdateUI();

                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_lvup_confirm_success", new string[] { "TODO", "TODO", "TODO" })));
                    // Setting 1000 makes the following call end the command.
                    phase = 1000;
                    break;

                // 終了.
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        // ギルドメンバー並び替えのコールバック.
        private void SortCallback()
        {
            // Runs on each change of the sort popup. The label is always updated, but cells are
            // rebuilt only when the popup index differs from mCurrentSortType. Example: choosing
            // index 3 shows key guild_barracks_sort_type_4 and selects (GuildLodgeSortType)3.
            var sort = mView.info.guildSort.gameObject.GetComponent<UILabel>();
            sort.text = SysTextData.GetText("guild_barracks_sort", new string[] { SysTextData.GetText("guild_barracks_sort_type_" + (mView.info.guildSort.Index + 1)) });
            GuildLodgeSortType currentType = (GuildLodgeSortType)mView.info.guildSort.Index;

            if (mCurrentSortType != currentType)
            {
                mCurrentSortType = currentType;
                // コールバック系のイベント削除.
                foreach (var cell in mView.memberCellList)
                {
                    // Handlers are removed from the old cells before those cells are cleared and
                    // replaced.
                    cell.button.onClick -= OnClickMember;
                }

                // セル全てを作り直す.
                mView.CreateLodgeScrollCell(mCurrentSortType);

                foreach (var cell in mView.memberCellList)
                {
                    // This runs while input callbacks are active, so the new cells need
                    // OnClickMember. Their buttonNo values are the new list indexes.
                    cell.button.onClick += OnClickMember;
                }
            }
        }

        /// <summary>
        /// 入力コールバック登録.
        /// </summary>
        private void addCallback_()
        {
            // ギルドレベルアップボタン.
            mView.info.button.onClick += OnClickLvup;

            // ギルドメンバーのセルボタン.
            foreach (var cell in mView.memberCellList)
            {
                cell.button.onClick += OnClickMember;
            }

            // ギルドメンバーの並び替え.
            EventDelegate.Add(mView.info.guildSort.onChange, SortCallback);
        }

        /// <summary>
        /// 入力コールバック削除.
        /// </summary>
        private void removeCallback_()
        {
            // Each removal mirrors a registration in addCallback_. A handler that is not removed
            // would be attached again when the input loop restarts and would then fire twice.
            mView.info.button.onClick -= OnClickLvup;

            foreach (var cell in mView.memberCellList)
            {
                cell.button.onClick -= OnClickMember;
            }

            EventDelegate.Remove(mView.info.guildSort.onChange, SortCallback);
        }

        /// <summary>
        /// ギルドレベルアップボタンを選択したときのコールバック.
        /// </summary>
        /// <param name="buttonNo"></param>
        private void OnClickLvup(int buttonNo)
        {
            // Starts cmdLvup in parallel; phase 502 of cmdInput sees the non-null cmdRequest_ on
            // its next poll.
            cmdRequest_ = SelfCommandParallel(cmdLvup);
        }

        private void OnClickMember(int buttonNo)
        {
            // buttonNo is the cell's index in memberCellList, as set by CreateLodgeScrollCell, so
            // the lookup returns the cell that was clicked.
            var targetCell = mView.memberCellList[buttonNo];
            // プレイヤーid.
            int userId = targetCell.userId;

            // This only stores the result. cmdInput picks it up in phase 502 and ends with a
            // change to the detail window for this user id.
            inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next, nextWindow = new SimGuildPlayerDetailWindow(userId)
            };
        }
    }
}
