/*
 * Lists the player's orbs so that one can be chosen for strengthening, with tabs that filter by
 * gear slot and a sort dialog whose choice is saved through SimSortMemorize. OnInitialize restores
 * the sort rule, fetches equipment data only when SimParamManager has none, and resets the shared
 * delivery parameter and orb-create flag. cmdCreate stores that data and sorts the view. cmdInput
 * wires the sort, tab and icon handlers and polls for a result, detouring through the sort dialog
 * or a tutorial dialog and rebuilding the list after a return from orb creation. cmdRelease clears
 * the new flags on orb recipes and sends a request when any were set.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// オーブ強化のオーブ選択ウィンドウ
    /// </summary>
    public class SimOrbStrengthSelectWindow : SimWindowBase
    {
        SimOrbSelectView view_;              // 表示
        SimWindowInputResult inputResult_;   // インプット結果
        SimSeqHttpRequestGetEquipData equipData_;   // 装備リスト通信クラス
        SimSeqSortDialog sortDialog_;        // ソートダイアログ
        /// <summary>
        /// Rarity is the default until OnInitialize loads a saved rule over it.
        /// </summary>
        SimSortRule sortRule_ = SimSortRule.Rarity; // ソートルール

        /// <summary>
        /// Holds a SimEquipGearSelectTab value as an int, starting from the constructor argument.
        /// </summary>
        int selectedTab_; // 選択中のタブ

        public SimOrbStrengthSelectWindow(int type)
        {
            selectedTab_ = type;
        }

        public override SimViewBase OnInitialize()
        {
            // Loads under the OrbGenerateSelect occasion, the same one that OnSortChange and
            // OnPressTab save to.
            SimSortMemorize.Load(SimSortOccasion.OrbGenerateSelect, ref sortRule_);

            // The equipment request is made only when no data is cached. Otherwise equipData_
            // stays null and cmdCreate phase 0 passes straight through.
            if (SimParamManager.jsonEquipDatas == null)
            {
                equipData_ = new SimSeqHttpRequestGetEquipData();
            }

            //オーブ移動先パラメータ設定
            SimParamManager.deliveryParameter = new SimDeliveryParameter();
            // isOrbCreate is cleared here and checked in cmdInput to decide whether the list must
            // be rebuilt.
            SimParamManager.isOrbCreate = false;

            menuTitle = DRAROTEC.SysTextData.GetText("equip_orb_str_select");
            view_ = new SimOrbSelectView((int)OrbViewType.Strength, 0);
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
                    if (equipData_ != null)
                    {
                        // A pending request leaves phase at 0, so the check repeats on the next
                        // step.
                        if (!equipData_.request.isDone) break;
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
                    // Sorting runs only after the view exists, applying the restored rule and the
                    // starting tab.
                    view_.Sort(sortRule_, selectedTab_);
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
                    sortDialog_ = null;
                    equipData_ = null;

                    // オーブリストビューの描画順変更
                    view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;

                    // オーブ生成から戻る時は再描画
                    if (SimParamManager.isOrbCreate)
                    {
                        SimParamManager.isOrbCreate = false;
                        goto case 100;

                    }
                    else if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_ORB_GROW2))
                    {
                        inputResult_ = new SimWindowInputResult()
                        {
                            changeType = SimWindowChangeType.Open,
                            nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_GROW2),
                        };
                        Done(inputResult_);
                        break;
                    }

                    addCallback_();

                    SimUIManager.BeginAcceptButtonPress();

                    phase++;
                    break;
                case 1:
                    // A sort dialog created by OnPressSortButton takes priority: the handlers are
                    // detached and the dialog sequence is awaited. Phase 200 is incremented to
                    // 201, so the result is read in the case below.
                    if (sortDialog_ != null)
                    {
                        phase = 200;
                        removeCallback_();

                        SimUIManager.EndAcceptButtonPress();
                        WaitSequence(sortDialog_);
                        phase++;
                    }
                    else
                    {
                        // A result set by a handler takes priority over the shared UI result. With
                        // neither, the method returns and polls again.
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;
                            if (inputResult_ == null) { return; }
                        }

                        removeCallback_();

                        SimUIManager.EndAcceptButtonPress();

                        Done(inputResult_);
                    }
                    break;
                case 100:
                    phase = 100;
                    // Rebuilds the icon list and resorts it with the current rule and tab. The
                    // following jump to case 0 then attaches handlers to the rebuilt icons.
                    view_.ListReSetUp(4);
                    view_.Sort(sortRule_, selectedTab_);
                    goto case 0;
                case 201:
                    // If the dialog sequence returned a window result, it is passed on. Otherwise
                    // the sort-change handler is detached, the dialog is dropped and input
                    // restarts.
                    inputResult_ = lastRequest.result as SimWindowInputResult;
                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                    }
                    else
                    {
                        sortDialog_.onSortChange -= OnSortChange;
                        sortDialog_ = null;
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
            var type = (SimWindowChangeType)args[0];
            // Only a Back change rebuilds and resorts the list; other change types show the list
            // as it is.
            if (type == SimWindowChangeType.Back)
            {
                view_.ListReSetUp(4);
                view_.Sort(sortRule_, selectedTab_);
            }
            SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_STRENGTH_NON_ATTACHED);

            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        public override void cmdRelease()
        {
            SimSeqHttpRequestOrbRecipeIsNewOff isNewOffHttpRequest = null;            // New削除通信クラス
            bool hasIsNew = false;

            // Every recipe flagged as new is cleared locally. One request is sent when at least
            // one flag was set, and none when there were no new recipes.
            foreach (var orbRecipe in SimParamManager.jsonEquipDatas.orbRecipe)
            {
                if (orbRecipe.isNew)
                {
                    hasIsNew = true;
                    orbRecipe.isNew = false;
                }
            }

            if (hasIsNew)
            {
                isNewOffHttpRequest = new SimSeqHttpRequestOrbRecipeIsNewOff();
            }

            if (isNewOffHttpRequest != null)
            {
                WaitSequence(isNewOffHttpRequest);
            }
            Done();
        }

        private void addCallback_()
        {
            // ソートボタンコールバック
            view_.buttonSort.button.onPressOn += OnPressSortButton;

            // タブを押した時
            foreach (var item in view_.tabGear.tabButton)
            {
                item.button.onPressOn += OnPressTab;
            }

            // オーブリストを押した時
            foreach (var item in view_.iconGallery.icons)
            {
                // Enabled, visible icons get a click that leads to strengthening and a long tap
                // that opens a profile looked up by unique id. Dim or hidden icons get only a long
                // tap that opens the profile directly.
                if (!item.button.isDim && item.button.isDisplay)
                {
                    item.button.onClick += OnClickCell;
                    item.button.onLongTap += OnLongPressIconRecipe;
                }
                else
                {
                    item.button.onLongTap += OnLongPressIconEquip;
                }
            }
        }

        private void removeCallback_()
        {
            // ソートボタンコールバック
            view_.buttonSort.button.onPressOn -= OnPressSortButton;

            // タブを押した時
            foreach (var item in view_.tabGear.tabButton)
            {
                item.button.onPressOn -= OnPressTab;
            }

            // オーブリストを押した時
            foreach (var item in view_.iconGallery.icons)
            {
                // Uses the same condition as addCallback_ to choose which handlers to remove, so
                // each handler is removed from the list it was added to.
                if (!item.button.isDim && item.button.isDisplay)
                {
                    item.button.onClick -= OnClickCell;
                    item.button.onLongTap -= OnLongPressIconRecipe;
                }
                else
                {
                    item.button.onLongTap -= OnLongPressIconEquip;
                }
            }
        }

        /// <summary>
        /// ソート時
        /// </summary>
        private void OnPressSortButton(int buttonNo)
        {
            // The Weapon and All tabs use the Orb dialog type; every other tab uses OrbGuard.
            if (selectedTab_ == (int)SimEquipGearSelectTab.Weapon || selectedTab_ == (int)SimEquipGearSelectTab.All)
            { sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.Orb); }
            else
            { sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.OrbGuard); }
            sortDialog_.onSortChange += OnSortChange;
        }

        /// <summary>
        /// ダイアログでソートをかけた時
        /// </summary>
        /// <param name="sortRule"></param>
        /// <param name="sortAttributes"></param>
        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // Sorting and saving happen only when the chosen rule differs from the current one, so
            // choosing the same rule does nothing.
            if (sortRule_ != sortRule)
            {
                sortRule_ = sortRule;
                view_.Sort(sortRule_, selectedTab_);
                SimSortMemorize.Save(SimSortOccasion.OrbGenerateSelect, sortRule_, SimSortAttribute.All, 0);
            }
        }

        /// <summary>
        /// オーブビュー上部のタブを押した時
        /// </summary>
        private void OnPressTab(int buttonNo)
        {
            // Tabs 0 to 4 map to All, Weapon, Head, Body and Arm. Any other number returns without
            // resorting or saving.
            switch (buttonNo)
            {
                case 0:
                    //全て
                    selectedTab_ = (int)SimEquipGearSelectTab.All;
                    break;
                case 1:
                    selectedTab_ = (int)SimEquipGearSelectTab.Weapon;
                    break;
                case 2:
                    //頭
                    selectedTab_ = (int)SimEquipGearSelectTab.Head;
                    break;
                case 3:
                    //体
                    selectedTab_ = (int)SimEquipGearSelectTab.Body;
                    break;
                case 4:
                    //腕
                    selectedTab_ = (int)SimEquipGearSelectTab.Arm;
                    break;
                default:
                    return;
            }

            //カテゴリータブを変更した時にソートはNoneの時に Rarity[レア度順]でソートを変更させる
            var sortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
            if (sortRule != sortRule_)
            {
                sortRule_ = sortRule;
            }
            // The view is resorted and the rule saved on every valid tab press, even when the rule
            // is unchanged.
            view_.Sort(sortRule_, selectedTab_);
            SimSortMemorize.Save(SimSortOccasion.OrbGenerateSelect, sortRule_, SimSortAttribute.All, 0);
        }

        /// <summary>
        /// オーブを選択時
        /// </summary>
        private void OnClickCell(int buttonNo)
        {
            //選択したオーブからfreeなオーブを取得する
            var orbData = GetFreeOrbData(SimParamManager.jsonEquipDatas.orb[buttonNo].id, SimParamManager.jsonEquipDatas.orb[buttonNo].level);
            // orbData is the first orb with the same id and level as jsonEquipDatas.orb[buttonNo]
            // that no gear holds. When every such orb is on a gear it is null and the click is
            // ignored.
            if (orbData == null)
            {
                return;
            }

            // The strengthening window receives the unheld orb and its level.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimOrbStrengthWindow(orbData, orbData.level)
            };
        }


        /// <summary>
        /// 選択可能なオーブアイコンの長押し
        /// </summary>
        /// <param name="buttonNo"></param>
        private void OnLongPressIconRecipe(int buttonNo)
        {
            SimJsonOrbData orbData = null;
            // Finds the orb whose uniqueId matches the one at buttonNo. Every entry is checked, so
            // a later duplicate uniqueId would take the match.
            foreach (var orbs in SimParamManager.jsonEquipDatas.orb)
            {
                if (SimParamManager.jsonEquipDatas.orb[buttonNo].uniqueId == orbs.uniqueId)
                {
                    orbData = orbs;
                }
            }
            if (orbData == null)
            {
                return;
            }
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimOrbProfileDialogWindow(orbData)
            };
            // Drops the orb list panel to depth -100 while the dialog is open; cmdInput phase 0
            // puts it back above the window panel.
            view_.iconGallery.simScrollView.scrollView.panel.depth = -100;

        }

        /// <summary>
        /// 選択できないオーブアイコンを長押し
        /// </summary>
        /// <param name="buttonNo"></param>
        private void OnLongPressIconEquip(int buttonNo)
        {
            // Opens the profile for jsonEquipDatas.orb[buttonNo] directly, without the uniqueId
            // search.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimOrbProfileDialogWindow(SimParamManager.jsonEquipDatas.orb[buttonNo])
            };
            view_.iconGallery.simScrollView.scrollView.panel.depth = -100;
        }

        /// <summary>
        /// 武具に装着されていないオーブかを確認する
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        private bool IsEquipOrb(long uniqueId)
        {
            // Returns false as soon as any gear slot holds an orb with this uniqueId, and true
            // when none does. Null slots are skipped, and an empty gear list gives true.
            foreach (var gear in SimParamManager.jsonEquipDatas.gear)
            {
                foreach (var orb in gear.orb)
                {
                    if (orb == null) { continue; }
                    if (orb.uniqueId == uniqueId)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 装着されてないフリーのオーブデータを取得する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private SimJsonOrbData GetFreeOrbData(int id, int level)
        {
            // Returns the first orb in list order whose id and level both match and for which
            // IsEquipOrb returns true, or null if there is none. For id 7 and level 3, a 7/3 orb
            // held by a gear is skipped and a later unheld 7/3 orb is returned.
            foreach (var orb in SimParamManager.jsonEquipDatas.orb)
            {
                if (orb.id == id && orb.level == level && IsEquipOrb(orb.uniqueId))
                {
                    return orb;
                }
            }

            return null;
        }
    }
}
