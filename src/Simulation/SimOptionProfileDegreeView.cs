/*
 * Builds the degree list of a profile: a scroll view of two-cell bars, a category tab strip and a
 * sort button. cmdCreate takes the degrees from the SimJsonProfile in args[0] and loads four
 * prefabs. It instantiates all of them except the cell prefab. Sort must be called after that. It
 * stores the rule, attribute filter and tab, filters degreeData_ into sortDegreeList_ and orders
 * the list. SortUpdate then rebuilds the bars from it. release_ unloads the assets and destroys
 * the scroll view, tab and sort button, from cmdRelease or OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionProfileDegreeView : SimPanelView
	{
		//	Propery
		public List<SimOptionHunterDegreeBar> cellDegreeBars { get { return cellDegreeBars_; } }
		public List<SimJsonDegreeData> sortDegreeData { get { return sortDegreeList_; } }
		public SimJsonDegreeData[] degreeData{ get{ return degreeData_; } }
		public SimOptionDegreeTab5 tabDegree{ get{ return tabDegree_; } }
		public SimUISortButton buttonSort{ get{ return buttonSort_ ; } }

		
		enum ResourceType
		{
			ScrollView,
			Cell,
			Tab,
			Sort,
			
			Num,
		}

				
		/// <summary>
		/// Also pushes the rule to the sort button and the tab to tabDegree_. isActive is passed
		/// only to the tab setup.
		/// </summary>
		public void Sort( SimSortRule sortRule, SimSortAttribute sortAttributes, int selectedTab, bool isActive = false )
		{
			buttonSort.sortRule = sortRule;
		
			sortRule_ = sortRule;
			sortAttributes_ = sortAttributes;
			selectedTab_ = selectedTab;

			SortTypeSelect();

			if( tabDegree_ != null )
			{
				tabDegree_.Setup( selectedTab, isActive );
			}
		}
		
		private void SortTypeSelect()
		{
			sortDegreeList_.Clear();
			
			for( int i = 0; i < degreeData_.Length; i++ )
			{
				// Tab 0 keeps every category; any other tab keeps only the degrees whose category
				// equals it.
				if( selectedTab_ == 0 || selectedTab_ == degreeData_[i].category )
				{
					if( Refine( degreeData_[i] ) )
					{
						sortDegreeList_.Add(degreeData_[i]);
					}
				}
			}
			
			// レアリティが高い順 (カードIDが昇順のときのバグ対応のため)
			if( sortRule_ == SimSortRule.Rarity )
			{
				sortDegreeList_.Sort( 
				                     ( a, b ) =>
				     {
						// Sorts by descending rarity, with ties broken by ascending id. For
						// example, rarity 5 id 20 comes before rarity 5 id 30, and both come
						// before rarity 3.
						return a.rarity != b.rarity ? b.rarity.CompareTo( a.rarity ) : a.id.CompareTo( b.id );
				     }
				     );
			}
			
			// 取得順
			else if( sortRule_ == SimSortRule.GetOrder )
			{
				sortDegreeList_.Sort( 
					                ( a, b ) =>
					{
						// Sorts by ascending obtainTime, with ties broken by id. Any other rule
						// keeps the filtered array order.
						return a.obtainTime != b.obtainTime ? a.obtainTime.CompareTo( b.obtainTime ) : a.id.CompareTo( b.id );
					}
				);
			}
			
			SortUpdate();
		}
		
		private void SortUpdate()
		{
			cellDegreeBars_.Clear();
			
			scrollView_.ClearCells( true );
			// The row count is count / 2 + count % 2; for example, 5 degrees give 2 + 1 = 3 rows.
			// An empty list gives 0, and no bars are built.
			scrollView_.WrapCell( true, sortDegreeList_.Count / 2 + sortDegreeList_.Count % 2  );
			
			// At most 8 bars are instantiated, even when WrapCell is given more rows.
			cellNum = Math.Min( 8, sortDegreeList_.Count / 2 + sortDegreeList_.Count % 2 );
			
			for( int j = 0; j < cellNum; j++ )
			{
				// i starts at j, so j + i is 2j for the left cell; it is then set to j + 1, so j +
				// i is 2j + 1 for the right cell. With j = 2, that gives indices 4 and 5.
				int i = j;
				GameObject buffer = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab );
				SimOptionHunterDegreeBar cellDegreeBar = buffer.GetComponentInChildren<SimOptionHunterDegreeBar>();
				SimOptionHunterDegree[] degreeCells = cellDegreeBar.GetComponentsInChildren<SimOptionHunterDegree>();
				cellDegreeBar.degreeCellLeft = degreeCells[0];
				cellDegreeBar.degreeCellRight = degreeCells[1];
				// The button numbers equal the list indices shown in each cell.
				cellDegreeBar.degreeCellLeft.Button.buttonNo = 2 * j;
				cellDegreeBar.degreeCellRight.Button.buttonNo = 2 * j + 1;
				
				// セルが表示数を超えた
				if( sortDegreeList_.Count <= j + i )
				{
					cellDegreeBar.degreeCellLeft.gameObject.SetActive( false );
					cellDegreeBar.degreeCellRight.gameObject.SetActive( false );
					break;
				}
				cellDegreeBar.degreeCellLeft.Setup( sortDegreeList_.ToArray(), j + i, j + i );
				
				i = j + 1;
				
				// ３人目がいないときはスルー
				if( sortDegreeList_.Count <= j + i )
				{
					// With an odd count, the last bar has no right entry. For 5 degrees, row 2
					// would need index 5, so that cell is hidden.
					cellDegreeBar.degreeCellRight.gameObject.SetActive( false );
				}
				else
				{
					cellDegreeBar.degreeCellRight.Setup( sortDegreeList_.ToArray(), j + i, j + i );
				}
				
				scrollView_.AddCell( cellDegreeBar );
				cellDegreeBars_.Add( cellDegreeBar );
			}

			scrollView_.SetAnchor( SysUIPanelManager.GetPanel( panelId ).transform,
			                      SimUIScrollView.AnchorType.HunterDegree );
			scrollView_.ResetPosition();
		}
		
		private bool Refine( SimJsonDegreeData degreeData )
		{
			// Fire keeps degrees whose progress equals progressBase, and Water keeps those still
			// below it. With neither flag set, nothing passes and the list is empty.
			if( ( sortAttributes_ & SimSortAttribute.Fire ) != 0 && degreeData.progress == degreeData.progressBase )
				return true;
			if( ( sortAttributes_ & SimSortAttribute.Water ) != 0 && degreeData.progress < degreeData.progressBase )
				return true;
			return false;
		}
		
		private SysResourceRequest[] requests_ = null;
		/// <summary>
		/// The order must match ResourceType, because requests_ is indexed by its values.
		/// </summary>
		private string[] ResourceNames = new string[]
			{
				"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
				"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionHunterDegreeParentCell.prefab",
				"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionDegreeTab5_launch.prefab",
				"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab"
			};
		private readonly List<SimOptionHunterDegreeBar> cellDegreeBars_ = new List<SimOptionHunterDegreeBar>();
		private GameObject goScrollView_ = null;
		private GameObject goConfirmation_ = null;
		private Animation animConfirmation_ = null;
		private SimJsonDegreeData[] degreeData_ = null;
		private SimUIScrollView scrollView_ = null;
		private int cellNum;
		private readonly List<SimJsonDegreeData> sortDegreeList_ = new List<SimJsonDegreeData>();
		private SimSortRule sortRule_ = SimSortRule.Rarity;
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
		private SimOptionDegreeTab5 tabDegree_;
		private int selectedTab_;
		private SimUISortButton buttonSort_;
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				// args[0] must be a SimJsonProfile; only its degrees array is kept.
				var data = (SimJsonProfile)args[0];
				degreeData_ = data.degrees;
				
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				phase = 1;
				break;
			case 1:
				for( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					// Returns and retries on the next step until every asset has loaded.
					if( !requests_[i].isDone )
					{
						return;
					}
				}
				
				// スクロールビュー生成
				goScrollView_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[0].prefab );
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				
				// 派閥タブ生成
				tabDegree_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Top, requests_[2].prefab ).GetComponent<SimOptionDegreeTab5>();
				
				// sortボタン生成
				buttonSort_ = SysUIPanelManager.Instantiate2d( 
					panelId,
					SysUIAnchorType.TopRight,
					requests_[(int)ResourceType.Sort].prefab ).GetComponent<SimUISortButton>();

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
		
		protected void release_()
		{
			// Every request is unloaded once. requests_ is null when cmdCreate never started or
			// release already ran, so a second call skips this step.
			if( requests_ != null )
			{
				for( int i = 0; i < (int)ResourceType.Num; ++i )
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
			if( goScrollView_ != null )
			{
				GameObject.Destroy( goScrollView_ );
				goScrollView_ = null;
			}
			if( goConfirmation_ != null )
			{
				GameObject.Destroy( goConfirmation_ );
				goConfirmation_ = null;
			}
			animConfirmation_ = null;
			
			// インスタンス破棄
			degreeData_ = null;
			cellDegreeBars_.Clear();
			scrollView_ = null;
			
			if( tabDegree_ != null )
			{
				GameObject.Destroy( tabDegree_.gameObject );
				tabDegree_ = null;
			}
			sortDegreeList_.Clear();
			
			if( buttonSort_ != null )
			{
				GameObject.Destroy( buttonSort_.gameObject );
				buttonSort_ = null;
			}
		}
	}
}
