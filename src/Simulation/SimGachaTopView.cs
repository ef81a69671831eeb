/*
 * Builds the gacha top screen and switches it between lineups. cmdCreate loads every prefab in
 * ResourceNames asynchronously, waits for all of them, then creates the scroll view, tab bar,
 * camera, skip, normal-gacha and recording buttons and subscribes to badge updates. cmdTabChange
 * changes the background for the chosen lineup and refills the scroll view with normal, premium
 * and, on lineup 1, medal exchange cells from SimParamManager.jsonGachaLineup. release_ destroys
 * what cmdCreate made and unloads the requests; cmdRelease and OnDestroy both call it.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimGachaTopView : SimPanelView
    {
        /// <summary>
        /// The order matches the lines of ResourceNames_ and indexes requests_; Num is the count,
        /// so a new entry needs a path at the same position.
        /// </summary>
        private enum ResourceType
        {
            ScrollView,
            SimGachaTab,
            SimGachaNormal,
            SimGachaMedalExchange,
            SimGachaPremium,
            SimGachaFrame,
            SimGachaBannerLineup,
            SimGachaCamera,
            SimGachaButtonSkip,
            SimGachaMenuSubNormalGacha,
            SimLobiRecButton,

            SimGachaMedalExchangeScroll,

            Num
        }

        /// <summary>
        /// Newline-separated prefab paths, split once into ResourceNames.
        /// </summary>
        private const string ResourceNames_ = "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaTab.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaNormal.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchange.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaPremium.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaFrame.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaBannerLineup.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaCamera.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaButtonSkip.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMenuSubNormalGacha.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Lobi/SimLobiRecButton.prefab\n" +
                                              "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchangeScroll.prefab";

        private string[] ResourceNames = ResourceNames_.Split('\n');

        /// <summary>
        /// One load request per ResourceType, kept until release_ so that each tab change can
        /// create cells from the loaded prefabs.
        /// </summary>
        private SysResourceRequest[] requests_;
        private GameObject goScrollView_;
        private SimUIScrollView scrollView_;
        private GameObject goGachaCamera_;
        private SimUIGachaTab tab_;
        private SimUIButton buttonSkip_;
        private SimUIBadgeButton buttonNormalGacha_;
        private List<SimUIGachaNormal> normalGachas_ = new List<SimUIGachaNormal>();
        private List<SimUIGachaPremium> premiumGachas_ = new List<SimUIGachaPremium>();
        private SimUIGachaMedalExchange medalExchange_;
        private SimUILobiRecButton lobiRecButton_;

        /// <summary>
        /// Lineup id of the current tab; cmdCreate sets it from its argument and cmdTabChange
        /// updates it.
        /// </summary>
        private int selectedTab_;

        public SimUIGachaTab tab { get { return tab_; } }
        public List<SimUIGachaNormal> normalGachas { get { return normalGachas_; } }
        public List<SimUIGachaPremium> premiumGachas { get { return premiumGachas_; } }
        public SimUIGachaMedalExchange medalExchange { get { return medalExchange_; } }
        public SimUIButton buttonSkip { get { return buttonSkip_; } }
        public SimUIBadgeButton buttonNormalGacha { get { return buttonNormalGacha_; } }
        public SimUILobiRecButton lobiRecButton { get { return lobiRecButton_; } }

        public int selectedTab { get { return selectedTab_; } }

        /// <summary>
        /// Reading this throws a NullReferenceException before cmdCreate has finished or after
        /// release_, because scrollView_ is null at those times.
        /// </summary>
        public UIScrollView scrollView { get { return scrollView_.scrollView; } }

        /// <summary>
        /// Starts playback on each premium cell made by the last tab change.
        /// </summary>
        public void PlayGachaBanner()
        {
            foreach (SimUIGachaPremium premium in premiumGachas_)
            {
                premium.Play();
            }
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                // Phase 0 starts all loads at once; phase 1 returns until every request is done
                // and then builds the UI in one pass.
                case 0:
                    selectedTab_ = (int)args[0];

                    /* モデルリソースの読み込みリクエスト */
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }

                    phase++;
                    break;

                case 1:
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        if (!requests_[i].isDone) return;
                    }

                    goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
                    scrollView_.cellPadding = 10f;
                    scrollView_.overrideBounds = true;

                    tab_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.SimGachaTab].prefab).GetComponent<SimUIGachaTab>();

                    scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.WithTab);

                    // The camera and the recording button go on the Main panel and the skip button
                    // on the Dialog panel, not on this view's panel.
                    goGachaCamera_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.SimGachaCamera].prefab);

                    buttonSkip_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimGachaButtonSkip].prefab).GetComponent<SimUIButton>();
                    // The skip and normal-gacha buttons start hidden; cmdTabChange shows the
                    // normal-gacha button only for lineup 1.
                    buttonSkip_.isDisplay = false;
                    buttonNormalGacha_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimGachaMenuSubNormalGacha].prefab).GetComponent<SimUIBadgeButton>();
                    buttonNormalGacha_.isDisplay = false;
                    lobiRecButton_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.SimLobiRecButton].prefab, new Vector2(1000, 1000)).GetComponent<SimUILobiRecButton>();
                    // The recording start button is visible only when capture is enabled for
                    // gacha, and the stop button starts hidden.
                    lobiRecButton_.buttonStart.isDisplay = SimLobiSetting.IsEnableCapture(LobiRecordingType.Gacha);
                    lobiRecButton_.buttonStop.isDisplay = false;
                    
                    // Subscribes first, then applies the current badge data at once so that the
                    // count is set before any update event arrives.
                    SimParamManager.onBadgeData += OnBadgeData;
                    OnBadgeData(SimParamManager.jsonBadgeData);
                    Done();
                    break;
            }
        }

        public override void cmdShow()
        {
            // Each time the view is shown, the premium banners restart and the badge data is
            // applied again.
            foreach (SimUIGachaPremium premium in premiumGachas_)
            {
                premium.Play();
            }
            OnBadgeData(SimParamManager.jsonBadgeData);

            SelfCommand(base.cmdShow, args);
            Done();
        }

        public override void cmdRelease()
        {
            release_();
            Done();
        }

        protected override void OnDestroy()
        {
            // release_ runs on both the release path and the destroy path; it checks every field
            // for null, so a second call does nothing.
            release_();
            base.OnDestroy();
        }

        protected void release_()
        {
            // Unsubscribing from badge updates depends on the scroll view, which exists only after
            // cmdCreate phase 1 has finished.
            if (goScrollView_ != null)
            {
                GameObject.Destroy(goScrollView_);
                goScrollView_ = null;
                scrollView_ = null;

                SimParamManager.onBadgeData -= OnBadgeData;
            }

            if (tab_ != null)
            {
                GameObject.Destroy(tab_.gameObject);
                tab_ = null;
            }

            if (goGachaCamera_ != null)
            {
                GameObject.Destroy(goGachaCamera_);
                goGachaCamera_ = null;
            }

            if (buttonSkip_ != null)
            {
                GameObject.Destroy(buttonSkip_.gameObject);
                buttonSkip_ = null;
            }

            if (buttonNormalGacha_ != null)
            {
                GameObject.Destroy(buttonNormalGacha_.gameObject);
                buttonNormalGacha_ = null;
            }

            if (lobiRecButton_ != null)
            {
                GameObject.Destroy(lobiRecButton_.gameObject);
                lobiRecButton_ = null;
            }

            // All requests are created in phase 0, so this also unloads loads started before
            // cmdCreate finished.
            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; i++)
                {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }
        }

        private void OnBadgeData(SimJsonBadgeData badgeData)
        {
            // Null badge data leaves the count unchanged.
            if (badgeData == null)
                return;

            // Integer division, so fp 450 shows 2 and fp 199 shows 0.
            this.buttonNormalGacha.number = badgeData.fp / 200;
        }

        /*------------------------------------------*/

        public void cmdTabChange()
        {
            switch (phase)
            {
                case 0:
                    {
                        selectedTab_ = (int)args[0];

                        string bgTypeName;
                        // Lineup ids below 100 use the top background; otherwise the hundreds
                        // digit picks a numbered one, so 305 gives BgGacha03.
                        if (selectedTab_ / 100 <= 0)
                        {
                            bgTypeName = "BgGachaTop";
                        }
                        else
                        {
                            bgTypeName = "BgGacha{0:D2}".FormatString(selectedTab_ / 100);
                        }
                        // Enum.Parse throws ArgumentException when no SimBGType has the formatted
                        // name.
                        SimBGType bgType = (SimBGType)Enum.Parse(typeof(SimBGType), bgTypeName);
                        
                        // Cells are rebuilt only after the background command has completed.
                        WaitCommand(SimUIManager.bg, SimUIManager.bg.cmdCreate, bgType);
                        phase++;
                    }
                    break;

                case 1:
                    {
                        // All cells and cell lists are cleared before rebuilding, and
                        // medalExchange_ stays null unless lineup 1 is selected.
                        scrollView_.ClearCells(true);
                        normalGachas_.Clear();
                        premiumGachas_.Clear();
                        medalExchange_ = null;

                        foreach (SimUIGachaTabIcon icon in tab_.icons)
                        {
                            {
                                SimJsonGachaLineupData lineupData = SimParamManager.jsonGachaLineup.gachaLineup.Find(p => p.lineupId == icon.lineupId);
                                // An icon is locked when its lineup is missing or not open.
                                icon.isLock = lineupData == null || !lineupData.isOpen;
                            }
                            icon.isCursor = (icon.lineupId == selectedTab_);
                        }

                        SimJsonGachaLineupData data = SimParamManager.jsonGachaLineup.gachaLineup.Find(p => p.lineupId == selectedTab_);
                        // An unknown lineup is logged and the command finishes with the scroll
                        // view empty.
                        if (data == null)
                        {
                            SysDebug.Log("lineup {0} not found.", selectedTab_);
                            Done();
                            return;
                        }

                        SimUICell cell;
                        int bestIdx = 0;
                        int premiumIdx = 0;

                        foreach (SimJsonGachaData gacha in data.gacha)
                        {
                            // Type 1 and any unknown type produce a normal cell; types 2 and 3
                            // produce premium cells.
                            switch (gacha.gachaType)
                            {
                                default:
                                case 1:
                                    {
                                        cell = requests_[(int)ResourceType.SimGachaNormal].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
                                        scrollView_.AddCell(cell);
                                        SimUIGachaNormal gachaCell = cell.GetComponent<SimUIGachaNormal>();
                                        /* 通常ガチャ */
                                        gachaCell.Setup(SimParamManager.jsonGachaLineup, gacha);
                                        normalGachas_.Add(gachaCell);
                                    }
                                    break;

                                case 2:
                                case 3:
                                    {
                                        cell = requests_[(int)ResourceType.SimGachaPremium].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
                                        scrollView_.AddCell(cell);
                                        SimUIGachaPremium gachaCell = cell.GetComponent<SimUIGachaPremium>();
                                        // bestIdx counts premium cells in order and is passed as
                                        // the layer index, so the first premium cell gets 0.
                                        gachaCell.Setup(data.lineupId, data.isOpen,
                                                        gacha, bestIdx++/*深く考えずにインクリメント。rankの重複に注意！*/,
                                                        scrollView_.widget,
                                                        requests_[(int)ResourceType.SimGachaFrame].prefab,
                                                        requests_[(int)ResourceType.SimGachaBannerLineup].prefab,
                                                        getTopBannerName_(selectedTab_, gacha));

                                        premiumGachas_.Add(gachaCell);

                                        ++premiumIdx;
                                    }
                                    break;
                            }
                        }
                        
                        // Lineup 1 adds the medal exchange cell after the gacha cells, gives it
                        // the next bestIdx and shows the normal-gacha button.
                        if (selectedTab_ == 1)
                        {
                            cell = requests_[(int)ResourceType.SimGachaMedalExchangeScroll].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
                            scrollView_.AddCell(cell);
                            medalExchange_ = cell.GetComponent<SimUIGachaMedalExchange>();
                            medalExchange_.SetupScrollBanner(SimParamManager.jsonGachaLineup);
                            medalExchange_.SetupLayer(bestIdx++, scrollView_.widget);
                            medalExchange_.scrollBanner.Setup(SimParamManager.jsonGachaLineup.banners, 3);
                            this.buttonNormalGacha.isDisplay = true;
                        }
                        else
                        {
                            this.buttonNormalGacha.isDisplay = false;
                        }

                        // The scroll position returns to the start after the cells are refilled.
                        scrollView_.ResetPosition();

                        Done();
                    }
                    break;
            }
        }

        private string getTopBannerName_(int lineupId, SimJsonGachaData gachaData)
        {
            // Example: lineup 205 with bannerId 7 gives the chapter02_0007 prefab path, while
            // lineup ids below 100 use campaign.
            string name = (lineupId < 100 ? "campaign" : "chapter{0:D2}".FormatString(lineupId / 100));
            name = "Assets/DLC/2DTextures/Gacha_Banners_Premium/{0}_{1:D4}.prefab".FormatString(name, gachaData.bannerId);
            SysDebug.Log(name);
            return name;
        }

    }
}
