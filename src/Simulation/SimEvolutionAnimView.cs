/*
 * Loads a set of evolution animation prefabs asynchronously, instantiates them into this panel,
 * and prepares them hidden so other code can drive the evolution sequence through the read-only
 * properties. cmdCreate is a command stepped by phase. Phase 0 starts one load per ResourceType
 * entry. Phase 1 polls until every load is done, then builds the result, add, base, background and
 * skip-button objects. Phase 2 builds the message object and calls Done. Setup and SetupEvolution
 * place gear on models owned by the base object, so they need phase 1 to have run. release_
 * destroys the instantiated objects and is reached from both cmdRelease and OnDestroy.
 */
using UnityEngine;

using DRAROTEC;


namespace Simulation
{    
	public class SimEvolutionAnimView : SimPanelView
	{
		/// <summary>
		/// Each value before Num doubles as an index into ResourceNames and requests_, so the enum
		/// order and the path order must stay in step; Num is the count that sizes and bounds both
		/// arrays.
		/// </summary>
		private enum ResourceType{
			CompositionResult,
			AddAnim,
			BaseAnim,
			MessageAnim,
			BG,
			SkipButton,
			Num,
		};
				
		/// <summary>
		/// One load request per ResourceType, filled in phase 0 of cmdCreate and read for prefabs
		/// in phases 1 and 2.
		/// </summary>
		private	SysResourceRequest[] requests_;

        private SimUIEvolutionResult evolutionResult_;
        public SimUIEvolutionResult evolutionResult
        {
            get { return evolutionResult_; }
        }

        private SimUIEvolutionAdd evolutionAdd_;
		public SimUIEvolutionAdd evolutionAdd {
			get { return evolutionAdd_; }
		}
		
		private SimUICompositionBase compositionBase_;
		public SimUICompositionBase compositionBase {
			get { return compositionBase_; }
		}
		
		private SimUICompositionSuccess compositionMessage_;
		public SimUICompositionSuccess compositionMessage {
			get { return compositionMessage_; }
		}

		private GameObject compositionBg_;
		public GameObject compositionBg {
			get { return compositionBg_; }
		}

		private SimUIButton skipButton_;
		public SimUIButton skipButton {
			get { return skipButton_; }
		}
		/// <summary>
		/// Asset paths indexed by ResourceType; an entry inserted or moved here without the same
		/// change in the enum makes every later index load the wrong prefab.
		/// </summary>
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/composition_result_evolve.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/composition_evolution_add.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/composition_evolution_base.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/composition_evolution_message.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimBgComposition.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimAnimSkipButton.prefab",
        };


		/// <summary>
		/// Picks the model slot from the gear id: weapons go to the Weapon slot, otherwise gear
		/// kind 101, 102 or 103 selects Helmet, Armor or Gauntlet, and any other kind returns
		/// without touching a model. The chosen model is put on the culling layer for index 0 and
		/// then given the gear id, weapon id and gender. compositionBase_ is only assigned in
		/// cmdCreate phase 1, so this must run after that.
		/// </summary>
		public void Setup( SimJsonGearData gearData, int weaponId, int gender ) {
			SimUIHunterModel model;
			if ( SimHunterUtil.IsWeapon( gearData.id ) ) {
				model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Weapon );
			} else {
				int kind = SimHunterUtil.GetGearKind( gearData.id );
				
				switch( kind ) {
				case 101:
					model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Helmet );
					break;
					
				case 102:
					model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Armor );
					break;
					
				case 103:
					model = compositionBase_.GetHunterModel( SimDetailHunterPosition.Gauntlet );
					break;
					
				default:
					return;
				}
			}
			
			model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
			model.SetupGearDetail( gearData.id, weaponId, gender);
		}


		/// <summary>
		/// Same slot choice as Setup, but on the models returned by GetEvolveModel instead of
		/// GetHunterModel; a kind outside 101 to 103 sets nothing up.
		/// </summary>
		public void SetupEvolution( SimJsonGearData gearData, int weaponId, int gender ) {
			SimUIHunterModel model;
			if ( SimHunterUtil.IsWeapon( gearData.id ) ) {
				model = compositionBase_.GetEvolveModel( SimDetailHunterPosition.Weapon );
			} else {
				int kind = SimHunterUtil.GetGearKind( gearData.id );
				
				switch( kind ) {
				case 101:
					model = compositionBase_.GetEvolveModel( SimDetailHunterPosition.Helmet );
					break;
					
				case 102:
					model = compositionBase_.GetEvolveModel( SimDetailHunterPosition.Armor );
					break;
					
				case 103:
					model = compositionBase_.GetEvolveModel( SimDetailHunterPosition.Gauntlet );
					break;
					
				default:
					return;
				}
			}
			
			model.layerName = SimHunterUtil.GetCullingLayerName( 0 );
			model.SetupGearDetail( gearData.id, weaponId, gender );
		}


        public override void cmdCreate() {
			switch( phase ){
			// Starts all loads at once in Async mode, then advances the phase so later calls only
			// poll.
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[ (int)ResourceType.Num ];
				for( int i = 0; i < (int)ResourceType.Num; i++ ){
					requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
				}
				phase++;
				break;
			case 1:
				// Returns early while any request is still pending, leaving phase at 1 so the next
				// call checks again; nothing below is built until every prefab is ready.
				for( int i = 0; i < (int)ResourceType.Num; i++ ){
					if (!requests_[i].isDone) {
						return;
					}
				}
                
				evolutionResult_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.CompositionResult ].prefab ).GetComponent< SimUIEvolutionResult >();

				// Reads entry 0 of the original gear's evolution list and pairs it with the
				// evolved gear for the result screen, which is then hidden along with its rarity,
				// burst and ability parts.
				SimJsonGearEvolutionBaseData baseDataEvo = SimBaseDataUtil.GetBaseData( SimParamManager.evolutionParameter.originalGear ).evolution[0];
				evolutionResult_.Setup( SimParamManager.evolutionParameter.evolutionGear , baseDataEvo );
				evolutionResult_.gameObject.SetActive( false );
                evolutionResult_.rarityUpObjct.SetActive(false);
                evolutionResult_.burstObject.SetActive(false);
                evolutionResult_.abilityObjct.SetActive(false);

				evolutionAdd_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.AddAnim ].prefab ).GetComponent< SimUIEvolutionAdd >();
				evolutionAdd_.gameObject.SetActive( false );
				// Calls Setup for the fixed indices 0 through 5 with the original gear.
				for( int i = 0; i < 6; i++ ) {
					evolutionAdd_.Setup( i, SimParamManager.evolutionParameter.originalGear );
				}
				
				compositionBase_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.BaseAnim ].prefab ).GetComponent< SimUICompositionBase >();

				compositionBg_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId,  DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.BG ].prefab );

				// Only the skip button is anchored TopRight; the other objects are centred.
				skipButton_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, SysUIAnchorType.TopRight, requests_[ (int)ResourceType.SkipButton ].prefab ).GetComponent< SimUIButton >();

				phase++;
				break;
			case 2:
				
				// The message object is built one phase after the rest, with its success animation
				// stopped and the object hidden until shown.
				compositionMessage_ = DRAROTEC.SysUIPanelManager.Instantiate2d( this.panelId, DRAROTEC.SysUIAnchorType.Center, requests_[ (int)ResourceType.MessageAnim ].prefab ).GetComponent< SimUICompositionSuccess >();
				compositionMessage_.successAnimation.Stop();
				compositionMessage_.gameObject.SetActive( false );
		
				Done();
				break;
			}
	    }


		public override void cmdRelease() {
			release_();
			Done();
		}

		protected override void OnDestroy() {
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// Each object is destroyed only when its reference is set, and most references are cleared
		/// afterwards, so a cleared one is skipped when this runs again from OnDestroy after
		/// cmdRelease.
		/// </summary>
		protected void release_() {
			if ( evolutionAdd_ != null ) {
				GameObject.Destroy( evolutionAdd_.gameObject );
				evolutionAdd_ = null;
			}
			if ( compositionBase_ != null ) {
				GameObject.Destroy( compositionBase_.gameObject );
				compositionBase_ = null;
			}
			if ( compositionMessage_ != null ) {
				GameObject.Destroy( compositionMessage_.gameObject );
				compositionMessage_ = null;
			}

			if ( evolutionResult_ != null ) {
				GameObject.Destroy( evolutionResult_.gameObject );
				evolutionResult_ = null;
			}

			if ( compositionBg_ != null ) {
				GameObject.Destroy( compositionBg_ );
			}

			if ( skipButton_ != null ) {
				GameObject.Destroy( skipButton_.gameObject );
				skipButton_ = null;
			}
		}
	}
}
