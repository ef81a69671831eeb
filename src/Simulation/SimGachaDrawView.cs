/*
 * Loads the gacha result list and OK button prefabs asynchronously, places them on this view's
 * panel and hands them to the draw window. cmdCreate runs in two phases: the first starts both
 * loads and the second polls until both finish. release_ unloads them and can be reached from
 * either cmdRelease or OnDestroy.
 */
using DRAROTEC;

namespace Simulation {
    public class SimGachaDrawView : SimPanelView {
        /// <summary>
        /// Indexes into ResourceNames and requests_, with Num as the count, so the entries must
        /// stay in the same order as the path array.
        /// </summary>
        private enum ResourceType {
            GearList,
            Button,

            Num
        }
        private string[] ResourceNames = {
            "Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaGearList.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaButtonOK.prefab",
        };
        private SysResourceRequest[] requests_;

        private SimUIGachaGearList gearList_;
        public SimUIGachaGearList gearList {
            get { return gearList_; }
        }

        private SimUIButton button_;
        public SimUIButton button {
            get { return button_; }
        }

        private SimUIScrollView scrollView_;

        private SimJsonGachaPurchase jsonData_;
        private bool single_;

        /// <summary>
        /// single is passed on to the gear list's Setup along with the purchase's capsule data.
        /// </summary>
        public SimGachaDrawView(SimJsonGachaPurchase jsonData, bool single) {
            jsonData_ = jsonData;
            single_ = single; // 単発
        }
        public override void cmdCreate() {
            switch (phase) {
            case 0:
                requests_ = new SysResourceRequest[(int)ResourceType.Num];
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                }
                ++phase;
                break;
            case 1:
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    // Returns without advancing phase, so the next call polls again until every
                    // request is done.
                    if (!requests_[i].isDone) return;
                }
                gearList_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.GearList].prefab).GetComponent<SimUIGachaGearList>();
                gearList_.Setup(jsonData_.capsule, single_);
                scrollView_ = gearList_.GetComponent<SimUIScrollView>();
                scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
                scrollView_.ResetPosition();
                button_= SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Bottom, requests_[(int)ResourceType.Button].prefab).GetComponent<SimUIButton>();
                // The draw window's addCallback_ enables it once that window's input step begins.
                button_.isEnable = false;
                Done(null);
                break;
            }
        }
        public override void cmdRelease() {
            release_();
            Done(null);
        }
        protected override void OnDestroy() {
            release_();
            base.OnDestroy();
        }
        protected void release_() {
            // The null check and reset let both cmdRelease and OnDestroy call this while each
            // asset is unloaded only once.
            if (requests_ != null) {
                for (int i = 0; i < (int)ResourceType.Num; ++i) {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }
        }
    }
}
