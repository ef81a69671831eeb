/*
 * Instantiates the sound option prefab during cmdCreate and exposes its SimOptionSound component;
 * release_ destroys it from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation {
        
    public class SimOptionSoundView : SimPanelView {

        DRAROTEC.SysResourceRequest[] requests_;
        GameObject SoundOptionParts;

        public SimOptionSound SoundOption
        {
            // Looks the component up on every access; valid only between cmdCreate and release,
            // while SoundOptionParts is non-null.
            get { return SoundOptionParts.GetComponent<SimOptionSound>(); }
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // Only phase 0 instantiates here, and phase 1 finishes.
                    SoundOptionParts = SysUIPanelManager.Instantiate2d(
                        panelId,
                        SysUIAnchorType.CenterScale,
                        SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/sim_option_sound.prefab").prefab);

                    phase++;
                    break;

                case 1:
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
            if (SoundOptionParts != null)
            {
                UnityEngine.Object.Destroy(SoundOptionParts);
                SoundOptionParts = null;
            }
        }
    }
}
