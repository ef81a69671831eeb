/*
 * Builds and removes the model-change option panel. cmdCreate instantiates one prefab into this
 * view's panel and keeps the SimOptionKisyuhenFront found under it. The window reads that
 * component through the property. cmdRelease and OnDestroy both call release_, so the instance is
 * destroyed by whichever of them runs first.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionKisyuhenView : SimPanelView
	{
		//	Property
		public SimOptionKisyuhenFront simOptionKisyuhenFront { get { return simOptionKisyuhenFront_; } }


		//	Function
		public void Setup() 
		{

		}


		private GameObject goKishuhenOptionParts_;
		private SimOptionKisyuhenFront simOptionKisyuhenFront_;
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			// Phase 0 falls through into phase 1, so the prefab is instantiated on the first call.
			// Phase 2 then ends the command on the next step.
			case 0: goto case 1;
			case 1:
				phase = 1;

				goKishuhenOptionParts_ = SysUIPanelManager.Instantiate2d( 
					panelId, 
					SysUIAnchorType.CenterScale, 
					SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionKisyuhenID.prefab", SysResourceLoadType.Async ).prefab );

				simOptionKisyuhenFront_ = goKishuhenOptionParts_.GetComponentInChildren<SimOptionKisyuhenFront>();
				
				phase++;
				break;
			case 2:
				Done( null );
				break;
			}
		}
		
		public override void cmdShow()
		{
			SelfCommand( base.cmdShow, args );
			
			Done( null );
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
		
		/// <summary>
		/// Each field is set to null after it is destroyed, so a call from OnDestroy after
		/// cmdRelease finds nothing left to destroy.
		/// </summary>
		protected void release_()
		{
			if( goKishuhenOptionParts_ != null )
			{
				GameObject.Destroy( goKishuhenOptionParts_ );
				goKishuhenOptionParts_ = null;
			}

			if( simOptionKisyuhenFront_ != null ) 
			{
				GameObject.Destroy( simOptionKisyuhenFront_.gameObject );
				simOptionKisyuhenFront_ = null;
			}
		}
	}
}
