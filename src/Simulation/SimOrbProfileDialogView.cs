/*
 * Loads the orb detail prefab asynchronously and instantiates it at the panel centre as the
 * profile window. cmdCreate starts the load in phase 0 and polls it in phase 1. The instance is
 * not filled in here: SimOrbProfileDialogWindow calls Setup on it after creation. release_
 * destroys it on release or destruction.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOrbProfileDialogView : SimPanelView {
		
		enum ResourceType
		{
			Profile = 0,
			
			Num,
		};
		
		private string[] ResourceNames = new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimEquipOrbDetail.prefab",
		};
		
		/// <summary>
		/// Indexed by ResourceType, with one entry for each path in ResourceNames.
		/// </summary>
		private SysResourceRequest[]	requests_	= null;
		
		private SimUIOrbProfile				profileWindow_		= null;
		
		
		public SimOrbProfileDialogView()
		{
		}
		
		
		public SimUIOrbProfile profileWindow
		{
			get{ 
				return profileWindow_;
			}
		}
		
		
		#region implemented abstract members of SimViewBase
		
		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_ [i] = SysResourceLoader.Load (ResourceNames [i], SysResourceLoadType.Async);
				}
				++phase;
				break;
				
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_ [i].isDone)
						return;
				}
				// This is created without data. The owning window's cmdCreate calls Setup once
				// WaitCommand on this method has finished.
				profileWindow_ = SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Center,
				                                                    requests_ [(int)ResourceType.Profile].prefab).GetComponent<SimUIOrbProfile> ();


				Done ();
				break;
			}
		}
		
		public override void cmdRelease ()
		{
			release_ ();
			Done ();
		}
		
		#endregion
		
		#region MonoBehaviour functions
		
		/// <summary>
		/// This function is called when the MonoBehaviour will be destroyed.
		/// </summary>
		override protected void OnDestroy ()
		{
			release_ ();
			
			base.OnDestroy ();
		}
		
		#endregion
		
		
		protected void release_ ()
		{
			// The null check and reset make repeated calls from cmdRelease and OnDestroy harmless.
			if (profileWindow_ != null) {
				GameObject.Destroy (profileWindow_.gameObject);
				profileWindow_ = null;
			}
		}
	}
}
