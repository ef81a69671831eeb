/*
 * Runs the orb strengthening menu screen: it fetches equipment data, updates badge data, builds
 * SimOrbStrengthMenuView and locks cells whose menu is restricted. cmdCreate stores the fetched
 * data in SimParamManager.jsonEquipDatas for the windows that follow. cmdInput attaches click
 * handlers to every cell and polls until a cell click or SimUIManager supplies a result. Cell 0
 * leads to gear selection and cell 1 to orb selection for strengthening.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// メニューウィンドウ
    /// </summary>
    public class SimOrbStrengthMenuWindow : SimWindowBase
    {
        SimOrbStrengthMenuView view_;                   // 表示
        SimWindowInputResult inputResult_;      // インプット結果
        DRAROTEC.SysCommandRequest cmdRequest_;      // コマンドリクエスト

        SimSeqHttpRequestGetEquipData equipData_;


        /// <summary>
        /// The entries are indexed by cell position; each cell's restriction lookup uses menuId[i].
        /// RELEASE_MENU_NONE appears three times, so three cells share one limit.
        /// </summary>
        int[] menuId = new int[5]
        {
            GameDef.RELEASE_MENU_ORB_CREATE,
            GameDef.RELEASE_MENU_ORB_SELL,
            GameDef.RELEASE_MENU_NONE,
            GameDef.RELEASE_MENU_NONE,
            GameDef.RELEASE_MENU_NONE
        };

        public SimOrbStrengthMenuWindow()
        {

        }

        //---------------------------
        public override SimViewBase OnInitialize()
        {
            DRAROTEC.SysAudioPlayer.PlayBGM("bgm_sim_common");

            bgType = SimBGType.BgEquip;

            // GetEquipData通信クラス作成
            equipData_ = new SimSeqHttpRequestGetEquipData();

            menuTitle = DRAROTEC.SysTextData.GetText("equip_orb_str_menu");
            view_ = new SimOrbStrengthMenuView();
            return view_;
        }

        /// <summary>
        /// 生成時
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // GetEquipData通信
                    if (equipData_ != null)
                    {
                        // While the request is pending, break leaves phase at 0, so the same check
                        // repeats on the next step.
                        if (!equipData_.request.isDone) break;
                        SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                        // Clearing the request makes any later run of phase 0 go straight to the
                        // badge update.
                        equipData_ = null;
                    }
                    WaitSequence(new SimSeqUpdateBadgeData());
                    phase++;
                    break;
                case 1:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;
                case 2:
                    // Cells are counted from view_.cells, so menuId needs at least as many entries
                    // as the view builds cells.
                    if (view_ == null) { return; }
                    for (int i = 0; i < view_.cells.Count; i++)
                    {
                        //サブメニュー制限
                        var menuIDNo = menuId[i];
                        // Every limit entry is compared. A cell whose menuId matches any entry
                        // gets the inactive overlay, that entry's releaseMissionNo in both labels
                        // and a disabled button; a later match overwrites the labels.
                        foreach (var menu in SimParamManager.jsonHome.menuLimit)
                        {
                            if (menuIDNo == menu.menuId)
                            {
                                view_.cells[i].inactive.SetActive(true);
                                view_.cells[i].labelInactive = menu.releaseMissionNo;
                                view_.cells[i].labelInactiveSub = menu.releaseMissionNo;
                                view_.cells[i].button.isEnable = false;
                            }
                        }
                    }
                    Done();
                    break;
            }
        }

        /// <summary>
        /// インプットコマンド
        /// </summary>
        public override void cmdInput()
        {

            switch (phase)
            {
                case 0:
                    phase = 0;
                    inputResult_ = null;
                    cmdRequest_ = null;
                    addCallback_();

                    SimUIManager.BeginAcceptButtonPress();

                    phase++;
                    break;
                case 1:
                    // A pending command request takes priority: the handlers are detached and the
                    // request is awaited. Phase 100 is incremented to 101, so the case below
                    // resumes once the request finishes.
                    if (cmdRequest_ != null)
                    {
                        phase = 100;
                        removeCallback_();

                        SimUIManager.EndAcceptButtonPress();

                        WaitRequest(cmdRequest_);
                        phase++;
                    }
                    else
                    {
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;
                            if (inputResult_ == null)
                            {
                                return;
                            }
                        }

                        removeCallback_();

                        SimUIManager.EndAcceptButtonPress();

                        Done(inputResult_);
                    }
                    break;
                case 101:
                    // A window result from the request is passed on. Otherwise input restarts at
                    // phase 0, which re-attaches the handlers.
                    inputResult_ = cmdRequest_.result as SimWindowInputResult;
                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                    }
                    else
                    {
                        goto case 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// ウィンドウ情報が変化しビューを遷移する時に呼ばれる、
        /// このWindowが遷移先である場合に呼ばれるときと遷移元である場合に呼ばれるときがある
        /// </summary>
        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10030);
            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        public override void cmdHide()
        {
            SelfCommand(base.cmdHide, args);
            Done();
        }

        private void addCallback_()
        {
            foreach (var cell in view_.cells)
            {
                cell.button.onClick += OnClickCell;
            }
        }

        private void removeCallback_()
        {
            foreach (var cell in view_.cells)
            {
                cell.button.onClick -= OnClickCell;
            }
        }

        /// <summary>
        /// Only cells 0 and 1 set a result. Clicks on other cells leave inputResult_ null, so
        /// polling continues.
        /// </summary>
        private void OnClickCell(int buttonNo)
        {
            switch (buttonNo)
            {
                case 0:
                    inputResult_ = new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimOrbGearSelectWindow(0)
                    };
                    break;

                case 1:
                    inputResult_ = new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimOrbStrengthSelectWindow(0)
                    };
                    break;
            }
        }
    }
}
