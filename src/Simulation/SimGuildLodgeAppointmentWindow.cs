/*
 * Lets the player pick a guild role for one member and confirm the choice. The constructor keeps
 * that member's player and guild data, and cmdShow seeds the selection from the member's current
 * role and passes it to the view. cmdInput registers button callbacks and then polls once per
 * call. A role-cell click only moves the selection, cancel ends the window with Close, and OK
 * starts cmdAppointment in parallel, whose request cmdInput then waits on. Callbacks are removed
 * before every wait or end, so restarting the input loop never attaches them twice.
 */
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// 指定画面：ウインドウクラス.
    /// </summary>
    public class SimGuildLodgeAppointmentWindow : SimWindowBase
    {
        private SimGuildLodgeAppointmentView mView;     // 表示クラス.
        private SimWindowInputResult inputResult_;		// 入力結果.
        private SysCommandRequest cmdRequest_ = null;   // 実行待ちコマンドリクエスト.
        /// <summary>
        /// Holds the selected role as a button number, and the same value is appended to text keys:
        /// a value of 3 looks up guild_role_type_3.
        /// </summary>
        private int mSelectBtn;                         // 役職選択ボタン.
        private SimJsonPlayerData playerData_;
        private SimJsonGuildMemberData mGuildMemberData;        // 選択しているプレイヤーのギルド情報.

        public SimGuildLodgeAppointmentWindow(SimJsonPlayerData _playerData, SimJsonGuildMemberData _guildMemberData)
        {
            playerData_ = _playerData;
            mGuildMemberData = _guildMemberData;
        }

        public override SimViewBase OnInitialize()
        {
            mView = new SimGuildLodgeAppointmentView();
            return mView;
        }

        public override void cmdCreate()
        {
            // Each call runs only the case for the current phase. Phase 0 just advances, phase 1
            // starts the view's creation through WaitCommand, and phase 2 ends the command.
            switch (phase)
            {
                case 0:
                    phase++;
                    break;

                case 1:
                    WaitCommand(mView, mView.cmdCreate);
                    phase++;
                    break;

                case 2:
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
                    // args[0] carries the window change type, and the same value is cast to
                    // SimWindowChangeType below.
                    WaitCommand(mView, mView.cmdShow, args[0]);

                    // ユーザーのギルド役職情報で選択状態を初期化する
                    mSelectBtn = mGuildMemberData.role;
                    // The view receives the member's current role so it can show that role as
                    // selected before any click. OnClickClass later overwrites mSelectBtn.
                    mView.Setup(mSelectBtn);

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
                    // Case 601 jumps back here when the request gives no input result. Setting 0
                    // and jumping to 500 restarts the input wait within the same call.
                    phase = 0;
                    goto case 500;

                case 500:
                    phase = 500;
                    phase++;
                    break;

                // ボタン入力待ち.
                case 501:
                    // Both values are cleared before the callbacks go on, so a result or request
                    // left from an earlier round is not read as new input.
                    inputResult_ = null;
                    cmdRequest_ = null;
                    addCallback_();

                    // 決定ボタン押下開始.
                    SimUIManager.BeginAcceptButtonPress();

                    phase++;
                    break;

                case 502:
                    // A non-null cmdRequest_ means OK was pressed, and that takes priority over
                    // any other input result.
                    if (cmdRequest_ == null)
                    {
                        if (inputResult_ == null)
                        {
                            // SimUIManager is read only when no callback has already set
                            // inputResult_.
                            inputResult_ = SimUIManager.inputResult;

                            if (inputResult_ == null)
                            {
                                // 入力がまだ無いので処理無し.
                                // ※入力はコールバック処理で行われる.
                                break;
                            }
                        }

                        // Callbacks come off before Done, so later clicks cannot reach this window
                        // after it ends.
                        removeCallback_();

                        // 決定ボタン押下終了.
                        SimUIManager.EndAcceptButtonPress();
                        Done(inputResult_);
                        break;
                    }
                    // OK was pressed, so this goes straight on to waiting for cmdAppointment in
                    // the same call.
                    goto case 600;


                // メインコマンドリクエスト.
                case 600:
                    phase = 600;
                    removeCallback_();

                    // 決定ボタン押下終了.
                    SimUIManager.EndAcceptButtonPress();
                    // After this wait, phase 601 reads the request's outcome through lastRequest.
                    WaitRequest(cmdRequest_);

                    phase++;
                    break;

                // リクエスト結果待ち.
                case 601:
                    // If the outcome is not a SimWindowInputResult, control returns to case 0,
                    // which registers the callbacks again and waits for new input.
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
        /// 指定をする.
        /// </summary>
        private void cmdAppointment()
        {
            switch (phase)
            {
                // 確認.
                case 0:
                    goto case 100;

                case 100:
                    phase = 100;
                    // 指定するか確認.
                    string text = SysTextData.GetText("guild_barracks_confirm_appoint", new string[] { playerData_.name, SysTextData.GetText("guild_role_type_" + mSelectBtn) });
                    SimDialogButtonInfo buttonInfo0 = new SimDialogButtonInfo
                    {
                        text = SysTextData.GetText("common_cancel"),
                        color = SimDialogButtonColor.Red
                    };

                    SimDialogButtonInfo buttonInfo1 = new SimDialogButtonInfo
                    {
                        text = SysTextData.GetText("guild_barracks_member_details_appoint_role"),
                        color = SimDialogButtonColor.Green
                    };

                    WaitSequence(new SimSeqMessageDialog(text, buttonInfo0, buttonInfo1));
                    phase++;
                    break;

                case 101:
                    phase = 101;
                    // The dialog result is cast to int. Only 2 goes on toward the completion
                    // message; any other value jumps to the end phase in the same call.
                    int appointment = (int)lastRequest.result;
                    if (appointment == 2)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;

                case 102:
                    // Phases 102 and 103 each advance one step per call with no other work, so the
                    // completion message comes two calls later.
                    phase = 102;
                    phase++;
                    break;

                case 103:
                    phase++;
                    break;

                case 104:
                    // 指定完了のメッセージ.
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_barracks_confirm_success_appoint_",
                        new string[] { playerData_.name, SysTextData.GetText("guild_role_type_" + mSelectBtn) })));
                    // Setting 1000 directly makes the next call end the command through case 1000.
                    phase = 1000;
                    break;

                // 終了.
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        /// <summary>
        /// 入力コールバック登録.
        /// </summary>
        private void addCallback_()
        {
            foreach (SimUIGuildLodgeAppointmentCellText info in mView.memberCellList)
            {
                // Every role cell shares OnClickClass, and the handler tells the clicked cell
                // apart by its buttonNo.
                info.button.onClick += OnClickClass;
            }

            mView.info.okButton.onClick += OnClickOk;
            mView.info.cancelButton.onClick += OnClickCancel;
        }

        /// <summary>
        /// 入力コールバック削除.
        /// </summary>
        private void removeCallback_()
        {
            foreach (SimUIGuildLodgeAppointmentCellText info in mView.memberCellList)
            {
                // This mirrors addCallback_ handler for handler; a += without a matching -= would
                // stay attached.
                info.button.onClick -= OnClickClass;
            }

            mView.info.okButton.onClick -= OnClickOk;
            mView.info.cancelButton.onClick -= OnClickCancel;
        }

        private void OnClickOk(int buttonNo)
        {
            // Starts cmdAppointment in parallel, and cmdInput sees the non-null request on its
            // next poll in phase 502. cmdAppointment reads the mSelectBtn field rather than this
            // argument.
            cmdRequest_ = SelfCommandParallel(cmdAppointment, mSelectBtn);
        }

        private void OnClickCancel(int buttonNo)
        {
            // Ends the window with Close directly from the callback, without going through phase
            // 502.
            Done(SimWindowInputResult.Close);
        }

        /// <summary>
        /// 役職選択ボタン.
        /// </summary>
        /// <param name="buttonNo">Button no.</param>
        private void OnClickClass(int buttonNo)
        {
            // Example: clicking the cell whose buttonNo is 2 sets mSelectBtn to 2, gives that cell
            // the Appointment icon and sets None on every other cell, so at most one cell is
            // marked.
            mSelectBtn = buttonNo;

            foreach (SimUIGuildLodgeAppointmentCellText cell in mView.memberCellList)
            {
                if (buttonNo == cell.button.buttonNo)
                {
                    cell.iconType = SimGuildLodgeAppointmentIconType.Appointment;
                    continue;
                }

                cell.iconType = SimGuildLodgeAppointmentIconType.None;
            }
        }
    }
}
