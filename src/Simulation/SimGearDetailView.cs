/*
 * Loads five detail-screen prefabs asynchronously over two cmdCreate phases, instantiates them
 * into this panel and caches their components, which SimGearDetailWindow reads through the
 * properties. Setup can only run after creation has finished. It fills the profile and title from
 * one gear, picks the hunter-model slot for the gear's kind, and either prepares a hidden monster
 * model or hides the model switch. release_ destroys the profile, hunter model, title and
 * background objects and nulls every cached component; it is reached from both cmdRelease and
 * OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimGearDetailView : SimPanelView {
		/// <summary>
		/// One pending load per ResourceType entry, indexed by the enum value, kept so phase 1 can
		/// poll isDone and then read each prefab.
		/// </summary>
		SysResourceRequest[]			requests_;
		
		GameObject						goSimDetailGearProfile_;
		GameObject						goHunterModel_;
		GameObject						goGearTitle_;
		GameObject						goSimBG_;
		GameObject						goMonsterModel_;
		SimUIDetailGearProfile			gearProfile_;
		SimUIDetailHunterModel			hunterModel_;
		SimUIDetailGearTitle			gearTitle_;
		/// <summary>
		/// Stays null until Setup meets gear whose monster base data is not a dummy; it is taken
		/// from the hunter model component, not from a prefab of its own.
		/// </summary>
		SimUIMonsterModel				monsterModel_;
		SimUIDetailModelSubSwitch		modelSubSwitch_;
		// property.
		public SimUIDetailGearProfile gearProfile { get { return gearProfile_;  } }
		public SimUIDetailGearTitle gearTitle { get { return gearTitle_; } }
		public SimUIDetailHunterModel gearModel { get { return hunterModel_; } }
		public SimUIDetailModelSubSwitch modelSubSwitch { get { return modelSubSwitch_; } }
		public SimUIMonsterModel monsterModel { get { return monsterModel_; } }
		// seqential command.
		public void Setup(SimJsonGearData gearData, int weaponId, int gender, int face = -1) {
			// Requires cmdCreate to have completed, since every component used here is assigned
			// there. Weapon ids use the Weapon slot; otherwise kinds 101, 102 and 103 map to
			// Helmet, Armor and Gauntlet, and any other kind returns right after the profile and
			// title are filled, with no model or monster setup.
			gearProfile_.Setup(gearData);
			gearTitle_.Setup(gearData);
			
			SimUIHunterModel gearModel;
			if (SimHunterUtil.IsWeapon(gearData.id)) {
				gearModel = hunterModel_.GetHunterModel(SimDetailHunterPosition.Weapon);
			}
			else {
				int kind = SimHunterUtil.GetGearKind(gearData.id);
				switch (kind) {
				case 101: // 頭.
					gearModel = hunterModel_.GetHunterModel(SimDetailHunterPosition.Helmet);
					break;
				case 102: // 胴.
					gearModel = hunterModel_.GetHunterModel(SimDetailHunterPosition.Armor);
					break;
				case 103: // 腕.
					gearModel = hunterModel_.GetHunterModel(SimDetailHunterPosition.Gauntlet);
					break;
				default:
					return;
				}
			}
			// A dummy monster means the switch is hidden; otherwise the monster model is set up on
			// culling layer 0, the same layer given to the gear model below.
			if (SimMonsterUtil.GetMonsterBaseData(
				SimBaseDataUtil.GetBaseData(gearData).monsterId).isDummy) {
				// モンスターモデルを表示するギアではないので、切替ボタンを切る.
				modelSubSwitch_.gameObject.SetActive(false);
			} else {
				monsterModel_ = hunterModel_.monsterModel;
				monsterModel_.SetupBook(gearData.id, SimHunterUtil.GetCullingLayerName(0));
				// Hidden so the gear model is shown first; the window's model switch handler
				// toggles it.
				monsterModel_.gameObject.SetActive(false);
			}
			gearModel.layerName = SimHunterUtil.GetCullingLayerName(0);
			gearModel.SetupGearDetail(gearData.id, weaponId, gender, face, null);
		}
		// override function.
		public override void cmdCreate() {
			// Called repeatedly until Done: phase 0 issues all loads, and phase 1 returns on each
			// call until every request has finished.
			switch (phase) {
			case 0:
				// The path is built from the enum name, so SimBgDetail loads
				// ".../Detail/SimBgDetail.prefab"; enum names must match the prefab file names.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(
						"Assets/Sim Assets/Interfaces/Prefabs/Detail/" + ((ResourceType)i).ToString() + ".prefab", SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				// 読込待ち.
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					// Returning keeps phase at 1 so the next call polls again; instantiation
					// happens once, only after all five loads are done.
					if (requests_[i].isDone == false) {
						return;
					}
				}
				
				// Profile, hunter model and title use CenterScale anchoring, the background uses
				// Center, and the model switch uses TopRight.
				goSimDetailGearProfile_ = SysUIPanelManager.Instantiate2d(
					panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimDetailGearProfile].prefab);
				gearProfile_ = goSimDetailGearProfile_.GetComponent<SimUIDetailGearProfile>();
				
				goHunterModel_ = SysUIPanelManager.Instantiate2d(
					panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimDetailHunterModel].prefab);
				// 最初にOnMouseDownが来ることがあるので先に消しておく.
				goHunterModel_.GetComponent<BoxCollider>().enabled = false;	
				hunterModel_ = goHunterModel_.GetComponent<SimUIDetailHunterModel>();
				
				goGearTitle_ = SysUIPanelManager.Instantiate2d(
					panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimDetailGearTitle].prefab);
				// Starts inactive; after Setup the window hands this object over as its menu
				// title.
				goGearTitle_.SetActive(false);
				gearTitle_ = goGearTitle_.GetComponent<SimUIDetailGearTitle>();
				
				goSimBG_ = SysUIPanelManager.Instantiate2d(
					panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.SimBgDetail].prefab);
				
				GameObject goDetailModelSubSwitch = SysUIPanelManager.Instantiate2d(
					panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.SimDetailModelSubSwitch].prefab);
				modelSubSwitch_ = goDetailModelSubSwitch.GetComponent<SimUIDetailModelSubSwitch>();
				// Starts the switch in its false state; OnPressModelSwitch in the window flips it
				// based on isSelectGear.
				modelSubSwitch_.SetButtonObject(false);
				Done(null);
				break;
			}
		}
		public override void cmdShow() {
			// Show()中呼ぶとDirtyRect中呼ばれたりしてシッチャカメッチャカになるので普通に呼び出す.
			hunterModel_.InitRotation(false);
			// InitRotation runs first, then base.cmdShow is queued as a separate command.
			SelfCommand(base.cmdShow, args);
			Done(null);
		}
		/// <summary>
		/// release_ nulls each reference after destroying it, so running it again from OnDestroy
		/// does nothing extra.
		/// </summary>
		public override void cmdRelease() {
			release_();
			Done(null);
		}
		// event funnction.
		protected override void OnDestroy() {
			release_();
			base.OnDestroy();
		}
		// private function.
		protected void release_() {
			// Each object is destroyed only if still present, then cleared.
			if (goSimDetailGearProfile_ != null) {
				GameObject.Destroy(goSimDetailGearProfile_);
				goSimDetailGearProfile_ = null;
			}
			if (goHunterModel_ != null) {
				GameObject.Destroy(goHunterModel_);
				goHunterModel_ = null;
			}
			if (goGearTitle_ != null) {
				GameObject.Destroy(goGearTitle_);
				goGearTitle_ = null;
			}
			if (goSimBG_ != null) {
				GameObject.Destroy(goSimBG_);
				goSimBG_ = null;
			}
			
			gearProfile_ = null;
			hunterModel_ = null;
			gearTitle_   = null;
			monsterModel_ = null;
			modelSubSwitch_ = null;
		}
		// private enum part.
		enum ResourceType
		{
			/// <summary>
			/// Declaration order gives each prefab's index into requests_; Num counts them and must
			/// stay last.
			/// </summary>
			SimDetailGearProfile,
			SimDetailHunterModel,
			SimDetailGearTitle,
			SimBgDetail,
			SimDetailModelSubSwitch,
			Num,
		}
	}
}
