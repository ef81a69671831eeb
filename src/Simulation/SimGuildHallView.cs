/*
 * Builds the guild hall panel. It loads six prefabs asynchronously, instantiates the tab, info,
 * assets and equipment panels and two scroll views, and fills the scroll views with one text cell
 * per owned building and per shop equipment item. Setup copies the shared guild data into the
 * labels and activates only the panels for the chosen tab. cmdCreate must finish before Setup or
 * the accessors are used, since every widget is null until then. release_ destroys the widgets and
 * drops the cell lists; it runs from both cmdRelease and OnDestroy, and its null checks make a
 * second call do nothing.
 */
using DRAROTEC;
using System.Collections.Generic;
using UnityEngine;

namespace Simulation {
    public class SimGuildHallView : SimPanelView {
        private SysResourceRequest[] requests_;
        private SimUIGuildHallTab mTab;
        private SimUIGuildHallInfo mInfo;
        private SimUIGuildHallAssets mAssets;
        private SimUIScrollView mAssetsScrollView;
        private SimUIGuildHallEquipment mEquipment;
        private SimUIScrollView mEquipmentScrollView;
        private List<SimUIGuildHallCellText> mAssetsCellList = new List<SimUIGuildHallCellText>();
        private List<SimUIGuildHallCellText> mEquipmentCellList = new List<SimUIGuildHallCellText>();
        
        /// <summary>
        /// Each value indexes both ResourceNames and requests_, so the enum order must match the
        /// path array; Num, here 6, sizes requests_.
        /// </summary>
        private enum ResourceType {
            HallTab,
            HallInfo,
            HallAssets,
            HallEquipment,
            HallScrollView,
            HallCellText,
            Num
        }
        string[] ResourceNames = {
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallTab.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallInfo.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallAssets.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallEquipment.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimUIGuildHallScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallCellText.prefab",
        };
        /**
         * ギルドホールタブ
         */
        public SimUIGuildHallTab tab { get { return mTab; } }

        /**
         * ギルドホール情報
         */
        public SimUIGuildHallInfo info { get { return mInfo; } }

        /**
         * ギルドホールアセット
         */
        public SimUIGuildHallAssets assets { get { return mAssets; } }

        /**
         * ギルドホール装備
         */
        public SimUIGuildHallEquipment equipment { get { return mEquipment; } }

        /**
         * ギルドホール装備セルリスト
         */
        public List<SimUIGuildHallCellText> equipmentCellList { get { return mEquipmentCellList; } }
        
        /**
         * 生成
         */
        public override void cmdCreate() {
            switch (phase) {
                case 0:
                    // Phase 0 starts every load at once; phase 1 returns each step until all
                    // requests report isDone, then builds the whole UI in a single step.
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for(int i = 0; i < (int)ResourceType.Num;i++) {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }
                    ++phase;
                    break;
                case 1:
                    for(int i = 0; i < (int)ResourceType.Num;i++) {
                        if(!requests_[i].isDone) {
                            return;
                        }
                    }
                    
                    mTab = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.HallTab].prefab).GetComponent<SimUIGuildHallTab>();
                    mInfo = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HallInfo].prefab).GetComponent<SimUIGuildHallInfo>();
                    mAssets = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HallAssets].prefab).GetComponent<SimUIGuildHallAssets>();
                    // The scroll-view prefab is instantiated twice, once for assets and once for
                    // equipment, and each copy gets its own cell list.
                    mAssetsScrollView = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HallScrollView].prefab).GetComponent<SimUIScrollView>();
                    mAssetsScrollView.cellPadding = 10;
                    mAssetsScrollView.gameObject.SetActive(false);
                    // Cells are built only here from the guild manager's current data; Setup does
                    // not rebuild them, so later changes to buildings or shop items appear only
                    // when the view is created again.
                    CreateAssetsScrollCell();
                    mAssetsScrollView.gameObject.SetActive(true);
                    mEquipment = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HallEquipment].prefab).GetComponent<SimUIGuildHallEquipment>();
                    mEquipmentScrollView = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HallScrollView].prefab).GetComponent<SimUIScrollView>();
                    mEquipmentScrollView.cellPadding = 10;
                    mEquipmentScrollView.gameObject.SetActive(false);
                    CreateEquipmentScrollCell();
                    mEquipmentScrollView.gameObject.SetActive(true);

                    // Both views are reset again once active, after each Create method already
                    // reset its view while inactive.
                    mAssetsScrollView.ResetPosition();
                    mEquipmentScrollView.ResetPosition();

                    Done();
                    break;
            }
        }
        
        /**
         * 表示
         */
        public override void cmdShow() {
            // The base show runs with the same arguments and the command finishes in the same
            // step.
            SelfCommand(base.cmdShow, args);
            Done();
        }

        /**
         * 破棄
         */
        public override void cmdRelease() {
            release_();
            Done();
        }

        /**
         * 破棄
         */
        protected override void OnDestroy() {
            // OnDestroy also releases, so the widgets are destroyed even when cmdRelease never
            // ran.
            release_();
            base.OnDestroy();
        }
        
        /**
         * 破棄
         */
        protected void release_() {
            if(mTab != null) {
                 GameObject.Destroy(mTab.gameObject);
                 mTab = null;
            }
            if(mInfo != null) {
                 GameObject.Destroy(mInfo.gameObject);
                 mInfo = null;
            }
            if(mAssets != null) {
                 GameObject.Destroy(mAssets.gameObject);
                 mAssets = null;
            }
            if(mEquipment != null) {
                 GameObject.Destroy(mEquipment.gameObject);
                 mEquipment = null;
            }
            if(mAssetsScrollView != null) {
                 GameObject.Destroy(mAssetsScrollView.gameObject);
                 mAssetsScrollView = null;
            }
            if(mEquipmentScrollView != null) {
                 GameObject.Destroy(mEquipmentScrollView.gameObject);
                 mEquipmentScrollView = null;
            }
            // After release equipmentCellList returns null, so callers must not read it once the
            // view is released.
            if(mAssetsCellList != null) {
                mAssetsCellList.Clear();
                mAssetsCellList = null;
            }
            if(mEquipmentCellList != null) {
                mEquipmentCellList.Clear();
                mEquipmentCellList = null;
            }
        }

        /**
         * セットアップ
         * @param type タブ種別名
         */
        public void Setup(GuildHallTabType type) {
            // Setup rereads the shared guild data on every call, so calling it again refreshes all
            // labels, for example after a purchase or a settings change.
            SimJsonGuildData guildData = SimParamManager.guildManager.guildData;
            mInfo.GuildName.text = guildData.guildName;
            mInfo.GuildLv.text = SysTextData.GetText("guild_hall_lv",new string[1]{guildData.hallLevel.ToString()});
            mInfo.GuildGold.text = SysTextData.GetText("guild_office_guild_detail_gold",new string[1]{guildData.guildGold.ToString()});
            mInfo.GuildMedal.text = SysTextData.GetText("guild_office_guild_detail_medal",new string[1]{guildData.guildMedal.ToString()});
            mInfo.GuildComment.text = guildData.guildComment;
            mInfo.GuildMasterName.text = SysTextData.GetText("guild_office_search_result_master_name",new string[1]{guildData.masterName});
            mInfo.GuildMemberNum.text = SysTextData.GetText("guild_office_search_result_member_num",new string[2]{guildData.memberNum.ToString(),guildData.memberMax.ToString()});
            // Text keys are built by appending a number: guildType 2 reads key suffix _type_2,
            // while the join key adds one, so guildOfferType 0 reads _type_1, matching how the
            // settings window sends these values.
            mInfo.GuildPolicy.text = SysTextData.GetText("guild_office_create_guild_policy") + SysTextData.GetText("guild_office_create_guild_policy_type_" + guildData.guildType);
            mInfo.GuildJoin.text = SysTextData.GetText("guild_office_create_guild_join_system") + SysTextData.GetText("guild_office_create_guild_join_system_type_" + (guildData.guildOfferType+1));
            mInfo.GuildNowRanking.text = "TODO";
            mInfo.GuildTopRanking.text = "TODO";

            mAssets.guildNameLabelText.text = guildData.guildName;
            mAssets.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold",new string[1]{guildData.guildGold.ToString()});
            mAssets.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal",new string[1]{guildData.guildMedal.ToString()});
            mAssets.effectAtkLabelText.text = "TODO";
            mAssets.effectCrtLabelText.text = "TODO";
            mAssets.effectExpLabelText.text = "TODO";
            mAssets.effectHpLabelText.text = "TODO";

            mEquipment.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold",new string[1]{guildData.guildGold.ToString()});
            mEquipment.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal",new string[1]{guildData.guildMedal.ToString()});

            // Exactly one content panel is active per tab: Info shows no scroll view, and Assets
            // and Equipment each show their own; any other tab value leaves activation as it was.
            mTab.Setup(type);
            
            if(type == GuildHallTabType.Info) {
                mInfo.gameObject.SetActive(true);
                mAssets.gameObject.SetActive(false);
                mEquipment.gameObject.SetActive(false);
                mAssetsScrollView.gameObject.SetActive(false);
                mEquipmentScrollView.gameObject.SetActive(false);
            } else if(type == GuildHallTabType.Assets) {
                mInfo.gameObject.SetActive(false);
                mAssets.gameObject.SetActive(true);
                mEquipment.gameObject.SetActive(false);
                mAssetsScrollView.gameObject.SetActive(true);
                mEquipmentScrollView.gameObject.SetActive(false);
            } else if(type == GuildHallTabType.Equipment) {
                mInfo.gameObject.SetActive(false);
                mAssets.gameObject.SetActive(false);
                mEquipment.gameObject.SetActive(true);
                mAssetsScrollView.gameObject.SetActive(false);
                mEquipmentScrollView.gameObject.SetActive(true);
            }
        }

        /**
         * アセットのセルを作る
         */
        private void CreateAssetsScrollCell() {
            // The view's cells and this list are both emptied first so a repeated call does not
            // duplicate cells.
            mAssetsScrollView.ClearCells(true);
            mAssetsCellList.Clear();
        
            SimUICell cell;
            int index = 0;
            SimJsonGuildBuildingBaseData[] guild_building_list = SimParamManager.guildManager.GetHaveBuildingList();
            foreach(SimJsonGuildBuildingBaseData building in guild_building_list) {
                // index is the position of the cell just added, so mAssetsCellList[index] is that
                // new cell.
                mAssetsCellList.Add(requests_[(int)ResourceType.HallCellText].prefab.InstantiateAsChild(mAssetsScrollView.transform).GetComponent<SimUIGuildHallCellText>());
                mAssetsCellList[index].SetNormalCell(SimGuildHallEquipmentIconType.None, building.name, building.detail);
                cell = mAssetsCellList[index].GetComponent<SimUICell>();
                mAssetsScrollView.AddCell(cell);
                index++;
            }

            mAssetsScrollView.ResetPosition();
            mAssetsScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform);
        }

        /**
         * 装備のセルを作る
         */
        private void CreateEquipmentScrollCell() {
            mEquipmentScrollView.ClearCells(true);
            mEquipmentCellList.Clear();
        
            SimUICell cell;
            // isBuy is always true here, so every buy button is enabled.
            bool isBuy = true;
            int index = 0;
            foreach(GuildEquipmentItem item in SimParamManager.guildManager.mGuildData.mGuildShopEquipmentItemList) {
                // The cell is parented to the equipment scroll view's transform while it is
                // registered with the equipment scroll view.
                mEquipmentCellList.Add(requests_[(int)ResourceType.HallCellText].prefab.InstantiateAsChild(mEquipmentScrollView.transform).GetComponent<SimUIGuildHallCellText>());
                // mEffectNum 5 gives the effect type name followed by " : 5%"; mPrice 100 gives
                // "Gold : 100", or "Medal : 100" when the buy type is MEDAL.
                string effect = item.mEffectType.ToString() + " : " + item.mEffectNum + "%";
                string price = "Gold : " + item.mPrice;
                if(item.mBuyType == GUILD_BUY_TYPE.MEDAL) {
                    price = "Medal : " + item.mPrice;
                }
                // index becomes the buy button's buttonNo, and the window uses that number to
                // index equipmentCellList, so cell order and button numbers must stay aligned.
                mEquipmentCellList[index].SetBuyCell(SimGuildHallEquipmentIconType.None, item.mName, effect, price, isBuy, index);
                cell = mEquipmentCellList[index].GetComponent<SimUICell>();
                mEquipmentScrollView.AddCell(cell);
                index++;
            }

            mEquipmentScrollView.ResetPosition();
            mEquipmentScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, 1);
        }

    }
} // namespace Simulation
