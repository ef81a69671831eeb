/*
 * Builds the profile panel from two prefabs during cmdCreate, then fills them in Setup. The front
 * prefab carries SimOptionProfileFront and the back one a SimUIHunterModel. Setup dereferences
 * both components, so it must come after cmdCreate and before release. release_ destroys
 * everything and nulls each reference; it runs from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation {
        
    public class SimOptionProfileView : SimPanelView {
        /// <summary>
        /// Public so callers can reach the front component; null before cmdCreate and after
        /// release.
        /// </summary>
        public SimOptionProfileFront profileFront_;

        private SimUIHunterModel hunterModel_;

        private GameObject goProfileOptionParts_;
        private GameObject goProfileOptionPartsBack_;
        private GameObject goHunterModel_;

        public void Setup(SimSeqHttpRequestProfile playerData, SimJsonHunterData hunterData)
        {
            // Passes the request's jsonResult, which the front's Setup reads as a SimJsonProfile.
            profileFront_.Setup(playerData.jsonResult);

            // The layer is assigned before the hunter data is applied to the model.
            hunterModel_.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterModel_.Setup(hunterData, null);
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                case 1:
                    // Phases 0 and 1 run the same instantiation; setting 1 and then incrementing
                    // lands on 2, so the next pass finishes.
                    phase = 1;

                    goProfileOptionParts_ = SysUIPanelManager.Instantiate2d(
                        panelId,
                        SysUIAnchorType.CenterScale,
                        SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionProfileFront_Launch.prefab").prefab);
                    profileFront_ = goProfileOptionParts_.GetComponentInChildren<SimOptionProfileFront>();

                    goProfileOptionPartsBack_ = SysUIPanelManager.Instantiate2d(
                        panelId,
                        SysUIAnchorType.CenterScale,
                        SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionProfileBack.prefab").prefab);
                    hunterModel_ = goProfileOptionPartsBack_.GetComponentInChildren<SimUIHunterModel>();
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
            // Each reference is nulled after destruction, so the second call (cmdRelease, then
            // OnDestroy) skips it.
            if (goProfileOptionParts_ != null)
            {
                UnityEngine.Object.Destroy(goProfileOptionParts_);
                goProfileOptionParts_ = null;
            }

            if (goProfileOptionPartsBack_ != null)
            {
                UnityEngine.Object.Destroy(goProfileOptionPartsBack_);
                goProfileOptionPartsBack_ = null;
            }
            if (goHunterModel_ != null)
            {
                UnityEngine.Object.Destroy(goHunterModel_);
                goHunterModel_ = null;
            }
            if (profileFront_ != null)
            {
                UnityEngine.Object.Destroy(profileFront_.gameObject);
                profileFront_ = null;
            }
            if (hunterModel_ != null)
            {
                UnityEngine.Object.Destroy(hunterModel_.gameObject);
                hunterModel_ = null;
            }
        }
    }
}
