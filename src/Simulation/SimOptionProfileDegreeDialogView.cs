/*
 * Loads the degree-change confirmation prefab and instantiates it centered in the Dialog panel.
 * Its SimOptionDegreeCaution is exposed as changeDialog for the window. Phase 0 of cmdCreate
 * requests each path in ResourceNames, and phase 1 waits until all of them are done. release_
 * destroys the dialog from either cmdRelease or OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionProfileDegreeDialogView : SimPanelView
	{
		enum ResourceType
		{
			Confirmation,
			
			Num,
		}

		public SimOptionDegreeCaution changeDialog{ get { return changeDialog_; } }
		private SysResourceRequest[] requests_;
		private string[] ResourceNames = new string[]
			{
				"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionDegreeConfirmation.prefab",
			};
		private SimOptionDegreeCaution changeDialog_;
			
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				// ResourceType.Num sizes the array, so ResourceNames needs one path for each enum
				// entry before Num.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				
				for( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				
				phase++;
				break;
			
			case 1:
				for( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					if( !requests_[i].isDone )
					{
						return;
					}
				}
				
				changeDialog_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.Center, requests_[(int)ResourceType.Confirmation].prefab ).GetComponent<SimOptionDegreeCaution>();
				
				Done( null );
				break;
			}
		}

		public override void cmdRelease()
		{
			release_();
		
			Done( null );
		}
		
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		
		protected void release_()
		{
			if( changeDialog_ != null )
			{
				GameObject.Destroy( changeDialog_.gameObject );
				changeDialog_ = null;
			}
		}
	}
}
