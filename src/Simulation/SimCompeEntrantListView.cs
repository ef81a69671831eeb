/*
 * Builds the competition entrant list panel across repeated cmdCreate calls. It starts async loads
 * of four prefabs and waits until every request reports done. It then instantiates the hunter
 * list, a wrapping scroll view holding up to five entrant cells, and a background whose texture
 * path comes from the battle parameters. Later calls anchor the scroll view to the panel and reset
 * its position before Done. cmdRelease and OnDestroy share release_, which nulls each field after
 * handling it, so running it twice does no double work.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimCompeEntrantListView : SimPanelView
	{
		/// <summary>
		/// Values index both ResourceNames and requests_, so their order must match the paths; Num
		/// is the count used to size and loop over the requests.
		/// </summary>
		private	enum ResourceType
		{
			HunterCellList,
			ScrollView,
			Cell,
			Bg,

			Num,
		};

		private	SysResourceRequest[]	requests_	= null;
		private SimUICompeHunterList	hunterList_	= null;
		private	GameObject				goScrollView_ = null;
		private	SimUIScrollView			scrollView_ = null;
		private GameObject				goBg_ = null;
		private SimUITextureLoader		texLoader_ = null;

		/* GET/SET ----------------------------------------------------------- */
		private	string [] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Entrant/SimCompeHunterCellList.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Entrant/SimEntrantCellCompe.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Result/SimBgResult.prefab",
		};

		/// <summary>
		/// Holds only the cells actually built, at most NUM_CELLS; the scroll view is sized for
		/// every entrant through WrapCell.
		/// </summary>
		private System.Collections.Generic.List<SimUICellEntrant> cells_ = new System.Collections.Generic.List<SimUICellEntrant>();

		private int NUM_CELLS = 5;

		// UIリスト.
		public System.Collections.Generic.List<SimUICellEntrant> cells
		{
			get { return cells_; }
		}

		public	SimUICompeHunterList hunterList { get { return hunterList_; } }

		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( var i = 0; i < (int)ResourceType.Num; ++i )
				{
					// Request i loads ResourceNames[i], so requests_[(int)ResourceType.X] later
					// returns the prefab for that path.
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			case 1:
				for( var i = 0; i < (int)ResourceType.Num; ++i )
				{
					// Returns and is called again on the same phase until all four loads are done.
					if( requests_[i].isDone == false ){ return; }
				}

				hunterList_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HunterCellList].prefab ).GetComponent<SimUICompeHunterList>();

				goScrollView_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ScrollView].prefab );
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				// Wrapping is sized to the full entrant count while only count cells are built
				// below; WrapSetup on each cell lets it be rebound to another entrant.
				scrollView_.WrapCell( true, SimParamManager.jsonCompeEntryPlayerData.Length );

				// Example: 12 entrants give count 5; 3 entrants give count 3, so no cell is built
				// without data.
				int count = System.Math.Min( NUM_CELLS, SimParamManager.jsonCompeEntryPlayerData.Length );
				for( var i = 0; i < count; ++i )
				{
					var newCell = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Cell].prefab ).GetComponent<SimUICellEntrant>();
					scrollView_.AddCell( newCell );
					cells_.Add( newCell );
					// Cell number and list index both start at i; passing the whole array lets the
					// cell keep it for later WrapSetup calls.
					cells_[i].Setup( SimParamManager.jsonCompeEntryPlayerData, i, i );
				}

				goBg_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Bg].prefab );
				texLoader_ = goBg_.GetComponent<SimUITextureLoader>();
				// bgTexture fills the {0} slot, so a value X gives
				// Assets/DLC/2DTextures/BackGroundsResult/X.psd.
				texLoader_.filename = string.Format( "Assets/DLC/2DTextures/BackGroundsResult/{0}.psd" , SimParamManager.battleParameter.battleData.bgTexture );
				++phase;
				break;
			case 2:
				// Runs on the call after the cells were instantiated, and ResetPosition runs on
				// the call after that.
				scrollView_.SetAnchor( SysUIPanelManager.GetPanel( panelId ).transform, SimUIScrollView.AnchorType.CompePlayer );
				++phase;
				break;
			case 3:
				scrollView_.ResetPosition();

				Done();
				break;
			}
		}

		// リソース解放.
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
			// Only drops the references; the cell objects are not destroyed here.
			cells_.Clear();

			if( goScrollView_ != null )
			{
				GameObject.Destroy( goScrollView_ );
				goScrollView_ = null;
				scrollView_   = null;
			}

			// release_ may run before cmdCreate; requests_ is then null and the unload loop is
			// skipped.
			if( requests_ != null)
			{
				for( var i = 0; i < (int)ResourceType.Num; ++i )
				{
					requests_[i].UnloadAsset();
				}
				requests_ =  null;
			}

			if( hunterList_ != null )
			{
				Destroy( hunterList_ );
				hunterList_ = null;
			}

			if( goBg_ != null )
			{
				Destroy( goBg_ );
				goBg_ = null;
			}
		}
	}
}
