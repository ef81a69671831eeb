/*
 * Holds one dimming overlay for the guild camp: loads its prefab asynchronously, places it
 * centered on this panel, and shows or hides it through the dark property.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimGuildCampDarkView : SimPanelView
	{
		private enum ResourceType
		{
			SimGuildMapDark,
			Num
		}

		private SysResourceRequest[] requests_;

		private GameObject goDark_;

		private bool dark_;
		
		private string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestMapDark.prefab",
		};

		/// <summary>
		/// The value is kept even while goDark_ does not exist yet and is applied when cmdCreate
		/// builds the overlay, so a value set early still takes effect.
		/// </summary>
		public bool dark
		{
			set
			{
				dark_ = value;
				if ( goDark_ != null )
				{
					goDark_.SetActive( dark_ );
				}
			}
			get { return dark_; }
		}
		
		public override void cmdCreate()
		{
			// リソースのロード/読み込み状態をチェック.
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				// -180 is the highest depth of the three guild camp views.
				SetDepth( -180 );
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( int i = 0;  i < (int)ResourceType.Num; ++i )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			// Waits until the single request is done before building; until then the method
			// returns without Done.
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
					goDark_ = SysUIPanelManager
						.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.SimGuildMapDark].prefab );
					
					goDark_.SetActive( dark );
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
			if( goDark_ != null )
			{
				GameObject.Destroy( goDark_ );
				goDark_ = null;
			}
		}
	}
}
