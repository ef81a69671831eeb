/*
 * Lists the owned orbs that can go into one slot of one gear entry, and writes the picked orb
 * straight into that slot of the global gear data. The constructor reads the gear and its current
 * orb from SimParamManager.jsonEquipDatas. OnInitialize builds the orb view from them and the
 * slot's rarity, and cmdCreate sorts it once created. cmdInput runs a hook, wait, unhook and
 * sort-dialog cycle, ending with Back after a pick.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimOrbChangeWindow : SimWindowBase
    {

        private SimOrbSelectView view_;
        private SimWindowInputResult inputResult_;

        private SimSortRule sortRule_ = SimSortRule.Rarity;
        private DRAROTEC.SysCommandRequest cmdChangeRequest_;

        private SimSeqSortDialog sortDialog_;

        //選択しているタブ情報
        private int selectedTab_ = 0;

        //オーブの場所（武器、頭、腕、胴）
        private int orbNo_;
        //オーブの選択中のオーブのディス情報格納用
        private SimJsonOrbData orbData_;
        //武具データの情報格納用
        private SimJsonGearData gearData_ = new SimJsonGearData();

        /// <summary>
        /// Gear passed in by the caller; it is given to the view only when the slot already holds
        /// an orb.
        /// </summary>
        private SimJsonGearData tryGearData_;
        //どの武具に付け変えるかの情報
        private int gearNo_;
        //装着されているかどうか判別用（orb.csの装着Noと同じ）
        private int selsectOrbNo_;


        //装備変更のオーブ鍛錬ツールでのオーブの付け替える時に使用
        public SimOrbChangeWindow(int type, int gearNo, int orbNo, SimJsonGearData gearData)
        {
            selectedTab_ = type;
            gearNo_ = gearNo;
            orbNo_ = orbNo;
            // The gear and its current orb are read from the global list, replacing the field
            // initializer. gearNo and orbNo must be valid there, and orbData_ is null for an empty
            // slot.
            gearData_ = SimParamManager.jsonEquipDatas.gear[gearNo_];
            orbData_ = SimParamManager.jsonEquipDatas.gear[gearNo_].orb[orbNo_];
            tryGearData_ = gearData;
        }


        public override SimViewBase OnInitialize()
        {
            SimSortMemorize.Load(SimSortOccasion.OrbChange, ref sortRule_);
            menuTitle = SysTextData.GetText("equip_orb_select");

            // An occupied slot gives the view the current orb and tryGearData_; both forms get the
            // slot's rarity from orbSlotRarity at orbNo_.
            if (orbData_ != null)
            {
                view_ = new SimOrbSelectView(orbData_, tryGearData_, (int)SimIconUtil.SceneKind.OrbChange, SimBaseDataUtil.GetBaseData(gearData_).orbSlotRarity[orbNo_]);
            }
            else
            {
                view_ = new SimOrbSelectView((int)SimIconUtil.SceneKind.OrbChange, SimBaseDataUtil.GetBaseData(gearData_).orbSlotRarity[orbNo_]);
            }

            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    phase++;
                    break;

                case 1:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 2:
                    view_.Sort(sortRule_, selectedTab_, false);
                    Done(null);
                    break;
            }
        }

        public override void cmdInput()
        {
            switch ((SimOrbChangeWindowState)phase)
            {
                case SimOrbChangeWindowState.CallBackAdd:
                    phase = (int)SimOrbChangeWindowState.CallBackAdd;
                    inputResult_ = null;
                    sortDialog_ = null;
                    //Openのみ個数表示をつけるのが面倒なので、とりあえず
                    view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;
                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;

                case SimOrbChangeWindowState.WaitInput:
                    // The sort button only creates a dialog. This jump unhooks the buttons and
                    // runs the dialog, and a null result from it leads back to CallBackAdd.
                    if (sortDialog_ != null)
                    {
                        goto case SimOrbChangeWindowState.CallBackRemove;
                    }
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    Done(inputResult_);
                    break;

                case SimOrbChangeWindowState.CallBackRemove:
                    phase = (int)SimOrbChangeWindowState.CallBackRemove;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitSequence(sortDialog_);
                    phase++;
                    break;
                case SimOrbChangeWindowState.WaitChangeSort:
                    // A window result ends this window; a null one means the dialog just closed.
                    inputResult_ = lastRequest.result as SimWindowInputResult;
                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                        return;
                    }
                    else
                    {
                        //戻ってきてるので後片づけ
                        sortDialog_.onSortChange -= OnSortChange;
                        sortDialog_ = null;
                        goto case SimOrbChangeWindowState.CallBackAdd;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears isNew on every owned orb locally and sends one OrbIsNewOff request only if any
        /// was set.
        /// </summary>
        public override void cmdRelease()
        {
            SimSeqHttpRequestOrbIsNewOff isNewOff = null;
            bool isNew = false;
            foreach (SimJsonOrbData orb in SimParamManager.jsonEquipDatas.orb)
            {
                if (orb.isNew)
                {
                    isNew = true;
                    orb.isNew = false;
                }
            }
            if (isNew)
            {
                isNewOff = new SimSeqHttpRequestOrbIsNewOff();
            }
            if (isNewOff != null)
            {
                WaitSequence(isNewOff);
            }
            Done(null);
        }


        private void addCallback_()
        {
            view_.buttonSort.button.onPressOn += OnPressSortButton;
            foreach (var icon in view_.iconGallery.icons)
            {
                if (icon.button.isEnable && icon.button.isDisplay)
                {
                    if(icon.button.isDim == false)
                    {
                        icon.button.onClick += OnPressEquip;
                    }
                    icon.button.onLongTap += OnLongPressIcon;
                }
            }
        }

        /// <summary>
        /// Uses the same filters as addCallback_, so it detaches what that call attached while icon
        /// states are unchanged.
        /// </summary>
        private void removeCallback_()
        {
            view_.buttonSort.button.onPressOn -= OnPressSortButton;
            foreach (var icon in view_.iconGallery.icons)
            {
                if (icon.button.isEnable && icon.button.isDisplay)
                {
                    if(icon.button.isDim == false)
                    {
                        icon.button.onClick -= OnPressEquip;
                    }
                    icon.button.onLongTap -= OnLongPressIcon;
                }
            }
        }

        private void OnPressSortButton(int buttonNo)
        {
            // The Weapon tab opens the Orb dialog type and every other tab opens OrbGuard;
            // attributes are always All because this window sorts by rule only.
            if (selectedTab_ == (int)SimEquipGearSelectTab.Weapon)
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.Orb);
            }
            else
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.OrbGuard);
            }
            sortDialog_.onSortChange += OnSortChange;

        }

        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // Only the rule is compared, so a change to attributes alone neither re-sorts nor
            // saves.
            if (sortRule_ != sortRule)
            {
                sortRule_ = sortRule;
                view_.Sort(sortRule_, selectedTab_, false);
                SimSortMemorize.Save(SimSortOccasion.OrbChange, sortRule_, SimSortAttribute.All, 0);
            }
        }

        //オーブ付け変え処理
        private void OnPressEquip(int buttonNo)
        {
            //手持ちのオーブを装置中の武具に挿入
            SimParamManager.jsonEquipDatas.gear[gearNo_].orb[orbNo_] = SimParamManager.jsonEquipDatas.orb[buttonNo];
            // The pick is stored in the global gear data at once, with no request sent here.
            // buttonNo is read as an index into the owned orb list, and Back ends the window.
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Back };
        }
        private void OnLongPressIcon(int buttonNo)
        {
            view_.iconGallery.simScrollView.scrollView.panel.depth = -100;
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = new SimOrbProfileDialogWindow(SimParamManager.jsonEquipDatas.orb[buttonNo]) };
        }
    }
}
