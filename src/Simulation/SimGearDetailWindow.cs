/*
 * Runs the gear detail screen as a window around SimGearDetailView. OnInitialize picks the title
 * text and creates the view, cmdCreate waits for the view, sets it up and configures the action
 * buttons, and cmdInput subscribes button handlers, then polls until a handler or SimUIManager
 * supplies inputResult_. On leaving, it unsubscribes and sends a favorite request only if the
 * favorite flag changed. The awake and evolve handlers set bookmark, and isEvolve_ lets cmdShow
 * load the evolved gear when the window is returned to.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation {
	public class SimGearDetailWindow : SimWindowBase {
		SimGearDetailView view_;
		SimWindowInputResult inputResult_;
		/// <summary>
		/// Replaced by the matching entry in SimParamManager.jsonEquipDatas.gear when the window is
		/// shown again, and by the evolution result after evolving.
		/// </summary>
		SimJsonGearData gearData_;
		Int32 gender_;
		Int32 weaponId_;
		// リクエストに使用.
		Int64 equipUniqueId_;
		/// <summary>
		/// isFavorite_ is the current toggle and isInitFavorite_ the value loaded in
		/// SetupFavoriteButton; cmdInput sends a request only when they differ.
		/// </summary>
		bool isFavorite_;
		bool isInitFavorite_;
		bool isStrength_;
		Int32 faceType_;
		
		/// <summary>
		/// Set only by OnPressEvolution; cleared by the strengthen and awake handlers and by
		/// cmdShow once consumed.
		/// </summary>
		bool isEvolve_;
		
		/// <summary>
		/// Negative weaponId or gender fall back to the player's hunter data, so new
		/// SimGearDetailWindow(g) shows g with the player's own weapon and gender and a face of -1.
		/// An equipUniqueId of 0 hides the favorite button.
		/// </summary>
		public SimGearDetailWindow(SimJsonGearData gearData, int weaponId = -1, int gender = -1, long equipUniqueId = 0, bool isStrength = false, int faceType = -1) {
			gearData_ = gearData;
			isStrength_ = isStrength;
			if (weaponId >= 0) { weaponId_ = weaponId; } else { weaponId_ = SimParamManager.jsonPlayerData.hunter.weapon.id; }
			if (gender >= 0) { gender_ = gender; } else { gender_ = SimParamManager.jsonPlayerData.hunter.gender; }
			equipUniqueId_ = equipUniqueId;
			faceType_ = faceType;
		}
		// override function.
		public override SimViewBase OnInitialize() {
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData_);
			// Base types at or above GEAR_TYPE_W_ALL get the weapon title; lower types get the
			// guard title.
			menuTitle = SysTextData.GetText(baseData.type >= GameDef.GEAR_TYPE_W_ALL ? "title_detail_weapon" : "title_detail_guard");
			view_ = new SimGearDetailView();
			return view_;
		}
		public override void cmdCreate() {
			switch (phase) {
			case 0:
				// Phase 1 runs only after the view's own cmdCreate has called Done.
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;
			case 1:
				view_.Setup(gearData_, weaponId_, gender_, faceType_);
				goMenuTitle = view_.gearTitle.gameObject;
				// The equip button is hidden on every orb plate.
				foreach (SimUIDetailOrbPlate plate in view_.gearProfile.orbPlates.orbPlates) {
					plate.buttonEquip.isDisplay = false;
				}
				// Configures the strengthen, awake, evolve and favorite buttons for the freshly
				// set up gear.
				StrengthAkakeButton();
				Done();
				break;
			}
		}
		public override void cmdShow() {
			// args[0] carries the change type; only Back and Bookmark refresh data.
			var type = (SimWindowChangeType)args[0];
			if( type == SimWindowChangeType.Back || type == SimWindowChangeType.Bookmark ) {
				bookmark = false;
				// Picks up changes made by the screens opened from here: the first entry with the
				// same uniqueId replaces gearData_, and only the profile is redrawn.
				foreach( var gear in SimParamManager.jsonEquipDatas.gear ) {
					if( gear.uniqueId == gearData_.uniqueId ) {
						gearData_ = gear;
						view_.gearProfile.Setup(gearData_);
						break;
					}
				}
				// After evolving, returning by Bookmark swaps in evolutionParameter.evolutionGear
				// and redoes the whole view setup and the button states.
				if( isEvolve_ && type == SimWindowChangeType.Bookmark ) {
					isEvolve_ = false;
					gearData_ = SimParamManager.evolutionParameter.evolutionGear;
					view_.Setup(gearData_, weaponId_, gender_, faceType_);
					view_.gearProfile.Setup(gearData_);
					StrengthAkakeButton();
				}
			}
			
			SimUIManager.ticker.Setup(TickerDef.EQUIP_DETAIL);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}
		/// <summary>
		/// Phase 0 subscribes handlers and enables buttons; phase 1 polls and finishes.
		/// </summary>
		public override void cmdInput() {
			switch (phase) {
			case 0:
				// Input初期化.
				phase = 0;
				inputResult_ = null;
				// コールバックを追加.
				addCallback_();
				// ボタンの入力を許可.
				SimUIManager.BeginAcceptButtonPress();
				// チュートリアル中なら半透明化.
				if (SimParamManager.jsonLoginData.nextTutorialId > 0) {
					SimUIManager.menuTitle.cmdDimOff();
				}
				++phase;
				break;
			case 1:
				// 入力待ち.
				if (inputResult_ == null) {
					// A handler may already have set inputResult_; otherwise the shared result is
					// checked, and null keeps the window in phase 1 for the next call.
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) {
						return;
					}
				}
				// コールバックを削除.
				removeCallback_();
				// ボタンの入力禁止.
				SimUIManager.EndAcceptButtonPress();
				
				// お気に入りが変わっていない時は通信をしない.
				if (isInitFavorite_ != isFavorite_) {
					// The request is sent with value 1 or 0 and awaited through WaitRequest before
					// Done.
					SimSeqHttpRequestGearFavorite favorite = new SimSeqHttpRequestGearFavorite();
					favorite.target = this.equipUniqueId_;
					favorite.value = isFavorite_ ? 1 : 0;
					DRAROTEC.SysCommandRequest req = favorite.request;
					WaitRequest(req);
				}
				Done(inputResult_);
				break;
			}
		}
		public override void cmdRelease() {
			WaitCommand(view_, view_.cmdRelease);
			Done();
		}
		// private function.
		private void addCallback_() {
			// removeCallback_ mirrors every subscription under the same conditions; the favorite
			// handler is attached only for gear with a unique id.
			view_.gearProfile.buttonZoom.onPressOn += OnPressZoom;
			if (equipUniqueId_ != 0) {
				view_.gearProfile.buttonFavorite.onPressOn += OnPressFavorite;
			}
			view_.gearProfile.buttonAwake.onPressOn += OnPressAwake;
			view_.gearProfile.buttonStrengthen.onPressOn += OnPressStrength;
			view_.gearProfile.buttonEvolve.onPressOn += OnPressEvolution;
			view_.modelSubSwitch.switchButton.onPressOn += OnPressModelSwitch;
			// Assumes at least as many orb plates as gearData_ has orbs. Each button gets its
			// plate index as buttonNo so OnLongPressDetail can find the plate.
			for (int i = 0; i < gearData_.orb.Length; ++i) {
				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.buttonNo = i;
				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap += OnLongPressDetail;
				if (view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null) {
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.buttonNo = i;
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap += OnLongPressDetail;
				}
			}
		}
		private void removeCallback_() {
			view_.gearProfile.buttonZoom.onPressOn -= OnPressZoom;
			if (equipUniqueId_ != 0) {
				view_.gearProfile.buttonFavorite.onPressOn -= OnPressFavorite;
			}
			view_.gearProfile.buttonAwake.onPressOn -= OnPressAwake;
			view_.gearProfile.buttonStrengthen.onPressOn -= OnPressStrength;
			view_.gearProfile.buttonEvolve.onPressOn -= OnPressEvolution;
			view_.modelSubSwitch.switchButton.onPressOn -= OnPressModelSwitch;
			for (int i = 0; i < gearData_.orb.Length; ++i) {
				view_.gearProfile.orbPlates.orbPlates[i].buttonDetail.onLongTap -= OnLongPressDetail;
				if (view_.gearProfile.orbPlates.orbPlates[i].orbIcon != null) {
					view_.gearProfile.orbPlates.orbPlates[i].orbIcon.button.onLongTap -= OnLongPressDetail;
				}
			}
		}
		private void OnPressGear(int buttonNo) {
		}
		private void OnPressZoom(int buttonNo) {
			if (view_.gearProfile.zoomAnimation.isPlaying) { // ぶん回し防止.
				return;
			}
			// buttonNo comes from SetupZoom: 0 plays the zoom forward and switches the button to
			// 1, and 1 plays it in reverse and switches back to 0, so presses alternate.
			if (buttonNo == 0) {
				view_.gearProfile.SetupZoom(false);
				view_.gearProfile.zoomAnimation.PlayForward();
				view_.gearModel.zoomAnimation.PlayForward();
				view_.gearModel.ChangeFlip(false);
			} else {
				view_.gearProfile.SetupZoom(true);
				view_.gearProfile.zoomAnimation.PlayReverse();
				view_.gearModel.zoomAnimation.PlayReverse();
				view_.gearModel.ChangeFlip(true);
			}
		}
		/// <summary>
		/// Flips the local flag and writes it into the shared gear list at once; the server request
		/// waits until cmdInput finishes.
		/// </summary>
		private void OnPressFavorite(int buttonNo) {
			isFavorite_ = !isFavorite_;
			view_.gearProfile.SetupFavorite(isFavorite_);
			// jsonも上書き.
			foreach( var gear in SimParamManager.jsonEquipDatas.gear ) {
				if (gear.uniqueId == equipUniqueId_) {
					gear.favorite = isFavorite_;
					break;
				}
			}
		}
		/// <summary>
		/// Does nothing beyond hiding the button when equipUniqueId_ is 0 and skips loading when
		/// the equipment list is null; without a matching entry both favorite flags keep their
		/// previous values.
		/// </summary>
		private void SetupFavoriteButton() {
			view_.gearProfile.buttonFavorite.isDisplay = equipUniqueId_ != 0 ? true : false;
			if (equipUniqueId_ == 0) {
				return;
			}
			if (SimParamManager.jsonEquipDatas == null) {
				return;
			}
			foreach( var gear in SimParamManager.jsonEquipDatas.gear ) {
				if (gear.uniqueId == equipUniqueId_) {
					view_.gearProfile.SetupFavorite(gear.favorite);
					isFavorite_ = gear.favorite;
					isInitFavorite_ = gear.favorite;
					break;
				}
			}
			
		}
		/// <summary>
		/// Unlike awake and evolve, this leaves bookmark unchanged and passes gearData_ without
		/// re-reading it.
		/// </summary>
		private void OnPressStrength(int buttonNo) {
			isEvolve_ = false;
			this.inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimStrengthGearWindow(gearData_, false),
			};
		}
		private void OnPressAwake(int buttonNo) {
			bookmark = true;
			// No break, so if several entries share the uniqueId the last one wins.
			foreach( var gear in SimParamManager.jsonEquipDatas.gear ) {
				if (gear.uniqueId == gearData_.uniqueId) {
					gearData_ = gear;
				}
			}
			isEvolve_ = false;
			this.inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimArousalGearWindow(gearData_, false),
			};
		}
		/// <summary>
		/// Re-reads the latest gear entry, then marks isEvolve_ so a Bookmark return loads the
		/// evolved gear.
		/// </summary>
		private void OnPressEvolution(int buttonNo) {
			foreach(var gear in SimParamManager.jsonEquipDatas.gear) {
				if (gear.uniqueId == gearData_.uniqueId) {
					gearData_ = gear;
				}
			}
			isEvolve_ = true;
			bookmark = true;
			this.inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimEvolutionGearWindow(gearData_, false),
			};
		}
		/// <summary>
		/// Enable flags start from isStrength_ and can only be turned off after that. Example: with
		/// isStrength_ true, no menu limits, level below the cap and not awakened, strengthen and
		/// awake are enabled while evolve is shown but disabled; evolve stays disabled on every
		/// path here.
		/// </summary>
		private void StrengthAkakeButton() {
			bool isEnble = isStrength_;
			bool isEnbleAwake = isStrength_;
			// The orb OK button is hidden in all cases.
			view_.gearProfile.buttonOrbOk.isDisplay = false;
			// A menu limit entry for gear merge disables strengthen, and one for gear awake
			// disables awake.
			foreach (var d in SimParamManager.jsonHome.menuLimit) {
				if (d.menuId == GameDef.RELEASE_MENU_GEAR_MARGE) {
					isEnble = false;
				}
				if (d.menuId == GameDef.RELEASE_MENU_GEAR_AWAKE) {
					isEnbleAwake  = false;
				}
			}
			// Six fixed gear ids and any purpose other than normal hide all three action buttons;
			// the favorite button is still set up.
			if (gearData_.id == 1110000000 || 
				gearData_.id == 1130000000 || 
				gearData_.id == 1140000000 || 
				gearData_.id == 1030000000 ||
				gearData_.id == 1020000000 ||
				gearData_.id == 1010000000 ||
				SimBaseDataUtil.GetBaseData(gearData_).purpose != GameDef.GEAR_PURPOSE_NORMAL) {
				view_.gearProfile.buttonStrengthen.isDisplay = false;
				view_.gearProfile.buttonAwake.isDisplay = false;
				view_.gearProfile.buttonEvolve.isDisplay = false;
				SetupFavoriteButton();
			} else {
				view_.gearProfile.buttonStrengthen.isDisplay = true;
				view_.gearProfile.buttonStrengthen.isEnable = isEnble;
				view_.gearProfile.buttonAwake.isDisplay = true;
				view_.gearProfile.buttonAwake.isEnable = isEnbleAwake;
				view_.gearProfile.buttonEvolve.isDisplay = true;
				view_.gearProfile.buttonEvolve.isEnable = false;
				if (StrengthLimitCheck(gearData_, SimBaseDataUtil.GetBaseData(gearData_)) == false) {
					view_.gearProfile.buttonStrengthen.isEnable = false;
				}
				if (gearData_.awake) {
					view_.gearProfile.buttonAwake.isEnable = false;
				}
				if (SimBaseDataUtil.GetBaseData(gearData_).evolution.Length == 0) {
					view_.gearProfile.buttonEvolve.isEnable = false;
				}
				SetupFavoriteButton();
			}

		}
		/// <summary>
		/// True only when the level is strictly below the cap from getLimitLevelMax; with a cap of
		/// 50, level 49 gives true and level 50 gives false.
		/// </summary>
		private bool StrengthLimitCheck(SimJsonGearData gearData, SimJsonGearBaseData baseData) {
			int nowLimitLevel = SimGearLevelUtil.getLimitLevelMax(baseData, baseData.exceedLimitMax);
			if (nowLimitLevel > gearData.level) {
				return true;
			}
			return false;
		}

		
		/// <summary>
		/// The flip happens first, so the later reads see the new isSelectGear: the hunter model
		/// shows when it is false and the monster model when it is true. The switch stays active
		/// only for gear with a non-dummy monster, the one case where Setup assigns monsterModel.
		/// </summary>
		private void OnPressModelSwitch(int buttonNo) {
			view_.modelSubSwitch.SetButtonObject(!view_.modelSubSwitch.isSelectGear);
			view_.gearModel.InitRotation(false);
			view_.gearModel.SetDisplayHunterModel(!view_.modelSubSwitch.isSelectGear);
			view_.monsterModel.gameObject.SetActive(view_.modelSubSwitch.isSelectGear);
		}
		/// <summary>
		/// buttonNo is the plate index set in addCallback_; an empty slot does nothing, and a
		/// filled one opens the orb dialog with change type Open.
		/// </summary>
		private void OnLongPressDetail(int buttonNo) {
			if (view_.gearProfile.orbPlates.orbPlates[buttonNo].orbIcon == null) {
				return;
			}
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimOrbProfileDialogWindow(view_.gearProfile.orbPlates.orbPlates[buttonNo].orbIcon.orbData)
			};
		}
	}
}
