/*
 * Loads one prefab per ResourceType entry before Num, building each path from the enum name, and
 * places the image once every load is done. An isCreated_ guard makes a repeated cmdCreate finish
 * at once. release_ destroys the image, unloads the requests and clears the guard, so a later
 * cmdCreate loads again.
 */
using System;
using UnityEngine;
using DRAROTEC;


namespace Simulation
{
	public class SimContestView : SimPanelView
	{
		private enum ResourceType
		{
			DummyContestImage,
			
			Num
		};
		
		private SysResourceRequest[] requests_ = null;
		private GameObject goImage_ = null;

		private bool isCreated_ = false;


		public override void  cmdCreate ()
		{
			switch( phase )
			{
			case 0:
				if( isCreated_ == true )
				{
					Done();
					return;
				}
				isCreated_ = true;
				
				requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
				// Adding an entry before Num adds it to both loading and unloading without other
				// changes.
				for( int index = 0; index < (int)ResourceType.Num; ++index )
				{
					requests_[ index ] = SysResourceLoader.Load( "Assets/Test Assets/Interfaces/Prefabs/" + ((ResourceType)index).ToString() + ".prefab", SysResourceLoadType.Async );
				}
				
				phase++;
				break;
			case 1:
				for( int index = 0; index < (int)ResourceType.Num; ++index )
				{
					// Returns without Done, so this phase runs again next frame until every
					// request reports done.
					if( requests_[ index ].isDone != true )
					{
						return;
					}
				}
				
				goImage_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[ (int)ResourceType.DummyContestImage ].prefab );
				
				Done();
				break;
			}
		}

		public override void cmdRelease ()
		{
			release_();
			
			Done();
		}

		protected override void OnDestroy ()
		{
			release_();
			
			base.OnDestroy();
		}
		
		/// <summary>
		/// Called from both cmdRelease and OnDestroy; nulling the fields makes the second call skip
		/// the destroy and unload.
		/// </summary>
		protected void release_()
		{
			if( goImage_ != null )
			{
				UnityEngine.Object.Destroy( goImage_ );
				goImage_ = null;
			}
			
			if( requests_ != null )
			{
				for( int index = 0; index < (int)ResourceType.Num; ++index )
				{
					requests_[ index ].UnloadAsset();
				}
				requests_ = null;
			}
			
			isCreated_ = false;
		}
	
	}
}
