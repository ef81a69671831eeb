/*
 * Builds the guild camp background: loads the camp prefab and six facility icon prefabs
 * asynchronously, puts the camp on this panel and places each icon under its matching root object
 * on the camp. The icon properties stay null until cmdCreate has finished; the owning window then
 * hooks its click handlers to them. release_ destroys only the camp object and clears the field,
 * so a later call does nothing, which lets both cmdRelease and OnDestroy call it.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimGuildCampBGView : SimPanelView
	{
		/// <summary>
		/// Every value except Num indexes both requests_ and ResourceNames, so the two must keep
		/// the same order; Num is the entry count, seven here.
		/// </summary>
		private enum ResourceType
		{
			SimGuildCamp,
			SimLodgeIcon,
			SimEventIcon,
			SimHallIcon,
			SimOfficeIcon,			
			SimQuestIcon,
			SimShopIcon,						
			Num
		}

		private SysResourceRequest[] requests_;

		private SimUIGuildCamp mGuildCamp;
		private SimUIButton mLodgeIcon;
		private SimUIButton mEventIcon;
		private SimUIButton mHallIcon;
		private SimUIButton mOfficeIcon;
		private SimUIButton mQuestIcon;
		private SimUIButton mShopIcon;
		
		private string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildCamp.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildLodgeIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildEventIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildHallIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildOfficeIcon.prefab",			
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildQuestIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/SimGuildShopIcon.prefab",						
		};

		public SimUIButton lodgeIcon { get { return mLodgeIcon; } }
		public SimUIButton eventIcon { get { return mEventIcon; } }
		public SimUIButton hallIcon { get { return mHallIcon; } }
		public SimUIButton officeIcon { get { return mOfficeIcon; } }
		public SimUIButton questIcon { get { return mQuestIcon; } }
		public SimUIButton shopIcon { get { return mShopIcon; } }
		
		public override void cmdCreate()
		{
			// リソースのロード/読み込み状態をチェック.
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				// -200 is the lowest of the three guild camp views' depths; the main view uses
				// -190 and the dark overlay -180.
				SetDepth( -200 );
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( int i = 0;  i < (int)ResourceType.Num; ++i )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			// Returns without calling Done until every request reports isDone, so this step runs
			// again on later calls and builds nothing until all seven prefabs have loaded.
			case 1:
				for( int i = 0; i < (int)ResourceType.Num; ++i )
				{
					if( requests_[i].isDone == false )
					{
						return;
					}
				}
				{
					// background
					mGuildCamp = SysUIPanelManager
						.Instantiate2d( panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.SimGuildCamp].prefab )
						.GetComponent<SimUIGuildCamp>();
					mGuildCamp.transform.SetLocalPositionZ( 500.0f );
					
					// Each icon is created as a child of its named root on the camp, so where it
					// sits comes from that root's place in the camp prefab.
					mLodgeIcon = requests_[(int)ResourceType.SimLodgeIcon].prefab
						.InstantiateAsChild( mGuildCamp.lodgeRoot.transform )
						.GetComponent<SimUIButton>();
					mEventIcon = requests_[(int)ResourceType.SimEventIcon].prefab
						.InstantiateAsChild( mGuildCamp.eventRoot.transform )
						.GetComponent<SimUIButton>();
					mHallIcon = requests_[(int)ResourceType.SimHallIcon].prefab
						.InstantiateAsChild( mGuildCamp.hallRoot.transform )
						.GetComponent<SimUIButton>();
					mOfficeIcon = requests_[(int)ResourceType.SimOfficeIcon].prefab
						.InstantiateAsChild( mGuildCamp.officeRoot.transform )
						.GetComponent<SimUIButton>();
					mQuestIcon = requests_[(int)ResourceType.SimQuestIcon].prefab
						.InstantiateAsChild( mGuildCamp.questRoot.transform )
						.GetComponent<SimUIButton>();
					mShopIcon = requests_[(int)ResourceType.SimShopIcon].prefab
						.InstantiateAsChild( mGuildCamp.shopRoot.transform )
						.GetComponent<SimUIButton>();
				}
				Done();
				break;
			}
		}
		

		public override void cmdShow()
		{
			SelfCommand( base.cmdShow, args );
			Done();
		}
		
		public override void cmdRelease()
		{
			// release_ runs first, so the release_ inside OnDestroy finds mGuildCamp already null
			// and only base.OnDestroy still has an effect.
			release_();
			OnDestroy();
			Done();
		}
		
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		
		protected void release_()
		{
			if( mGuildCamp != null )
			{
				GameObject.Destroy( mGuildCamp.gameObject );
				mGuildCamp = null;
			}
		}
	}
}
