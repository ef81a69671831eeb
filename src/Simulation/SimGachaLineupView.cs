/*
 * Builds a scrollable gacha lineup panel in steps: it loads three prefabs asynchronously, waits
 * until all of them finish, then fills a scroll view with one list cell per feature entry of the
 * gacha data, followed by a single probability cell. Each feature cell's list component is stored
 * in lineups in the same order as gachaData_.feature, so index i in one matches index i in the
 * other. release_ destroys the scroll view and unloads the loaded assets, and it runs from both
 * cmdRelease and OnDestroy.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimGachaLineupView : SimPanelView
	{
		enum ResourceType
		{
			ScrollView,
			GachaSoubiList_new,
			GachaSoubiListProbability,
			Num,
		}
			
		/// <summary>
		/// Indexed by ResourceType, so the order and count of these paths must match the enum
		/// entries before Num.
		/// </summary>
		string[] ResourceNames = 
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaSoubiList_new.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaSoubiListProbability.prefab",
		};
		
		DRAROTEC.SysResourceRequest[] requests_;
		UnityEngine.GameObject goScrollView_;
		
		System.Collections.Generic.List<SimUIGachaSoubiList> lineups_ = new System.Collections.Generic.List<SimUIGachaSoubiList>();
		public System.Collections.Generic.List<SimUIGachaSoubiList> lineups { get { return lineups_; } }

		SimJsonGachaData gachaData_;
		
		SimUIScrollView scrollView_;
		
		public SimGachaLineupView(SimJsonGachaData gachaData)
			: base()
		{
			gachaData_ = gachaData;
		}
		
		public override void cmdCreate()
		{
			switch(phase) {
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				++phase;
				break;

			// This step returns early without advancing phase until every request reports done, so
			// the check repeats on later calls.
			case 1:
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					if(requests_[i].isDone == false) {
						return;
					}
				}
				
				goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
				scrollView_.cellPadding = 10;
				scrollView_.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
				
				SimUICell cell;
				// Passed to SetupGachaFeature as the cell's position, so three features give cells
				// 0, 1 and 2.
				var index = 0;
				foreach(var feature in gachaData_.feature) {
					cell = requests_[(int)ResourceType.GachaSoubiList_new].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
					scrollView_.AddCell(cell);
					var lineup = cell.GetComponent<SimUIGachaSoubiList>();
					lineup.SetupGachaFeature(feature, index);
					lineups_.Add(lineup);
					++index;
				}
				// The probability cell is added after the loop, so it always sits below all
				// feature cells.
				cell = requests_[(int)ResourceType.GachaSoubiListProbability].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUICell>();
				scrollView_.AddCell(cell);
				var gacha = cell.GetComponent<SimUIGachaLineupProbability>();
				gacha.Setup(gachaData_);
				
				++phase;
				break;

			case 2:
				// Runs one step after the cells were added, so the position is reset with the full
				// content in place.
				scrollView_.ResetPosition();
				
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
		
		protected void release_()
		{
			if(goScrollView_ != null) {
				UnityEngine.Object.Destroy(goScrollView_);
				goScrollView_ = null;
			}
			// Each field is nulled after cleanup, so a second call, such as OnDestroy after
			// cmdRelease, skips the parts already released.
			if(requests_ != null) {
				for(var i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
