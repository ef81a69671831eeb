/*
 * Shows the gear or orb change window as a panel, built over several calls to cmdCreate. The first
 * call starts async loads of both window prefabs. Later calls return early until every load is
 * done. The prefab that matches the window type is then instantiated and filled with the two gear
 * entries passed to the constructor. The instantiated window is destroyed by release_, which both
 * cmdRelease and OnDestroy call.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
    public class SimEquipGearChangeView : SimPanelView
    {
        /// <summary>
        /// Each member's position must match its path in ResourceNames, and Num is the count used
        /// to size and loop over the requests.
        /// </summary>
        private enum ResourceType
        {
            EquipGearChange,
            EquipOrbChange,
            Num					
        };

        /// <summary>
        /// Indexed by ResourceType, so a new prefab needs an entry here and an enum member placed
        /// at the same position.
        /// </summary>
        private string[]		ResourceNames = new string[]{
                                                            "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipGearChangeWindow.prefab" ,
		                                                    "Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimEquipOrbChangeWindow.prefab" ,
                                                };
        /// <summary>
        /// One async load per ResourceType, created in phase 0 and polled in phase 1.
        /// </summary>
        private SysResourceRequest[]		requests_;
        /// <summary>
        /// Stays null until phase 1 finishes, and is set back to null by release_.
        /// </summary>
        private SimUIEquipGearChangeWindow	gearEquipChange_;
        private SimJsonGearData				leftGearData_;
        private SimJsonGearData				rightGearData_;
        /// <summary>
        /// Picks both the prefab and the setup call. Gear uses Setup and every other value uses
        /// SetupOrb.
        /// </summary>
        private EquipChangeWindowType		windowType_;

        // Constructor
        public SimEquipGearChangeView(SimJsonGearData leftGear, SimJsonGearData rightGear , EquipChangeWindowType windowType = EquipChangeWindowType.Gear)
        {
            leftGearData_					= leftGear;
            rightGearData_					= rightGear;
            windowType_						= windowType;
        }
        //========================================================================
        // member
        //========================================================================
        public SimJsonGearData leftGearData {
            get {
                return leftGearData_;
            }
        }
        public SimJsonGearData rightGearData {
            get {
                return rightGearData_;
            }
        }
        public SimUIEquipGearChangeWindow gearEquipChange {
            get {
                return gearEquipChange_;
            }
        }
        //-------------------------------------------
        // コマンド
        //-------------------------------------------
        public override void cmdCreate()
        {
            // Each phase runs on a separate call. Done is only reached once the window exists.
            switch( phase ) {
                case 0:
                {
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for(int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // Both prefabs are requested whatever windowType_ is, so phase 1 waits for
                        // both.
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }
                    phase ++;
                    break;
                }
                case 1:
                {
                    for(int cnt=0; cnt<(int)ResourceType.Num; cnt++){
                        // Returning without Done or a phase change leaves the command in phase 1,
                        // so it is polled again on the next call.
                        if( requests_[cnt].isDone == false )	return;
                    }
                    if (windowType_ == EquipChangeWindowType.Gear) {
                        // The loaded prefab is placed under this view's panelId and anchored to
                        // the center with scaling.
                        gearEquipChange_						= (SysUIPanelManager.Instantiate2d ( panelId , SysUIAnchorType.CenterScale , requests_[(int)ResourceType.EquipGearChange].prefab  ).GetComponent<SimUIEquipGearChangeWindow>() );
                        gearEquipChange_.Setup (leftGearData_, rightGearData_);
                    } else {
                        // The orb prefab is also read through a SimUIEquipGearChangeWindow
                        // component but is filled through SetupOrb.
                        gearEquipChange_						= (SysUIPanelManager.Instantiate2d ( panelId , SysUIAnchorType.CenterScale , requests_[(int)ResourceType.EquipOrbChange].prefab  ).GetComponent<SimUIEquipGearChangeWindow>() );
                        gearEquipChange_.SetupOrb (leftGearData_, rightGearData_);
                    }

                    Done();
                    break;
                }
            }
        }
        //-------------------------------------------
        // コマンド
        //-------------------------------------------
        public override void cmdRelease()
        {
            release_();
            Done();
        }
        //-------------------------------------------
        //! releaseメソッド
        //-------------------------------------------
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }
        //-------------------------------------------
        //! releaseメソッド:本体
        //-------------------------------------------
        protected void release_()
        {
            // The null check and the reset let release_ run from both cmdRelease and OnDestroy
            // without destroying the window twice.
            if (gearEquipChange_ != null) 
            {
                GameObject.Destroy ( gearEquipChange_.gameObject  );
                gearEquipChange_ = null;
            }		
        }
        private void setupTabs_()
        {
        }
    }
}
