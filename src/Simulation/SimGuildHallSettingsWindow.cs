/*
 * Runs the guild settings screen as phase-stepped commands. cmdCreate and cmdShow hand their work
 * to the view and finish on a later phase. cmdInput then polls until either SimUIManager reports a
 * window result or the settings button starts cmdSettings in parallel. When a parallel request
 * exists, cmdInput stops accepting buttons and waits on it. It returns the request's result, or
 * restarts input when there is none. cmdSettings sends the edited values, copies the reply into
 * the shared guild data and shows a success dialog.
 */
using DRAROTEC;

namespace Simulation {
public class SimGuildHallSettingsWindow : SimWindowBase {
    private SimWindowInputResult inputResult_;
    private SysCommandRequest cmdRequest_;
    private SimGuildHallSettingsView mView;

    /**
     * コンストラクタ
     */
    public SimGuildHallSettingsWindow() {}

    /**
     * 初期化
     * @return ビュー
     */
    public override SimViewBase OnInitialize() {
        menuTitle = SysTextData.GetText("guild_settings_title");
        SimUIManager.menuTitle.ButtonEnable();
        mView = new SimGuildHallSettingsView();
        return mView;
    }

    /**
     * 生成
     */
    public override void cmdCreate() {
        // Phase 0 only advances, so the view's create command is issued on the second step, and
        // phase 2 then calls Done with no result.
        switch(phase) {
        case 0:
            ++phase;
            break;
        case 1:
            WaitCommand(mView, mView.cmdCreate);
            ++phase;
            break;
        case 2:
            Done(null);
            break;
        }
    }

    /**
     * 表示
     */
    public override void cmdShow() {
        switch(phase) {
        case 0:
            ++phase;
            break;
        case 1:
            SimUIManager.ticker.Setup(SimTickerTextType.GuildHall);
            // args[0] is passed to the view and also read as a SimWindowChangeType; every case,
            // default included, selects FadeAlpha composition.
            WaitCommand(mView, mView.cmdShow, args[0]);

            switch((SimWindowChangeType)(int)args[0]) {
            case SimWindowChangeType.Back:
            case SimWindowChangeType.Close:
            default:
                SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
                break;
            }
            ++phase;
            break;
        case 2:
            Done(null);
            break;
        }
    }

    /**
     * 破棄
     */
    public override void cmdRelease() {
        WaitCommand(mView, mView.cmdRelease);
        Done(null);
    }

    /**
     * 入力
     */
    public override void cmdInput() {
        // The 500 phases form the input loop and the 600 phases wait on a button-started request;
        // case 0 maps onto 500 so a goto case 0 re-arms the loop.
        switch(phase) {
        case 0:
        case 500:
            phase = 500;
            ++phase;
            break;
        case 501:
            // Both fields are cleared before subscribing so values left from an earlier pass are
            // not taken as new input.
            inputResult_ = null;
            cmdRequest_ = null;
            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            ++phase;
            break;
        case 502:
            // A pending request wins over a window result; otherwise SimUIManager.inputResult is
            // polled, and a null result breaks without advancing, keeping phase at 502.
            if(cmdRequest_ != null) {
                goto case 600;
            } else {
                if(inputResult_ == null) {
                    inputResult_ = SimUIManager.inputResult;
                    if(inputResult_ == null) {
                        break;
                    }
                }
                removeCallback_();
                SimUIManager.EndAcceptButtonPress();
                Done(inputResult_);
            }
            break;
        case 600:
            // Phase is set explicitly because this case is also entered by goto from 502.
            phase = 600;
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();
            WaitRequest(cmdRequest_);
            ++phase;
            break;
        case 601:
            // cmdSettings ends with Done(null), so this is null after a save, and goto case 0
            // moves phase to 500 and then 501, re-subscribing the button.
            inputResult_ = lastRequest.result as SimWindowInputResult;
            if(inputResult_ != null) {
                Done(inputResult_);
            }
            else {
                goto case 0;
            }
            break;
        }
    }

    /**
     * ギルド設定
     */
    private void cmdSettings() {
        switch(phase) {
        case 0:
            // guildType is the policy selector index plus one, while guildOfferType is the join
            // index unchanged; policy index 0 sends guildType 1.
            WaitSequence(new SimSeqHttpRequestGuildSetting{
                name = this.mView.info.GuildName.value, 
                comment = this.mView.info.GuildComment.value,
                guildType = this.mView.info.GuildPolicy.Index + 1,
                guildOfferType = this.mView.info.GuildJoin.Index
            });
            ++phase;
            break;
        case 1:
            // A failed request sets phase back to 0, so it is sent again on the next step until it
            // succeeds.
            if(SimHttpUtil.IsFail(lastRequest)) {
                phase = 0;
            } else {
                SimJsonGuildSetting setting = lastRequest.result as SimJsonGuildSetting;
                // Name and comment overwrite the cached guild data only when the reply carries
                // them; type and offer type are always overwritten.
                if (setting.name != null) {
                    SimParamManager.guildManager.guildData.guildName = setting.name;
                }
                if (setting.comment != null) {
                    SimParamManager.guildManager.guildData.guildComment = setting.comment;
                }
                SimParamManager.guildManager.guildData.guildType = setting.guildType;
                SimParamManager.guildManager.guildData.guildOfferType = setting.guildOfferType;

                ++phase;
            }
        break;
        case 2:
            WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_settings_success"), SysUIPanelId.Dialog));
            ++phase;
            break;
        case 3:
            Done(null);
        break;
        }
    }

    /**
     * コールバックの追加
     */
    private void addCallback_() {
        // Subscribed in phase 501; every exit from cmdInput calls removeCallback_ first so the
        // handler is never added twice.
        mView.info.SettingsButton.onClick += OnClickSetting;
    }

    /**
     * コールバックの削除
     */
    private void removeCallback_() {
        mView.info.SettingsButton.onClick -= OnClickSetting;
    }

    /**
     * ギルド設定ボタンを押した
     * @param buttonNo ボタン番号
     */
    private void OnClickSetting(int buttonNo) {
        // cmdInput sees the non-null request on its next phase-502 step.
        cmdRequest_ = SelfCommandParallel(cmdSettings);
    }
}

} // namespace Simulation {
