/*
 * Loads the support dialog prefab asynchronously, places it on this view's panel and fills in the
 * account id; releasing or destroying the view destroys the dialog.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionSupportView : SimPanelView
	{
		private enum ResourceType
		{
			Dialog = 0,
			Num,
		}
		/// <summary>
		/// Holds one path per ResourceType member before Num, indexed by the enum value.
		/// </summary>
		private string[] ResourceNames = new string[(int)ResourceType.Num]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionInquiry.prefab",
		};
		
		SysResourceRequest[] requests_;
		
		SimUIOptionSupport dialog_ = null;
		public SimUIOptionSupport dialog{ get{ return dialog_; } }
		
		public SimOptionSupportView(){}
		
		public override void cmdCreate ()
		{
			switch(phase){
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int) ResourceType.Num;i++){
					requests_[i] = SysResourceLoader.Load(ResourceNames[i],SysResourceLoadType.Async);
				}
				phase = phase + 1;
				break;
			case 1:
				for(int i = 0; i < (int)ResourceType.Num; i++){
					// If any request is still loading, the call returns, so phase 1 repeats until
					// all requests are done.
					if(!requests_[i].isDone){
						//待つ
						return;
					}
				}
				
				dialog_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Dialog].prefab).GetComponent<SimUIOptionSupport>();
				dialog_.Setup(SysAccount.accountId);
				
				Done();
				break;
			}
		}
		public override void cmdRelease ()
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
		/// The null check and reset mean a second call, such as from OnDestroy after cmdRelease,
		/// does nothing.
		/// </summary>
		protected void release_()
		{
			if( dialog_ != null ) { 
				
				GameObject.Destroy( dialog_.gameObject );
				dialog_ = null;
			}
		}		
	}
}
