/*
 * A panel view that loads the ranking and KOs button prefabs asynchronously and polls until both
 * are done. It then instantiates the ranking UI, filled from the competition event info, and a
 * button anchored to the top right. The window reaches both through compeRanking and buttonKOs to
 * attach its callbacks. cmdRelease and OnDestroy share release_, which destroys the two
 * instantiated objects.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/**
	 * @brief	競争クエスト結果ビュー.
	 */
	public class SimCompeRankingView : SimPanelView
	{
		/// <summary>
		/// Order must match ResourceNames; Num sizes and bounds requests_.
		/// </summary>
		private	enum ResourceType
		{
			Ranking,
			Button,

			Num,
		};

		private	SysResourceRequest[]	requests_		= null;			///< リソースリクエスト.

		private	SimUISortButton			buttonSort_		= null;			///< ソートボタン.

		// 報酬リスト.
		private	SimUICompeRanking			compeRanking_	= null;

		private SimUIButton					buttonKOs_		= null;

		private	string [] ResourceNames =																///< リソースパス群.
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/SimCompeRanking.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/SimUIKOsButton.prefab",
		};

		public SimUICompeRanking compeRanking
		{
			get { return compeRanking_; }
		}
		
		public SimUIButton buttonKOs
		{
			get { return buttonKOs_; }
		}
		
		/**
		 *  @brief	UIを作る.
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case	0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( var i = 0; i < (int)ResourceType.Num; ++i )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			case	1:
				for( var i = 0; i < (int)ResourceType.Num; ++i )
				{
					// Waits here over repeated calls until every request is done.
					if( requests_[i].isDone == false ){ return; }
				}

				compeRanking_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Ranking].prefab ).GetComponent<SimUICompeRanking>();
				// Reads eventInfo from SimParamManager.jsonCompeTop at creation time only.
				compeRanking_.Setup( SimParamManager.jsonCompeTop.eventInfo );

				buttonKOs_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Button].prefab ).GetComponent<SimUIButton>();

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
			// Each field is nulled after its object is destroyed, so OnDestroy after cmdRelease
			// does not destroy anything twice.
			if( compeRanking_ != null )
			{
				GameObject.Destroy( compeRanking_.gameObject );
				compeRanking_ = null;
			}
            if (buttonKOs_ != null)
			{
				GameObject.Destroy( buttonKOs_.gameObject );
                buttonKOs_ = null;
			}
		}
	}
}
