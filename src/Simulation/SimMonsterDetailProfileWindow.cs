/*
 * Runs a monster-encyclopedia detail screen. It waits for a home-refresh request, builds a
 * SimMonsterDetailprofileView from the pedia data and monster id, and then loops on user input
 * until a result is produced. On each pass, input handling attaches button handlers to the view
 * and detaches them once a result arrives, so handlers and model visibility stay paired. The
 * gear-quest button raises pushButton_ and may build a result that opens SimQuestDifficultyWindow.
 * That flag decides whether the title plates are restored or hidden around the next wait.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//ウィンドウ
//monsterpedia用
public class SimMonsterDetailProfileWindow : SimWindowBase 
{
    private int buttonNo_ = 0;//タップされたボタン
    /// <summary>
    /// Set by the gear-quest handler; cmdInput reads it to choose between restoring the title
    /// plates and hiding the title.
    /// </summary>
    private bool pushButton_ = false;
    private int monsterId_;
    private SimMonsterDetailprofileView view_; //ビュー
    /// <summary>
    /// Filled either by OnPressGearQuest or by polling SimUIManager; a non-null value ends the
    /// input wait.
    /// </summary>
    private SimWindowInputResult inputResult_ = null; //反映するデータ
    private SimJsonMonsterpediaData monpediaData_;//モンスタのpediaデータ
    private SysCommandRequest updateHome_;//トップ画面に戻る

    public SimMonsterDetailProfileWindow(SimJsonMonsterpediaData monpediaData)
    {
        monpediaData_ = monpediaData;
        monsterId_ = monpediaData.monsterId;
    }

    //初期化比
    public override SimViewBase OnInitialize() 
    {
        //ビューを作る
        bgType = SimBGType.BgReference;
        menuTitle = "　";
        // Started here so that cmdCreate phase 0 can hold back view creation until the request
        // reports done.
        updateHome_ = new SimSeqUpdateHome().request;
        view_ = new SimMonsterDetailprofileView();
        return view_;
    }

    //初期化
    public override void cmdCreate()
    {
        switch(phase)
        {
            case 0:
            // Phase 0 returns on each call until the refresh request finishes, then drops it and
            // moves on.
            if (updateHome_ != null)
            {
                if (updateHome_.isDone == false)
                {
                    return;
                }
                updateHome_ = null;
            }
            phase++;
            break;
            case 1:
            if (view_ != null)
            {
                // The view reads args[0] as the pedia data and args[1] as the id, so this order
                // must match its cmdCreate.
                WaitCommand(view_, view_.cmdCreate, new object[] { monpediaData_, monsterId_ });
            }
            phase++;
            break;
            case 2:
            // Both calls need the model component that the view instantiates in its cmdCreate.
            // SetUpEvolve also sets the isEvolve flag that the switch handler later passes on.
            view_.SetUp();

            view_.SetUpEvolve();
            Done();
            break;
        }
    }

    //表示
    public override void cmdShow()
    {
        SimUIManager.ticker.Setup(TickerDef.OPTION_PICTURE);
        // Only the first argument is forwarded to the base show.
        SelfCommand(base.cmdShow, new object[]{args[0]});
        Done();
    }

    //解放
    public override void cmdRelease() 
    {
        switch(phase)
        {
            case 0:
            // The first pass only advances the phase; the base release runs on the next call.
            phase = 1;
            break;
            case 1:
            SelfCommand(base.cmdRelease);
            Done();
            break;
        }
    }


    //-----------------------------------------------------
    //	ユーザ入力をまつ
    //-----------------------------------------------------
    public override void cmdInput() 
    {
        switch(phase)
        {
            case 0:
            phase = 0;
            inputResult_ = null;
            // Handlers are attached on every entry to phase 0 and removed in phase 1 before
            // finishing, so subscriptions do not pile up across waits while this pair stays
            // matched.
            addCallback_();

            // After a gear-quest press, the title plates that were disabled at the end of the
            // previous wait are turned back on.
            if(pushButton_)
            {
                view_.MonsterProfileTitle.ChangeLabel();
                view_.MonsterProfileTitle.EnablePlates();
                pushButton_ = false;
            }
            pushButton_ = false;
            SimUIManager.BeginAcceptButtonPress();
            phase++;
            break;

            case 1:
            // SetSwitchBtnEnable moves the button background to the "2D" layer, so any other layer
            // means the button has to be enabled again.
            if(view_.showSwitchButton.buttonBG.layer != LayerMask.NameToLayer("2D"))
            {
                view_.SetSwitchBtnEnable(true);
            }
            // A result already set by OnPressGearQuest takes priority over the one polled from the
            // manager.
            if (inputResult_ == null) 
            {
                inputResult_ = SimUIManager.inputResult;
            }
            if (inputResult_ == null) 
            {
                return; //ユーザ入力待ち
            }
            removeCallback_();

            // A gear-quest press keeps the title visible with its plates off; any other result
            // hides the whole title object.
            if(pushButton_)
            {
                view_.MonsterProfileTitle.ChangeLabel();
                view_.MonsterProfileTitle.DisablePlates();
            }
            else
            {
                view_.MonsterProfileTitle.gameObject.SetActive(false);
            }


            SimUIManager.EndAcceptButtonPress();
            if (inputResult_ != null) 
            {
                Done(inputResult_);
                return;
            }
            phase++;
            break;
            case 2:
            // Takes the last request's result if it is a window input result; otherwise the wait
            // restarts at phase 0.
            inputResult_ = lastRequest == null? null : lastRequest.result as SimWindowInputResult;
            if (inputResult_ != null) 
            {
                Done(inputResult_);//完了
                return;
            }
            goto case 0;
        }

    }

    private void addCallback_() 
    {
        view_.switchButton.onClick += OnPressSwitcjBtn;
        view_.MonsterProfile.GearQuestButton.onClick += OnPressGearQuest;
        view_.SelectShowModels(view_.showSwitchButton.SwitchMonster);
        view_.SetSwitchBtnEnable(true);
    }

    private void removeCallback_() 
    {
        view_.switchButton.onClick -= OnPressSwitcjBtn;
        view_.MonsterProfile.GearQuestButton.onClick -= OnPressGearQuest;
        view_.DisableModels();
        view_.SetSwitchBtnEnable(false);
    }

    private void OnPressSwitcjBtn(int buttonNo)
    {
        view_.showSwitchButton.ChangeShowInfo(view_.isEvolve);
        view_.ChangeModels();
    }

    private void OnPressGearQuest(int buttonMo)
    {
        // Only the first quest with a matching monster id is used. With no match no result is set,
        // but pushButton_ is still raised.
        foreach(SimJsonGachaQuestData questData in SimParamManager.jsonGachaQuestList.questData)
        {
            if(questData.monsterId == this.monsterId_)
            {
                inputResult_ = new SimWindowInputResult()
                {
                    nextWindow = new SimQuestDifficultyWindow(questData),
                    changeType = SimWindowChangeType.Open
                };
                break;
            }
        }
        pushButton_ = true;
    }
}
}
