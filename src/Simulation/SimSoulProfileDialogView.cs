/*
 * Loads the soul detail prefab asynchronously and, over two create phases, instantiates it centred
 * on this view's panel as profileWindow. cmdRelease and OnDestroy both destroy it through
 * release_.
 */
using UnityEngine;
namespace Simulation
{
	public class SimSoulProfileDialogView : SimPanelView
	{
		enum ResourceType
		{
			Profile,

			Num
		}		
		
		/// <summary>
		/// Entries line up with ResourceType by index.
		/// </summary>
		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Soul/SimEquipSoulDetail.prefab",
		};
		
		DRAROTEC.SysResourceRequest[] requests_ = null;
		SimUISoulProfile profileWindow_ = null;
		public SimUISoulProfile profileWindow{get{return profileWindow_;}}
		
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
				// The create command stays in phase 1, returning on each tick, until every load
				// request reports done.
				for(int i=0 ; i < (int)ResourceType.Num ; ++i)
				{
					if(requests_[i].isDone == false)
					{
						return;
					}
				}
				
				profileWindow_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.Profile].prefab).GetComponent<SimUISoulProfile>();
				
				Done();
				break;
			}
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
		
		/// <summary>
		/// Nulling the field after Destroy means cmdRelease followed by OnDestroy does not destroy
		/// the window twice.
		/// </summary>
		protected void release_()
		{
			if(profileWindow_ != null)
			{
				Destroy(profileWindow_.gameObject);
				profileWindow_ = null;
			}		
		}
		
	}
}
