/*
 * Runs the main guild hall screen. cmdCreate fetches the player's guild data over HTTP, retrying
 * on failure, and stores it in the guild manager before creating the view, which builds its cells
 * from that data. cmdShow fills the view for the current tab, which starts at Info. cmdInput
 * subscribes to the tab, info, assets and equipment-cell buttons. It polls until a handler sets
 * inputResult_ to open another window, or starts a level-up, leave or buy command in parallel,
 * whose request it then waits on. Leaving the guild ends with a result that opens the home window.
 */
using DRAROTEC;

namespace Simulation {
public class SimGuildHallWindow : SimWindowBase
{
    private SimWindowInputResult inputResult_;
    private SysCommandRequest cmdRequest_;
    private SimGuildHallView mView;
    /// <summary>
    /// Set to Info at the end of cmdCreate and changed by OnClickTab; cmdShow and cmdBuy reapply it
    /// to the view.
    /// </summary>
    private GuildHallTabType mCurrentTabType;
    
    /**
     * コンストラクタ
     */
    public SimGuildHallWindow() {}

    /**
     * 初期化
     * @return ビュー
     */
    public override SimViewBase OnInitialize() {
        menuTitle = SysTextData.GetText("guild_camp_hall");
        SimUIManager.menuTitle.ButtonEnable();
        mView = new SimGuildHallView();
        return mView;
    }
    
    /**
     * 生成
     */
    public override void cmdCreate() {
        switch(phase) {
        case 0:
            WaitSequence(new SimSeqHttpRequestGetGuildData{
                userId = SimParamManager.jsonHome.userParam.userId
            });
            ++phase;
            break;
        case 1:
            // Failure sets phase back to 0 and resends; on success the data is stored before the
            // view's cmdCreate, which reads it to build cells.
            if(SimHttpUtil.IsFail(lastRequest)) {
                phase = 0;
            } else {
                SimJsonGetGuildData jsonGuildData = lastRequest.result as SimJsonGetGuildData;
                SimParamManager.guildManager.SetRecvGuildData(jsonGuildData);
                WaitCommand(mView, mView.cmdCreate);
                ++phase;
            }
            break;
        case 2:
            // Phase 2 only advances, and phase 3 selects the Info tab and finishes.
            ++phase;
            break;
        case 3:
            mCurrentTabType = GuildHallTabType.Info;
            Done();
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
            WaitCommand(mView, mView.cmdShow, args[0]);
            // Setup needs the widgets built by the view's cmdCreate, which cmdCreate has already
            // waited on.
            mView.Setup(mCurrentTabType);
            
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
            Done();
            break;
        }
    }

    /**
     * 破棄
     */
    public override void cmdRelease() {
        WaitCommand(mView, mView.cmdRelease);
        Done();
    }
    
    /**
     * 入力
     */
    public override void cmdInput() {
        switch(phase) {
        case 0:
        case 500:
            phase = 500;
            ++phase;
            break;
        case 501:
            inputResult_ = null;
            cmdRequest_ = null;
            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            ++phase;
            break;
        case 502:
            // Handlers set one of these two fields; a pending request is checked first, and a
            // handler-set inputResult_ skips the poll and ends input.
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
            phase = 600;
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();
            WaitRequest(cmdRequest_);
            ++phase;
            break;
        case 601:
            // cmdRemove ends with a home-window result that is returned here; a command ending
            // without a SimWindowInputResult sends phase through 0 so the buttons are re-armed.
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
     * ギルドランクアップ
     */
    private void cmdLvup() {
        // A Button2 answer steps through 102 and 103 to the success dialog at 104; any other
        // answer jumps to 1000 and finishes.
        switch(phase) {
            case 0:
            case 100:
                phase = 100;
                WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_lvup_title"), SysTextData.GetText("guild_lvup_confirm",new string[6]{"TODO","TODO","TODO","TODO","TODO","TODO"}), SysUIPanelId.Dialog));
                ++phase;
                break;
            case 101:
                phase = 101;
                // Only Button2 continues; any other answer skips to phase 1000.
                if((int)lastRequest.result == SimDialogResult.Button2) {
                    ++phase;
                } else {
                    goto case 1000;
                }
                break;
            case 102:
                phase = 102;
                ++phase;
                break;
            case 103:
                ++phase;
                break;
            case 104:
                WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_lvup_confirm_success",new string[3]{"TODO","TODO","TODO"}), SysUIPanelId.Dialog));
                // Phase jumps to 1000 right after the success dialog is queued, so the command
                // finishes on the next step.
                phase = 1000;
                break;
            case 1000:
                phase = 1000;
                Done();
                break;
        }
    }
    
    /**
     * ギルドから脱退する処理
     */
    private void cmdRemove() {
        switch(phase) {
            case 0:
            case 100:
                phase = 100;
                // A guild master only gets a confirm dialog and phase 101 ends without leaving;
                // other members get a Yes/No naming the guild, and Button2 goes on to the remove
                // request.
                if(SimParamManager.guildManager.playerGuildData.role == (int)GuildRank.MASTER) {
                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_hall_leave_confirm_master"), SysUIPanelId.Dialog));
                } else {
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_hall_leave_confirm",new string[1]{SimParamManager.guildManager.guildData.guildName}), SysUIPanelId.Dialog));
                }
                ++phase;
                break;
            case 101:
                phase = 101;
                if(SimParamManager.guildManager.playerGuildData.role == (int)GuildRank.MASTER) {
                    Done();
                } else {
                    if((int)lastRequest.result == SimDialogResult.Button2) {
                        goto case 102;
                    } else {
                        Done();
                    }
                }
                break;
            case 102:
                phase = 102;
                WaitSequence(new SimSeqHttpRequestGuildRemove());
                ++phase;
                break;
            case 103:
                // A failed remove request sets phase back to 102, so it is resent until it
                // succeeds.
                if(SimHttpUtil.IsFail(lastRequest)) {
                    phase = 102;
                } else {
                    ++phase;
                }
                break;
            case 104:
                WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_hall_leave_confirm_success",new string[1]{SimParamManager.guildManager.guildData.guildName}), SysUIPanelId.Dialog));
                phase = 1000;
                break;
            case 1000:
                phase = 1000;
                // The Top change to a new home window takes the player off the guild screens after
                // leaving.
                inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Top,  nextWindow = new SimHomeWindow(true) };
                Done(inputResult_);
                break;
        }
    }

    /**
     * ギルド設備を買う
     */
    private void cmdBuy() {
        switch(phase) {
        case 0:
        case 100:
            phase = 100;
            SimUIGuildHallCellText cell = (SimUIGuildHallCellText)args[0];
            WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_hall_upgrades_buy_confirm",new string[4]{"TODO","TODO","TODO","TODO"}), SysUIPanelId.Dialog));
            ++phase;
            break;
        case 101:
            phase = 101;
            // Any answer but Button2 ends the command without refreshing the view.
            if((int)lastRequest.result == SimDialogResult.Button2) {
                goto case 102;
            } else {
                Done();
            }
            break;
        case 102:
            phase = 102;
            ++phase;
            break;
        case 103:
            ++phase;
            break;
        case 104:
            WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_hall_upgrades_buy_confirm_success",new string[3]{"TODO","TODO","TODO"}), SysUIPanelId.Dialog));
            phase = 1000;
            break;
        case 1000:
            phase = 1000;
            // Reapplying the current tab refreshes the labels from the guild data.
            mView.Setup(mCurrentTabType);
            Done();
            break;
        }
    }
    
    /**
     * コールバックの追加
     */
    private void addCallback_() {
        // All tab buttons share OnClickTab and are told apart by buttonNo; equipment buttons are
        // subscribed for the cells built in the view's cmdCreate.
        for(int i = 0; i < mView.tab.tabButton.Length; ++i) {
            mView.tab.tabButton[i].TabButton.onClick += OnClickTab;
        }
        mView.info.LvupButton.onClick += OnClickLvup;
        mView.info.MemberListButton.onClick += OnClickMemberList;
        mView.info.RemoveButton.onClick += OnClickRemove;
        mView.info.SettingsButton.onClick += OnClickSetting;
        mView.assets.button.onClick += OnClickDonation;
        foreach(SimUIGuildHallCellText cell in mView.equipmentCellList) {
            cell.button.onClick += OnClickEquipmentItemBuy;
        }
    }

    /**
     * コールバックの削除
     */
    private void removeCallback_() {
        // Must mirror addCallback_ handler for handler so no subscription is left behind.
        for(int i = 0; i < mView.tab.tabButton.Length; ++i) {
            mView.tab.tabButton[i].TabButton.onClick -= OnClickTab;
        }
        mView.info.LvupButton.onClick -= OnClickLvup;
        mView.info.MemberListButton.onClick -= OnClickMemberList;
        mView.info.RemoveButton.onClick -= OnClickRemove;
        mView.info.SettingsButton.onClick -= OnClickSetting;
        mView.assets.button.onClick -= OnClickDonation;
        foreach(SimUIGuildHallCellText cell in mView.equipmentCellList) {
            cell.button.onClick -= OnClickEquipmentItemBuy;
        }
    }
    
    /**
     * タブを押した
     * @param buttonNo ボタン番号
     */
    private void OnClickTab(int buttonNo) {
        // buttonNo is cast straight to GuildHallTabType, so tab button numbers must equal the enum
        // values; switching tabs sets neither result field and stays in cmdInput.
        mCurrentTabType = (GuildHallTabType)buttonNo;
        mView.Setup(mCurrentTabType);
    }

    /**
     * ギルドランクアップボタンを押した
     * @param buttonNo ボタン番号
     */
    private void OnClickLvup(int buttonNo) {
        cmdRequest_ = SelfCommandParallel(cmdLvup);
    }
    
    /**
     * メンバー一覧ボタン
     * @param buttonNo ボタン番号
     */
    private void OnClickMemberList(int buttonNo) {
        // cmdInput's phase 502 finds this non-null result on its next step and returns it, opening
        // the lodge window.
        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGuildLodgeWindow() };
    }
    
    /**
     * ギルドから脱退ボタン
     * @param buttonNo ボタン番号
     */
    private void OnClickRemove(int buttonNo) {
        cmdRequest_ = SelfCommandParallel(cmdRemove);
    }

    /**
     * ギルド情報設定
     * @param buttonNo ボタン番号
     */
    private void OnClickSetting(int buttonNo) {
        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGuildHallSettingsWindow() };
    }

    /**
     * ギルドに寄付
     * @param buttonNo ボタン番号
     */
    private void OnClickDonation(int buttonNo) {
        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGuildDonationWindow() };
    }

    /**
     * ギルド設備のセルの購入ボタン
     * @param buttonNo ボタン番号
     */
    private void OnClickEquipmentItemBuy(int buttonNo) {
        // buttonNo is the cell index given to SetBuyCell, and the looked-up cell is passed to
        // cmdBuy as args[0].
        SimUIGuildHallCellText cell = mView.equipmentCellList[buttonNo];
        cmdRequest_ = SelfCommandParallel(cmdBuy, cell);
    }
}
} // namespace Simulation {
