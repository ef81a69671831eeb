/*
 * Shows one guild member's detail screen and handles the taps on it. cmdCreate fetches the member
 * by the user id given to the constructor and keeps the returned player and guild-member data. It
 * then builds the view and fills it; every later step reads those two fields, so they must be set
 * before input starts. cmdInput hooks the profile buttons and waits. buttonNo 0 and 1 store a
 * window change in inputResult_. buttonNo 2 to 4 start cmdDismissal, cmdTransfer or cmdExpulsion
 * in parallel and store the request in cmdRequest_; cmdInput waits on that request, then either
 * finishes with its window result or starts input over.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimGuildPlayerDetailWindow : SimWindowBase
    {
        /// <summary>
        /// Set by OnClickBtn for buttonNo 0 and 1, read from SimUIManager.inputResult, or taken
        /// from a finished command; once it is non-null, cmdInput ends.
        /// </summary>
        SimWindowInputResult inputResult_;
        private SimJsonPlayerData playerData_;
        private SimJsonGuildMemberData mGuildMemberData;
        private int mUserId;
        /// <summary>
        /// Request of the parallel command started by buttonNo 2 to 4. cmdInput checks it before
        /// inputResult_, so a command tap wins over a window change set on the same step.
        /// </summary>
        SysCommandRequest cmdRequest_ = null;
        public SimGuildPlayerDetailWindow(int userId)
        {
            mUserId = userId;
        }
        
        SimGuildPlayerDetailView view_;

        public override SimViewBase OnInitialize()
        {
            this.menuTitle = SysTextData.GetText("title_detail_hunter");

            view_ = new SimGuildPlayerDetailView();
            SimUIManager.menuTitle.ButtonEnable();

            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // Fetches this member's player and guild-member data by the id passed to the
                    // constructor.
                    WaitSequence(new SimSeqHttpRequestGetGuildMemberData() {userId = mUserId});
                    phase++;
                    break;
                case 1:
                    // On failure phase goes back to 0, and the fetch is sent again on the next
                    // call.
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        phase = 0;
                        break;
                    }
                    var result = lastRequest.result as SimJsonGetGuildMemberData;
                    playerData_ = result.playerData;
                    mGuildMemberData = result.guildMemberData;

                    // The view is created only after the data arrives. Setup waits one more phase,
                    // so it runs after the view's own cmdCreate has finished.
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;
                case 2:
                    view_.Setup(playerData_, mGuildMemberData);
                    // Hands the view's hunter title object to the base as goMenuTitle.
                    goMenuTitle = view_.hunterTitle.gameObject;


                    Done();
                    break;
            }
        }

        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10020); // Setup Ticker
            // Only the first argument is passed on to the base show, and Done follows at once.
            SelfCommand(base.cmdShow, new object[] { args[0] });

            Done();
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    // Both results are cleared each time input starts, including when case 601
                    // jumps back here after a command ended without a window change.
                    phase = 0;
                    inputResult_ = null;
                    cmdRequest_ = null;
                    // Callbacks are added here and removed on both exits from phase 1, so each
                    // input round holds one subscription per button.
                    addCallback_();

                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;
                case 1:
                    if (cmdRequest_ == null)
                    {
                        // 解放処理
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;
                            // No tap and no result from the UI manager yet: stay in phase 1 and
                            // check again on the next call.
                            if (inputResult_ == null) break;
                        }

                        removeCallback_();
                        SimUIManager.EndAcceptButtonPress();
                        Done(inputResult_);
                        break;
                    }

                    // phase is set to 600 so that the increment below lands on 601, where the
                    // parallel command's result is read.
                    phase = 600;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest(cmdRequest_);
                    phase++;
                    break;

                case 600: // リクエスト時にここにくる。
                    phase = 600;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitRequest(cmdRequest_);
                    phase++;
                    break;

                case 601: // リクエスト結果で、ウインドウが決定されたので ここにくる。
                    // A command whose result is not a SimWindowInputResult sends input back to
                    // phase 0 with fresh callbacks. cmdExpulsion passes SimWindowInputResult.Back,
                    // so after it input ends with Back.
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
        /// Asks yes/no whether to dismiss the member, naming the player and the role text, then
        /// shows a success confirm. A No jumps straight to phase 1000 and ends with no window
        /// result, so the screen stays open.
        /// </summary>
        void cmdDismissal()
        {
            switch (phase)
            {
                case 0: { goto case 100; }
                #region メッセージ
                case 100:
                    phase = 100;
                    // The role key is built by appending the role number to the key, e.g. role 2
                    // looks up guild_role_type_2.
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_barracks_confirm_dismiss",
                        new string[] { playerData_.name,  SysTextData.GetText("guild_role_type_" + mGuildMemberData.role)})));
                    phase++;
                    break;
                case 101:
                    phase = 101;
                    // The dialog leaves its choice as an int in lastRequest.result; any value
                    // other than Yes is handled like No.
                    if ((int) lastRequest.result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;
                case 102:
                    // Phases 102 and 103 only step forward, so after a Yes the success dialog
                    // comes two calls later.
                    phase = 102;
                    phase++;
                    break;
                case 103:
                    phase++;
                    break;
                case 104:
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_barracks_confirm_success_dismiss",
                        new string[] { playerData_.name,  SysTextData.GetText("guild_role_type_" + mGuildMemberData.role)})));
                    // phase is set straight to 1000, so the call after the confirm dialog ends the
                    // command.
                    phase = 1000;
                    break;
                #endregion
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Same flow as cmdDismissal, for making this player guild master; both dialogs name only
        /// the player.
        /// </summary>
        void cmdTransfer()
        {
            switch (phase)
            {
                case 0: { goto case 100; }
                #region メッセージ
                case 100:
                    phase = 100;
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_barracks_confirm_promote_to_guild_master",
                        new string[] { playerData_.name })));
                    phase++;
                    break;
                case 101:
                    phase = 101;
                    if ((int) lastRequest.result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;
                case 102:
                    phase = 102;
                    phase++;
                    break;
                case 103:
                    phase++;
                    break;
                case 104:
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_barracks_confirm_success_promote_to_guild_master",
                        new string[] { playerData_.name })));
                    phase = 1000;
                    break;
                #endregion
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Confirms, sends the expulsion request for mUserId, removes the member from the guild
        /// manager's list and shows a success dialog. It ends with Back, which cmdInput passes on
        /// as its own result.
        /// </summary>
        void cmdExpulsion()
        {
            switch (phase)
            {
                case 0: { goto case 100; }
                #region メッセージ
                case 100:
                    phase = 100;
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_barracks_confirm_kick",
                        new string[] { playerData_.name })));
                    phase++;
                    break;
                case 101:
                    phase = 101;
                    if ((int) lastRequest.result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        // No ends the command here with no window result, so cmdInput returns to
                        // phase 0 and the screen stays open.
                        Done();
                        break;
                    }
                    break;
                case 102:
                    phase = 102;

                    WaitSequence(new SimSeqHttpRequestGuildExpulsion() {expulsionUserId = mUserId});
                    phase++;
                    break;
                case 103:
                    if (SimHttpUtil.IsFail(lastRequest))
                    {
                        // A failed request goes back to 102 and is sent again; the local member
                        // list changes only after a success.
                        phase = 102;
                        break;
                    }
                    phase++;
                    break;
                case 104:
                    SimParamManager.guildManager.RemoveMemberList(mUserId);
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_barracks_confirm_success_kick",
                        new string[] { playerData_.name })));
                    phase = 1000;
                    break;
                #endregion
                case 1000:
                    phase = 1000;
                    Done(SimWindowInputResult.Back);
                    break;
            }
        }

        /// <summary>
        /// All five profile buttons share OnClickBtn, which tells them apart by buttonNo; the zoom
        /// button uses onPressOn instead.
        /// </summary>
        private void addCallback_()
        {
            view_.hunterProfile.detailButton.onClick += OnClickBtn;
            view_.hunterProfile.appointmentdButton.onClick += OnClickBtn;
            view_.hunterProfile.dismissalButton.onClick += OnClickBtn;
            view_.hunterProfile.transferButton.onClick += OnClickBtn;
            view_.hunterProfile.expulsionButton.onClick += OnClickBtn;
            view_.hunterProfile.zoomButton.onPressOn += OnPressZoom;
        }

        private void removeCallback_()
        {
            view_.hunterProfile.detailButton.onClick -= OnClickBtn;
            view_.hunterProfile.appointmentdButton.onClick -= OnClickBtn;
            view_.hunterProfile.dismissalButton.onClick -= OnClickBtn;
            view_.hunterProfile.transferButton.onClick -= OnClickBtn;
            view_.hunterProfile.expulsionButton.onClick -= OnClickBtn;
            view_.hunterProfile.zoomButton.onPressOn -= OnPressZoom;
        }

        /// <summary>
        /// buttonNo 0 zooms in: Setup(false) switches the button to 1 and swaps the icons, both
        /// animations play forward and the model flip is turned off. buttonNo 1 reverses each step,
        /// so repeated presses toggle between the two states.
        /// </summary>
        private void OnPressZoom(int buttonNo)
        {
            if (buttonNo == 0)
            {
                view_.hunterProfile.Setup (false);

                view_.hunterProfile.zoomAnimation.PlayForward();
                view_.hunterModel.zoomAnimation.PlayForward();

                view_.hunterModel.ChangeFlip (false);
            }
            else
            {
                view_.hunterProfile.Setup (true);

                view_.hunterProfile.zoomAnimation.PlayReverse();
                view_.hunterModel.zoomAnimation.PlayReverse();

                view_.hunterModel.ChangeFlip (true);
            }
        }

        /// <summary>
        /// buttonNo 0 and 1 only set inputResult_, which cmdInput picks up on its next phase-1
        /// check. 2 to 4 start a command in parallel, and any other number does nothing.
        /// </summary>
        private void OnClickBtn(int buttonNo)
        {
            switch (buttonNo)
            {
                case 0:
                    // Next moves to the hunter detail window for this player.
                    inputResult_ = new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimHunterDetailWindow(playerData_),
                    };
                    break;
                case 1:
                    // Open shows the appointment window with both the player data and the
                    // guild-member data.
                    inputResult_ = new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Open,
                        nextWindow = new SimGuildLodgeAppointmentWindow(playerData_, mGuildMemberData),
                    };
                    break;
                case 2:
                    cmdRequest_ = SelfCommandParallel(cmdDismissal);
                    break;
                case 3:
                    cmdRequest_ = SelfCommandParallel(cmdTransfer);
                    break;
                case 4:
                    cmdRequest_ = SelfCommandParallel(cmdExpulsion);
                    break;
            }
        }
    }
}
