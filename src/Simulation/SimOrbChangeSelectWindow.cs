/*
 * Lists the player's gear so one can be picked for an orb change, and opens the detail window for
 * the picked gear. OnInitialize restores the remembered sort and starts a gear-data request if
 * none is loaded; cmdCreate waits for that data and the view before sorting. Update builds the
 * remaining icons a batch per frame and sorts once they all exist. cmdInput hooks the icon, tab
 * and sort buttons, hands off to a sort dialog when one is opened, and finishes with the result a
 * handler or SimUIManager supplies.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimOrbChangeSelectWindow : SimWindowBase
    {
        const int DEPTH_FRONT = -98;

        /// <summary>
        /// Most icons Update adds in one frame; for example, 60 gear entries with no icons yet take
        /// three frames of 25, 25 and 10.
        /// </summary>
        const int NUM_CELLS = 25;

        private SimEquipGearSelectView view_;
        private SimWindowInputResult inputResult_;

        private SimSortRule sortRule_ = SimSortRule.Rarity;
        private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
        /// <summary>
        /// Non-null from a sort-button press until the dialog sequence returns; while set,
        /// WaitInput hands off to CallBackRemove.
        /// </summary>
        private SimSeqSortDialog sortDialog_;

        //選択しているタブ情報
        private int selectedTab_ = 0;

        /// <summary>
        /// Created only when no gear data is loaded yet; cmdCreate waits on it and then clears it.
        /// </summary>
        private SimSeqHttpRequestGetEquipData equipData_;
        private bool firstSort_;
        /// <summary>
        /// Tracks whether handlers are attached, so Update re-attaches them only while they are
        /// live.
        /// </summary>
        private bool callbackAdded_;
        public SimOrbChangeSelectWindow(int type)
        {
            selectedTab_ = type;
        }

        public override SimViewBase OnInitialize()
        {
            SimSortMemorize.Load(SimSortOccasion.OrbChangeSelect, ref sortRule_, ref sortAttributes_);
            // GetNoneSortCheckTab yields the rule to use for this tab; when it differs from the
            // remembered one, that rule is adopted and the attribute filter resets to All.
            var tab = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
            if (tab != sortRule_)
            {
                sortRule_ = tab;
                sortAttributes_ = SimSortAttribute.All;
            }
            menuTitle = SysTextData.GetText("equip_gear_select");
            if (SimParamManager.jsonEquipDatas == null)
            {
                equipData_ = new SimSeqHttpRequestGetEquipData();
            }

            view_ = new SimEquipGearSelectView(sortRule_, null, (int)SimEquipGearSelectTab.OrbChange);

            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    if (equipData_ != null)
                    {
                        // Breaking with phase still 0 makes later calls wait here until the
                        // request is done.
                        if (equipData_.request.isDone == false)
                        {
                            break;
                        }
                        SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                        equipData_ = null;
                    }
                    phase++;
                    break;

                case 1:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 2:
                    view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                    Done(null);
                    break;
            }
        }

        public override void cmdInput()
        {
            switch ((SimOrbChangeSelectWindowState)phase)
            {
                case SimOrbChangeSelectWindowState.CallBackAdd:
                    phase = (int)SimOrbChangeSelectWindowState.CallBackAdd;
                    inputResult_ = null;
                    sortDialog_ = null;

                    //チュートリアルでの表示
                    if (SimTutorialUtil.IsOptionTutorial((int)SimTutorialUtil.TUTORIAL_ID.OrbChange))
                    {
                        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = new SimTutorialDialogWindow((int)SimTutorialUtil.TUTORIAL_ID.OrbChange) };
                        Done(inputResult_);
                        return;
                    }

                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;

                case SimOrbChangeSelectWindowState.WaitInput:
                    if (sortDialog_ != null)
                    {
                        goto case SimOrbChangeSelectWindowState.CallBackRemove;
                    }
                    // Handlers set inputResult_ directly; otherwise it is taken from SimUIManager,
                    // and a null breaks with phase unchanged so the next call polls again.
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

                case SimOrbChangeSelectWindowState.CallBackRemove:
                    // Set explicitly because this case is also reached by a jump from WaitInput,
                    // and the dialog it runs is read back in WaitChangeSort.
                    phase = (int)SimOrbChangeSelectWindowState.CallBackRemove;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitSequence(sortDialog_);
                    phase++;
                    break;
                case SimOrbChangeSelectWindowState.WaitChangeSort:
                    // A window result from the dialog ends this window with it; a null result
                    // means the dialog just closed, so it is detached and the buttons are hooked
                    // again.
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
                        goto case SimOrbChangeSelectWindowState.CallBackAdd;
                    }
                default:
                    break;
            }
        }

        public override void cmdShow()
        {
            SimWindowChangeType changeType = (SimWindowChangeType)args[0];
            // On Back, the view's gear data is reset and sorted again with the current rule, tab
            // and attributes before the base show runs.
            if (changeType == SimWindowChangeType.Back)
            {
                view_.EquipDataReset();
                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            }
            SimUIManager.ticker.Setup(TickerDef.EQUIP_ATTACH_ORB);
            SelfCommand(base.cmdShow, args[0]);
            Done(null);
        }

        public override void cmdRelease()
        {
            // Clears isNew on every gear entry locally and sends one GearIsNewOff request only if
            // at least one was set; jsonEquipDatas must be loaded here.
            SimSeqHttpRequestGearIsNewOff isNewOff = null;
            bool isNew = false;
            foreach (SimJsonGearData gear in SimParamManager.jsonEquipDatas.gear)
            {
                if (gear.isNew)
                {
                    isNew = true;
                    gear.isNew = false;
                }
            }
            if (isNew)
            {
                isNewOff = new SimSeqHttpRequestGearIsNewOff();
            }
            if (isNewOff != null)
            {
                WaitSequence(isNewOff);
            }
            Done(null);
        }


        public override void Update()
        {
            if (view_ == null)
            {
                return;
            }
            if (view_.iconGallery == null)
            {
                return;
            }
            // Keeps the scroll list's panel at the window panel's depth, resetting the scroll
            // position whenever the two drift apart.
            if (view_.iconGallery.simScrollView.scrollView.panel.depth != SysUIPanelManager.GetPanel(view_.panelId).panel.depth)
            {
                view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
                view_.iconGallery.simScrollView.ResetPosition();
            }

            // Icons are added until their count equals the gear count, at most NUM_CELLS per
            // frame, each created with its own index and hidden at once.
            if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length)
            {
                var num = System.Math.Min(NUM_CELLS, SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count);

                for (var i = 0; i < num; i++)
                {
                    view_.AddGearIcon(view_.iconGallery.icons.Count);
                    view_.iconGallery.icons[view_.iconGallery.icons.Count - 1].gameObject.SetActive(false);
                }
                view_.iconGallery.simScrollView.ResetPosition();

                if (callbackAdded_)
                {
                    // Handlers are set again so the new icons follow the same rules as the rest.
                    removeCallback_();
                    addCallback_();
                }
            }
            else
            {
                // Once every icon exists, one more sort runs over the full set. Handlers are
                // re-attached afterwards because addCallback_ picks icons by their enabled,
                // displayed and dimmed state, and removing first keeps any handler from being
                // attached twice.
                if (firstSort_ == false)
                {
                    view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                    firstSort_ = true;
                    if (callbackAdded_)
                    {
                        removeCallback_();
                        addCallback_();
                    }
                }
            }
        }

        /// <summary>
        /// Hooks the sort button, every tab, and the icons that are enabled and displayed: those
        /// get long tap, and click only when not dimmed. Sets callbackAdded_ for Update.
        /// </summary>
        private void addCallback_()
        {
            callbackAdded_ = true;
            view_.buttonSort.button.onPressOn += OnPressSortButton;
            foreach (var icon in view_.iconGallery.icons)
            {
                if(icon.button.isEnable && icon.button.isDisplay)
                {
                    if(icon.button.isDim == false)
                    {
                        icon.button.onClick += OnPressIcon;
                    }
                    icon.button.onLongTap += OnLongPressIcon;
                }
            }

            foreach (var tab in view_.tabGear.tabButton)
            {
                tab.button.onPressOn += OnPressTab;
            }
        }

        /// <summary>
        /// Detaches from every icon whatever its state, so it also undoes handlers added under an
        /// earlier icon state.
        /// </summary>
        private void removeCallback_()
        {
            callbackAdded_ = false;
            view_.buttonSort.button.onPressOn -= OnPressSortButton;
            foreach (var icon in view_.iconGallery.icons)
            {
                icon.button.onClick -= OnPressIcon;
                icon.button.onLongTap -= OnLongPressIcon;
            }
            foreach (var tab in view_.tabGear.tabButton)
            {
                tab.button.onPressOn -= OnPressTab;
            }

        }

        private void OnPressSortButton(int buttonNo)
        {
            // Dialog type follows the tab: Weapon and All get their own types, and every other tab
            // uses GearGuard. This only sets sortDialog_; WaitInput reacts on its next call.
            if (selectedTab_ == (int)SimEquipGearSelectTab.Weapon)
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
            }
            else if (selectedTab_ == (int)SimEquipGearSelectTab.All)
            { 
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);
            }
            else
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);
            }
            sortDialog_.onSortChange += OnSortChange;

        }

        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // Sorting and saving happen only when the rule or the attributes actually changed.
            if ((sortRule_ != sortRule) || (sortAttributes_ != sortAttributes))
            {
                sortRule_ = sortRule;
                sortAttributes_ = sortAttributes;
                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                SimSortMemorize.Save(SimSortOccasion.OrbChangeSelect, sortRule_, sortAttributes_, 0);
            }
        }


        //押したボタンへ遷移
        private void OnPressIcon(int buttonNo)
        {
            //押したアイテムの情報
            if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
            {
                return;
            }
            // buttonNo is read as an index into the gear list; out-of-range and null entries are
            // ignored. The detail window gets the first deck's first hunter's weapon ID and the
            // gender from the home friend list entry at GetHomeUserRank.
            if (SimParamManager.jsonEquipDatas.gear[buttonNo] != null)
            {
                inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimOrbGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id, buttonNo, SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender) };
            }
        }
        //ロングタップでプロフィール情報表示
        private void OnLongPressIcon(int buttonNo)
        {
            //押したアイテムの情報
            if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
            {
                return;
            }
            // A long tap opens the gear detail window as Next with the same weapon and gender
            // values, plus the gear's own uniqueId, false and -1.
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id, SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender, SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId, false, -1) };

        }
        //押したタブへ遷移
        private void OnPressTab(int buttonNo)
        {
            // Maps the tab button to a select tab; any other button returns without re-sorting or
            // saving.
            switch (buttonNo)
            {
                case (int)SimUIEquipSimTab5.TabType.All:
                    selectedTab_ = (int)SimEquipGearSelectTab.All;
                    break;
                case (int)SimUIEquipSimTab5.TabType.Weapon:
                    selectedTab_ = (int)SimEquipGearSelectTab.Weapon;
                    break;
                case (int)SimUIEquipSimTab5.TabType.Helmet:
                    selectedTab_ = (int)SimEquipGearSelectTab.Head;
                    break;
                case (int)SimUIEquipSimTab5.TabType.Glove:
                    selectedTab_ = (int)SimEquipGearSelectTab.Arm;
                    break;
                case (int)SimUIEquipSimTab5.TabType.Armor:
                    selectedTab_ = (int)SimEquipGearSelectTab.Body;
                    break;
                default:
                    return;
            }
            // Applies the same rule check as OnInitialize, then re-sorts the view and saves the
            // choice for this window.
            SimSortRule tab = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
            if (tab != sortRule_)
            {
                sortRule_ = tab;
                sortAttributes_ = SimSortAttribute.All;
            }
            view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            SimSortMemorize.Save(SimSortOccasion.OrbChangeSelect, sortRule_, sortAttributes_, 0);
        }

    }
}
