/*
 * Loads the soul delivery window prefab asynchronously and spawns it on the dialog panel through a
 * two-phase create command. It destroys the window again on release or when the component is
 * destroyed. Phase 0 starts one load per ResourceType entry. Phase 1 polls until every request is
 * done, instantiates the window centred and signals Done. The window component is exposed through
 * deliveryWindow so the owning dialog window can fill it.
 */
using UnityEngine;
namespace Simulation
{
	public class SimSoulDeliveryDialogView : SimPanelView
	{
		enum ResourceType
		{
			DeliveryWindow,
			
			Num
		}		

		/// <summary>
		/// Indexed by ResourceType, so its order and length must match the enum entries before Num.
		/// </summary>
		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Soul/SimSoulDeliveryWindow.prefab",		    
	    };
		
		DRAROTEC.SysResourceRequest[] requests_ = null;
		SimUISoulDeliveryWindow deliveryWindow_ = null;
		public SimUISoulDeliveryWindow deliveryWindow{get{return deliveryWindow_;}}
		
		// Create
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				{
					int num = (int)ResourceType.Num;
					requests_ = new DRAROTEC.SysResourceRequest[num];
					
					for(int i=0 ; i < (int)ResourceType.Num ; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
				}
				
				++phase;
				
				break;
				
			case 1:
				for(int i=0 ; i < (int)ResourceType.Num ; ++i)
				{
					if(requests_[i].isDone == false)
					{
						return;
					}
				}
				
				deliveryWindow_ = DRAROTEC.SysUIPanelManager.Instantiate2d(DRAROTEC.SysUIPanelId.Dialog, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.DeliveryWindow].prefab).GetComponent<SimUISoulDeliveryWindow>();
				
				Done();
				break;
			}
		}
		
		// Release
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
		
		/// <summary>
		/// Shared by cmdRelease and OnDestroy; the null check and reset turn a second call into a
		/// no-op.
		/// </summary>
		protected void release_()
		{
			if(deliveryWindow_ != null)
			{
				Destroy(deliveryWindow_.gameObject);
				deliveryWindow_ = null;
			}		
		}
		
	}
}
