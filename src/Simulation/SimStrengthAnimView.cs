/*
 * Loads ten UI prefabs asynchronously and builds the strengthen result animation across the phases
 * of cmdCreate, then hands the built parts to other code through read-only properties. Phase 0
 * starts every load. Phase 1 waits for all of them, then builds the result panel with its gear and
 * gauge children, the material add slots, the base model view, the background and the skip button.
 * Later phases add the normal or great success prefab and, when isLimit is set, the limit prefab.
 * Setup needs the base view from phase 1, and release_ destroys the built objects for both
 * cmdRelease and OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Loads and builds the prefabs for the strengthen result animation. Which success prefab and
	/// whether the limit prefab load depend on isGreate and isLimit.
	/// </summary>
	public class SimStrengthAnimView : SimPanelView
	{
		/// <summary>
		/// Order matches ResourceNames; the indices in cmdCreate rely on it.
		/// </summary>
		private enum ResourceType
		{
			CompositionResult,
			EquipGearStrength,
			EqupGearExpGauge,
			AddAnim,
			BaseAnim,
			LimitAnim,
			SuccessAnim,
			GreateSuccessAnim,
			BG,
			SkipButton,
			Num
		}

		/// <summary>
		/// One load request per ResourceType entry, indexed in the enum's order; filled in phase 0
		/// and read by every later phase that instantiates a prefab.
		/// </summary>
		private SysResourceRequest[] requests_;

		/// <summary>
		/// The ten paths line up with the literal count 10 used by the loops in cmdCreate, so
		/// adding an entry means changing those counts and the enum too.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/composition_result_strengthen.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipGearStrengthen.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEqupGearExpGauge.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/composition_add.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/composition_base_3d.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/composition_over_limit.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/conposition_success.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/conposition_great_success.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimBgComposition.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimAnimSkipButton.prefab"
		};

		private SimUIEquipGearStrength equipGearStrength_;

		private SimUIEquipGearExpGauge equipGearExpGauge_;

		private SimUICompositionResult compositionResult_;

		private SimUICompositionAdd compositionAdd_;

		private SimUICompositionBase compositionBase_;

		private SimUICompositionSuccess compositionSuccess_;

		/// <summary>
		/// Typed as SimUICompositionSuccess but built from the limit prefab; stays null unless
		/// isLimit was set and phase 4 ran.
		/// </summary>
		private SimUICompositionSuccess compositionLimit_;

		private GameObject compositionBg_;

		/// <summary>
		/// Both flags are fixed by the constructor: isGreate_ picks phase 3 and the great success
		/// prefab over phase 2, and isLimit_ adds phase 4 and one extra limit step to the preview.
		/// </summary>
		private bool isGreate_;

		private bool isLimit_;

		private float baseAnimStartFrame_;

		private SimUIButton skipButton_;

		/// <summary>
		/// Each getter returns null until cmdCreate has built that part, and again after release_
		/// for every field it nulls.
		/// </summary>
		public SimUICompositionResult compositionResult
		{
			get
			{
				return this.compositionResult_;
			}
		}

		public SimUIEquipGearStrength equipGearStrength
		{
			get
			{
				return this.equipGearStrength_;
			}
		}

		public SimUIEquipGearExpGauge equipGearExpGauge
		{
			get
			{
				return this.equipGearExpGauge_;
			}
		}

		public SimUICompositionAdd compositionAdd
		{
			get
			{
				return this.compositionAdd_;
			}
		}

		public SimUICompositionBase compositionBase
		{
			get
			{
				return this.compositionBase_;
			}
		}

		public SimUICompositionSuccess compositionSuccess
		{
			get
			{
				return this.compositionSuccess_;
			}
		}

		public SimUICompositionSuccess compositionLimit
		{
			get
			{
				return this.compositionLimit_;
			}
		}

		/// <summary>
		/// The value is in seconds, not frames: a frame count divided by the add clip's frame rate.
		/// </summary>
		public float baseAnimStartFrame
		{
			get
			{
				return this.baseAnimStartFrame_;
			}
		}

		public GameObject compositionBg
		{
			get
			{
				return this.compositionBg_;
			}
		}

		public SimUIButton skipButton
		{
			get
			{
				return this.skipButton_;
			}
		}

		public SimStrengthAnimView(bool isGreate, bool isLimit)
		{
			this.isGreate_ = isGreate;
			this.isLimit_ = isLimit;
		}

		/// <summary>
		/// Shows the gear on a hunter model slot chosen by weapon or gear kind; any other kind
		/// leaves the model unset.
		/// </summary>
		public void Setup(SimJsonGearData gearData, int weaponId, int gender)
		{
			// compositionBase_ is only assigned in phase 1 of cmdCreate, so Setup has to be called
			// after that phase.
			SimUIHunterModel hunterModel;
			// Weapons are checked first; only non-weapons reach the gear kind tests, which map
			// body to Armor, arm to Gauntlet and head to Helmet.
			if (SimHunterUtil.IsWeapon(gearData.id))
			{
				hunterModel = this.compositionBase_.GetHunterModel(SimDetailHunterPosition.Weapon);
			}
			else
			{
				int gearKind = SimHunterUtil.GetGearKind(gearData.id);
				if (gearKind != GameDef.GEAR_TYPE_G_BODY)
				{
					if (gearKind != GameDef.GEAR_TYPE_G_ARM)
					{
						if (gearKind != GameDef.GEAR_TYPE_G_HEAD)
						{
							return;
						}
						hunterModel = this.compositionBase_.GetHunterModel(SimDetailHunterPosition.Helmet);
					}
					else
					{
						hunterModel = this.compositionBase_.GetHunterModel(SimDetailHunterPosition.Gauntlet);
					}
				}
				else
				{
					hunterModel = this.compositionBase_.GetHunterModel(SimDetailHunterPosition.Armor);
				}
			}
			hunterModel.layerName = SimHunterUtil.GetCullingLayerName(0);
			hunterModel.SetupGearDetail(gearData.id, weaponId, gender, -1, null);
		}

		public override void cmdCreate()
		{
			switch (this.phase)
			{
			case 0:
			{
				// The array size and both loop bounds equal ResourceType.Num, which is 10.
				this.requests_ = new SysResourceRequest[10];
				// All ten prefabs are requested up front, even the success variant not used and
				// the limit prefab when isLimit is off.
				for (int num = 0; num < 10; num++)
				{
					this.requests_[num] = SysResourceLoader.Load(this.ResourceNames[num], SysResourceLoadType.Async);
				}
				// The phase advances straight after queueing, so the next call starts polling the
				// requests.
				this.phase++;
				break;
			}
			case 1:
			{
				// Returns without changing the phase while any request is still pending, so phase
				// 1 repeats on later calls until all ten have loaded.
				for (int num2 = 0; num2 < 10; num2++)
				{
					if (!this.requests_[num2].isDone)
					{
						return;
					}
				}
				// The result panel must be built first because the strength view and the exp gauge
				// are instantiated as children of its strengthRoot and gaugeRoot.
				this.compositionResult_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[0].prefab).GetComponent<SimUICompositionResult>();
				this.compositionResult_.gameObject.SetActive(false);
				this.compositionResult_.levelUpObject.SetActive(false);
				// Hidden here; only phase 3, the great success path, turns it back on.
				this.compositionResult_.successLabel.gameObject.SetActive(false);
				this.equipGearStrength_ = this.requests_[1].prefab.InstantiateAsChild(this.compositionResult_.strengthRoot).GetComponent<SimUIEquipGearStrength>();
				this.equipGearStrength_.gameObject.SetActive(false);
				this.equipGearStrength_.root.SetLocalPosition(Vector3.zero);
				this.equipGearStrength_.Setup(SimParamManager.strengthParameter.strengthGear);
				// Preview of the next level; one limit-break step is added when this strengthen
				// breaks the limit.
				int num3 = SimParamManager.strengthParameter.strengthGear.exceedLimit;
				// E.g. exceedLimit 2 becomes 3 when isLimit is set and stays 2 otherwise; the
				// level passed is always the current level plus one.
				if (this.isLimit_)
				{
					num3 = SimParamManager.strengthParameter.strengthGear.exceedLimit + 1;
				}
				this.equipGearStrength_.SetupStrength(SimGearLevelUtil.CreateGearData(SimParamManager.strengthParameter.strengthGear.id, SimParamManager.strengthParameter.strengthGear.level + 1), true, num3, 0);
				this.equipGearExpGauge_ = this.requests_[2].prefab.InstantiateAsChild(this.compositionResult_.gaugeRoot).GetComponent<SimUIEquipGearExpGauge>();
				this.equipGearExpGauge_.gameObject.SetActive(false);
				this.equipGearExpGauge_.root.SetLocalPosition(Vector3.zero);
				this.compositionAdd_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[3].prefab).GetComponent<SimUICompositionAdd>();
				this.compositionAdd_.gameObject.SetActive(false);
				// Assumes materialGear holds at least ten slots.
				for (int num4 = 0; num4 < 10; num4++)
				{
					if (SimParamManager.strengthParameter.materialGear[num4] != null)
					{
						// The start delay follows the highest filled slot: (baseAdjust + slot *
						// addAdjust) frames / frameRate. E.g. 10 + 3*5 frames at 30 fps gives 0.83
						// s. Stays 0 when every slot is empty.
						this.baseAnimStartFrame_ = (float)(this.compositionAdd_.baseAdjustFrame + num4 * this.compositionAdd_.addAdjustFrame) / this.compositionAdd_.addAnimation.clip.frameRate;
					}
					// Each of the ten slots gets a Setup call, with null passed for an empty slot.
					if (SimParamManager.strengthParameter.materialGear[num4] != null)
					{
						this.compositionAdd_.Setup(num4, SimParamManager.strengthParameter.materialGear[num4]);
					}
					else
					{
						this.compositionAdd_.Setup(num4, null);
					}
				}
				// Unlike the other parts, the base view, background and skip button stay active;
				// the skip button is anchored top right rather than centred.
				this.compositionBase_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[4].prefab).GetComponent<SimUICompositionBase>();
				this.compositionBg_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[8].prefab);
				this.skipButton_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.TopRight, this.requests_[9].prefab).GetComponent<SimUIButton>();
				// Phase 2 uses the normal success prefab, phase 3 the great one; both go to phase
				// 4 only when isLimit is set.
				if (!this.isGreate_)
				{
					this.phase = 2;
				}
				else
				{
					this.phase = 3;
				}
				break;
			}
			case 2:
			{
				this.compositionSuccess_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[6].prefab).GetComponent<SimUICompositionSuccess>();
				// The success animation is stopped and its object hidden right after it is
				// instantiated, as phases 3 and 4 also do with theirs.
				this.compositionSuccess_.successAnimation.Stop();
				this.compositionSuccess_.gameObject.SetActive(false);
				if (!this.isLimit_)
				{
					// Without the limit flag this is the last phase, so Done is called and the
					// phase is left unchanged.
					this.Done(null);
					return;
				}
				this.phase = 4;
				return;
			}
			case 3:
			{
				this.compositionSuccess_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[7].prefab).GetComponent<SimUICompositionSuccess>();
				this.compositionSuccess_.successAnimation.Stop();
				this.compositionSuccess_.gameObject.SetActive(false);
				// Only the great success path shows the label that phase 1 hid.
				this.compositionResult_.successLabel.gameObject.SetActive(true);
				if (!this.isLimit_)
				{
					this.Done(null);
					return;
				}
				this.phase = 4;
				return;
			}
			case 4:
			{
				// Reached only from phase 2 or 3 when isLimit is set; Done follows in every case.
				this.compositionLimit_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, this.requests_[5].prefab).GetComponent<SimUICompositionSuccess>();
				this.compositionLimit_.successAnimation.Stop();
				this.compositionLimit_.gameObject.SetActive(false);
				this.Done(null);
				break;
			}
			}
		}

		public override void cmdRelease()
		{
			// Every built part is destroyed before Done is called.
			this.release_();
			this.Done(null);
		}

		/// <summary>
		/// Also run on destroy so objects go even without cmdRelease; the null checks make a second
		/// call harmless.
		/// </summary>
		protected override void OnDestroy()
		{
			this.release_();
			base.OnDestroy();
		}

		protected void release_()
		{
			// The strength view and gauge are destroyed before their parent compositionResult_,
			// and each of these fields is nulled so a later call skips it.
			if (this.equipGearStrength_ != null)
			{
				UnityEngine.Object.Destroy(this.equipGearStrength_.gameObject);
				this.equipGearStrength_ = null;
			}
			if (this.equipGearExpGauge_ != null)
			{
				UnityEngine.Object.Destroy(this.equipGearExpGauge_.gameObject);
				this.equipGearExpGauge_ = null;
			}
			if (this.compositionAdd_ != null)
			{
				UnityEngine.Object.Destroy(this.compositionAdd_.gameObject);
				this.compositionAdd_ = null;
			}
			if (this.compositionBase_ != null)
			{
				UnityEngine.Object.Destroy(this.compositionBase_.gameObject);
				this.compositionBase_ = null;
			}
			if (this.compositionSuccess_ != null)
			{
				UnityEngine.Object.Destroy(this.compositionSuccess_.gameObject);
				this.compositionSuccess_ = null;
			}
			if (this.compositionLimit_ != null)
			{
				UnityEngine.Object.Destroy(this.compositionLimit_.gameObject);
				this.compositionLimit_ = null;
			}
			if (this.compositionResult_ != null)
			{
				UnityEngine.Object.Destroy(this.compositionResult_.gameObject);
				this.compositionResult_ = null;
			}
			if (this.compositionBg_ != null)
			{
				// compositionBg_ is not nulled, so a second release_ calls Destroy on it again.
				UnityEngine.Object.Destroy(this.compositionBg_);
			}
			if (this.skipButton_ != null)
			{
				UnityEngine.Object.Destroy(this.skipButton_.gameObject);
				this.skipButton_ = null;
			}
		}
	}
}
