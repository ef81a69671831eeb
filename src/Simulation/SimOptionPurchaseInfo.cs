/*
 * Shows the player's paid and free gear counts. SimOptionPurchaseInfoView instantiates the
 * purchase info prefab in cmdCreate and finds its SimOptionPurchaseInfo component. Setup passes
 * the two counts from a SimJsonUserParam to that component for formatting, so it needs cmdCreate
 * to have run first. release_ destroys the prefab from either cmdRelease or OnDestroy.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation {
        
    public class SimOptionPurchaseInfoView : SimPanelView {
        private GameObject goOptionPurchaseInfo_;
        private SimOptionPurchaseInfo optionInfo_;

        public SimOptionPurchaseInfoView(){
        }

        public void Setup(SimJsonUserParam userParam)
        {
            optionInfo_.setPaidGear(userParam.rainbowGearPaid);
            optionInfo_.setFreeGear(userParam.rainbowGearFree);
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                case 1:
                    // Phases 0 and 1 both instantiate and leave phase at 2, so Done follows on the
                    // next pass.
                    phase = 1;

                    goOptionPurchaseInfo_ = SysUIPanelManager.Instantiate2d(
                        panelId,
                        SysUIAnchorType.CenterScale,
                        SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionPurchaseInfo.prefab").prefab);
                    optionInfo_ = goOptionPurchaseInfo_.GetComponentInChildren<SimOptionPurchaseInfo>();
                    phase++;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        public override void cmdShow()
        {
            // Super class.
            SelfCommand(base.cmdShow, args);

            // Set up local objects.
            Done();
        }

        public override void cmdRelease()
        {
            release_();
            Done();
        }

        protected override void OnDestroy()
        {
            release_();

            base.OnDestroy();
        }

        protected void release_()
        {
            if (goOptionPurchaseInfo_ != null)
            {
                UnityEngine.Object.Destroy(goOptionPurchaseInfo_);
                goOptionPurchaseInfo_ = null;
            }

            // Cleared unconditionally; the component was found on or under the destroyed root, so
            // it goes with it.
            optionInfo_ = null;
        }
    }

   
    /// <summary>
    /// 課金情報用.
    /// </summary>
    public class SimOptionPurchaseInfo : MonoBehaviour {
        // インスペクターで設定する.
        [SerializeField] UILabel _paidGear;
        [SerializeField] UILabel _freeGear;
        public void setPaidGear(int num)
        {
            // The count is turned into text and passed with the unit key to
            // SimItemUtil.GetItemUnit2 to build the displayed string; the free count uses the same
            // key.
            _paidGear.text = SimItemUtil.GetItemUnit2(num.ToString(), "item_count_ko");
        }
        public void setFreeGear(int num)
        {
            _freeGear.text = SimItemUtil.GetItemUnit2(num.ToString(), "item_count_ko");
        }
    }
}
