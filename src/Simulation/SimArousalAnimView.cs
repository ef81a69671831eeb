/*
 * Loads seven UI prefabs asynchronously and turns them into 2D panels that make up the
 * awakening-enhancement animation for one gear. Creation runs as a two-phase command. The first
 * call starts every load. Later calls return early until all requests are done, and the final one
 * instantiates, configures and shows or hides each panel. Setup must run after creation finishes,
 * because it reads the base composition panel to place the gear's model in the matching slot. The
 * accessors hand the panels to the window that plays the sequence, and release_ destroys them on
 * release or on destroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 覚醒強化View
	/// </summary>
	public class SimArousalAnimView : SimPanelView
	{
		/// <summary>
		/// The accessors return null until cmdCreate has finished its Load phase and instantiated
		/// the panels.
		/// </summary>
		public SimUIArousalAfterAbility arousalAbility {
			get { return arousalAbility_; }
		}
		
		public SimUIArousalAdd compositionAdd {
			get { return compositionAdd_; }
		}

		public SimUICompositionBase compositionBase {
			get { return compositionBase_; }
		}
		
		public SimUICompositionSuccess compositionArousal {
			get { return compositionArousal_; }
		}

		public GameObject compositionBg {
			get { return compositionBg_; }
		}

		public SimUIButton skipButton {
			get { return skipButton_; }
		}
 
		/// <summary>
		/// The gear data stored here is read later by cmdCreate to set up the ability and add
		/// panels and to choose which arousal animation to instantiate.
		/// </summary>
		public SimArousalAnimView( SimJsonGearData gearData )
		{
			originGearData_ = gearData;
		}

		/// <summary>
		/// Weapons always go to the Weapon slot. Other gear goes to the slot that GetGearKind
		/// selects, and any kind other than the three constants leaves every model untouched. This
		/// reads compositionBase_, so it needs cmdCreate to have completed.
		/// </summary>
		public void Setup( SimJsonGearData gearData, int weaponId, int gender )
		{
			if( SimHunterUtil.IsWeapon( gearData.id ) ) {
				var model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Weapon );
				// Each branch sets the model's layer before SetupGearDetail and uses the same
				// layer index in all four branches.
				model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
				model.SetupGearDetail( gearData.id, weaponId, gender );
			}
			else {
				var kind = SimHunterUtil.GetGearKind( gearData.id );

				switch( kind ) {
				case GEAR_KIND_HELMET: {
					var model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Helmet );
					model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
					model.SetupGearDetail( gearData.id, weaponId, gender );
					break;
				}
				case GEAR_KIND_ARMOR: {
					var model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Armor );
					model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
					model.SetupGearDetail( gearData.id, weaponId, gender );
					break;
				}
				case GEAR_KIND_GAUNTLET: {
					var model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Gauntlet );
					model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
					model.SetupGearDetail( gearData.id, weaponId, gender );
					break;
				}
				default: {
					break;
				}
				}
			}
		}

		#region SysView method

		public override void cmdCreate()
		{
			// The caller invokes this repeatedly. phase advances only here, and Done marks
			// completion.
			switch( phase ) {
			case (int)CmdCreatePhase.Prepare: {
				// Slot i holds the request for ResourceNames[i], so ResourceType and ResourceNames
				// must stay in the same order.
				requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
				for( int i = 0; i < (int)ResourceType.Num; i++ ) {
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				++phase;
				break;
			}
			case (int)CmdCreatePhase.Load: {
				for( int i = 0; i < (int)ResourceType.Num; i++ ) {
					// Returning without advancing means the next call polls again, so nothing is
					// instantiated until all seven requests are done.
					if( !requests_[i].isDone ) { return; }
				}
				arousalAbility_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ArousalAbility].prefab ).GetComponent<SimUIArousalAfterAbility>();
				arousalAbility_.Setup( originGearData_ );
				// The ability panel stays hidden until the window reaches the end of the sequence.
				arousalAbility_.gameObject.SetActive( false );

				compositionAdd_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.AddAnim].prefab ).GetComponent<SimUIArousalAdd>();
				// Setup runs once for each position index from 0 to 5 (CompositionPositionNum is
				// 6), and every call gets the same gear data.
				for( int i = 0; i < CompositionPositionNum; i++ ) {
					compositionAdd_.Setup( i, originGearData_ );
				}				
				compositionAdd_.gameObject.SetActive( false );

				compositionBase_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.BaseAnim].prefab ).GetComponent<SimUICompositionBase>();
				// The base panel is left active so that Setup can place the model and the window
				// can play its animation.
				compositionBase_.gameObject.SetActive( true );
				
				// Both arousal prefabs are loaded, but only one is instantiated. If awake has an
				// entry at awakeCount flagged isUltra, UltraAnim is used. Example: awake.Length 3
				// with awakeCount 2 checks awake[2], while awakeCount 3 fails the length test and
				// keeps ArousalAnim.
				var arousalIndex = (int)ResourceType.ArousalAnim;
				if( SimBaseDataUtil.GetBaseData( originGearData_ ).awake.Length > originGearData_.awakeCount ) {
					if( SimBaseDataUtil.GetBaseData( originGearData_ ).awake[originGearData_.awakeCount].isUltra ) {
						arousalIndex = (int)ResourceType.UltraAnim;
					}
				}
				compositionArousal_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[arousalIndex].prefab ).GetComponent<SimUICompositionSuccess>();
				// The success animation is stopped so that it plays only when the window starts
				// it.
				compositionArousal_.successAnimation.Stop();

				compositionBg_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.BG].prefab );
				// The skip button is anchored top right, while every other panel is centered.
				skipButton_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.SkipButton].prefab ).GetComponent<SimUIButton>();

				Done();
				break;
			}
			}
		}

		/// <summary>
		/// Release finishes within a single call.
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		/// <summary>
		/// release_ also runs here, so the panels are destroyed even if cmdRelease was never
		/// issued.
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		#endregion
	
		#region implementation

		/// <summary>
		/// These values are compared against the result of SimHunterUtil.GetGearKind in Setup.
		/// </summary>
		const int GEAR_KIND_HELMET = 101;
		const int GEAR_KIND_ARMOR = 102;
		const int GEAR_KIND_GAUNTLET = 103;
		const int CompositionPositionNum = 6;

		private enum CmdCreatePhase
		{
			Prepare,
			Load,
		}

		private enum ResourceType
		{
			ArousalAbility,
			AddAnim,
			BaseAnim,
			ArousalAnim,
			UltraAnim,
			BG,
			SkipButton,
			Num,
		}
		/// <summary>
		/// The entries are indexed by ResourceType, so their order must match that enum.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/composition_result_ability.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/composition_awake_add.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/composition_base_3d.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/composition_awake_message.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/composition_awake_message_02.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimBgComposition.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimAnimSkipButton.prefab",
		};

		private SimUIArousalAfterAbility arousalAbility_;
		private SimUIArousalAdd compositionAdd_;
		private SimUICompositionBase compositionBase_;
		private SimUICompositionSuccess compositionArousal_;

		private SysResourceRequest[] requests_;
		private GameObject compositionBg_;
		private SimUIButton skipButton_;
		private SimJsonGearData originGearData_;

		/// <summary>
		/// Each panel is destroyed only if it exists, so this can run before creation has finished.
		/// </summary>
		protected void release_()
		{
			if( arousalAbility_ != null ) {
				UnityEngine.GameObject.Destroy( arousalAbility_.gameObject );
				arousalAbility_ = null;
			}
			if( compositionAdd_ != null ) {
				UnityEngine.GameObject.Destroy( compositionAdd_.gameObject );
				compositionAdd_ = null;
			}
			if( compositionBase_ != null ) {
				UnityEngine.GameObject.Destroy( compositionBase_.gameObject );
				compositionBase_ = null;
			}
			if( compositionArousal_ != null ) {
				UnityEngine.GameObject.Destroy( compositionArousal_.gameObject );
				compositionArousal_ = null;
			}

			if( compositionBg_ != null ) {
				UnityEngine.GameObject.Destroy( compositionBg_ );
			}
			if( skipButton_ != null ) {
				UnityEngine.GameObject.Destroy( skipButton_.gameObject );
				skipButton_ = null;
			}
		}

		#endregion
	}
}
