/*
 * Runs the capsule-draw presentation as a phased state machine, with cmdEntry called repeatedly
 * and `phase` advancing once each step's wait condition is met. It fades to black while seven
 * prefabs load asynchronously, then builds the machine art from the lottery data and effect level
 * and hides the caller's panels. After the textures load it fades in, waits for a tap, spawns one
 * cube per drawn capsule and waits for the cubes to finish. A tap during phases 4 to 6 jumps to a
 * shared fade-out and release at phase 100, and OnDestroy repeats the release and shows the hidden
 * panels again.
 */
using UnityEngine;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation {
    public class SimSeqGachaDraw : DRAROTEC.SysSequenceBase {
		/// <summary>
		/// Indexes both requests_ and ResourceNames; Num is the count of loadable assets, seven,
		/// and sizes the request array.
		/// </summary>
		private enum ResourceType {
			Main,
			Cube,
			Eye,
			Fire1,
			Fire2,
			DarkSky,
			GearList,
			Num
		}
		/// <summary>
		/// Full animator state paths tested with IsName on layer 0: Scene2_Touch is where a tap is
		/// accepted, and reaching Scene5 lets cubes spawn.
		/// </summary>
		private const string STATE_TOUCH = "Base Layer.Scene2_Touch";
		private const string STATE_GACHA = "Base Layer.Scene5";
		/// <summary>
		/// Order must match ResourceType, because requests_ is indexed by the enum value.
		/// </summary>
		private string[] ResourceNames = {
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaMain.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaCube.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaEye01.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaFireSet01.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaFireSet02.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw/SimGachaDarkSky01.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/Draw2/SimGachaGearList.prefab",
		};
		/// <summary>
		/// One async load per ResourceType, created in phase 0, then unloaded and set to null by
		/// release_.
		/// </summary>
		private DRAROTEC.SysResourceRequest[] requests_;
		private SimUIGachaMain gachaMain_;
		private SimUIGachaDarkSky darkSky_;
        /// <summary>
        /// Cubes spawned in phase 5; phase 6 polls them until none is still playing.
        /// </summary>
        private List<SimUIGachaCube> cubes_ = new List<SimUIGachaCube>();        

        private DRAROTEC.SysUIPanelId mainPanelId_;
        private DRAROTEC.SysUIPanelId[] hidePanelIds_;
		private DRAROTEC.SysUIPanelId panelId_;

		private SimJsonGachaPurchase jsonData_;
		private SimJsonGachaData gachaData_;
        private SimJsonGachaLineupData gachaLineup_;
		/// <summary>
		/// Handle of the machine sound, kept so a skip in phase 4 or OnDestroy can stop it.
		/// </summary>
		private int seId_;
		// コンストラクタ
        public SimSeqGachaDraw(SimJsonGachaLineupData gachaLineup, SimJsonGachaData gachaData, SimJsonGachaPurchase jsonData, DRAROTEC.SysUIPanelId mainPanel, params DRAROTEC.SysUIPanelId[] hidePanelIds) : base() {
            hidePanelIds_ = hidePanelIds;
            mainPanelId_ = mainPanel;
			jsonData_ = jsonData;
			gachaData_ = gachaData;
            gachaLineup_ = gachaLineup;

			// パネル生成
			panelId_ = SysUIPanelManager.CreatePanel(true, this.GetType().Name);
			var panel = SysUIPanelManager.GetPanel(panelId_).panel;
			panel.gameObject.layer = LayerMask.NameToLayer(SimHunterUtil.GetCullingLayerName(SimHunterUtil.CullingLayer.Ui2));
            panel.depth = 500;
		}
        #region override
        protected override void OnDestroy() {
			// release_ nulls each field after freeing it, so calling it here is harmless even when
			// phase 101 has already run it.
			release_();
            // Restores the hidden panels even when the sequence is destroyed before it finishes.
            showPanels_(true);
			DRAROTEC.SysUIPanelManager.DestroyPanel(panelId_);
			panelId_ = DRAROTEC.SysUIPanelId.None;
			SysAudioPlayer.StopSEId(seId_);
            base.OnDestroy();
        }
        #endregion

        #region 制御
        /// <summary>
        /// Each case either returns or breaks to wait for a later call, or increments phase to move
        /// on; cases 4 to 6 can jump straight to 100.
        /// </summary>
        protected override void cmdEntry() {
            switch (phase) {
                case 0:
					WaitSequence(new SysSeqFadeBlack());
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for(int i=0; i<(int)ResourceType.Num; ++i) {
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}
					++phase;
                    break;
                case 1:
					// Returns early until all seven requests are done, so no prefab is read before
					// it has loaded.
					for(int i=0; i<(int)ResourceType.Num; ++i) {
						if(! requests_[i].isDone) return;
					}
					setCameraPerspective_();
					gachaMain_ = SysUIPanelManager.Instantiate2d(panelId_,DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.Main].prefab).GetComponent<SimUIGachaMain>();
					// The sky number is zero-padded to two digits, so sky 3 gives sky_03.png.
					gachaMain_.texSky.filename = SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha/sky_{0:D2}.png", gachaData_.sky);
					// Normal lotteries, type 1, use fixed art and never get fire, eye or dark-sky
					// effects.
					if (gachaData_.gachaType == GameDef.GACHA_TYPE_NORMAL) {//ノーマルガシャだったらデフォルト指定
						gachaMain_.texGachaBase.filename = "Assets/DLC/2DTextures/Gacha/gacha_base_normal.png";
						gachaMain_.texGachaHead.filename = "Assets/DLC/2DTextures/Gacha/gacha_head_normal.png";
						gachaMain_.spriteHaguruma.spriteName = "gear_silver";
					} else {
						gachaMain_.texGachaBase.filename = SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha/gacha_base_{0:D2}.png", gachaData_.body);
						gachaMain_.texGachaHead.filename = SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha/gacha_head_{0:D2}.png", gachaData_.head);
						gachaMain_.spriteHaguruma.spriteName = "gear_rainbow";
					}
                    if (gachaData_.gachaType != GameDef.GACHA_TYPE_NORMAL) {
                        // An effect level of 1 or less gets the small fire; 2 or more adds the
                        // eye; 3 or more also darkens the sky.
                        if (jsonData_.effect <= 1) {
							// Effect 1 or less gives only Fire1 with no eye; effect 2 gives Fire2
							// and the eye; effect 3 or more also adds the dark sky.
							requests_[(int)ResourceType.Fire1].prefab.InstantiateAsChild(gachaMain_.goFire.transform);
                        } else {
							requests_[(int)ResourceType.Fire2].prefab.InstantiateAsChild(gachaMain_.goFire.transform);
							requests_[(int)ResourceType.Eye].prefab.InstantiateAsChild(gachaMain_.goEye.transform);
                        }
                        if (jsonData_.effect >= 3) {
                            darkSky_ = requests_[(int)ResourceType.DarkSky].prefab.InstantiateAsChild(gachaMain_.goDarkSky.transform).GetComponent<SimUIGachaDarkSky>();
							// The dark variants reuse the body and head numbers with a _dark
							// suffix, so body 7 gives gacha_base_07_dark.png.
							darkSky_.texGachaBase.filename = SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha/gacha_base_{0:D2}_dark.png", gachaData_.body);
							darkSky_.texGachaHead.filename = SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha/gacha_head_{0:D2}_dark.png", gachaData_.head);
                        }
                    }
                    // Hides the caller's panels only after the new art is built, while the screen
                    // is still black.
                    showPanels_(false);

                    ++phase;
                    break;
                case 2:
					// Holds the fade until every streamed texture has loaded, so no blank art is
					// shown.
					if(gachaMain_.texSky.isBusy) return;
					if(gachaMain_.texGachaBase.isBusy) return;
					if(gachaMain_.texGachaHead.isBusy) return;
					// darkSky_ stays null for normal lotteries and for effect levels below 3, so
					// only then are its textures skipped.
					if(darkSky_ != null) {
						if(darkSky_.texGachaBase.isBusy) return;
						if(darkSky_.texGachaHead.isBusy) return;
					}
					WaitSequence(new SysSeqFadeClear());
					++phase;
                    break;
				case 3:		// タッチ待ち
					// The Touch trigger is set only once the animator reports the touch state, so
					// an early tap is ignored.
					var stateTouch = gachaMain_.anime.GetCurrentAnimatorStateInfo(0);
					if(stateTouch.IsName(STATE_TOUCH)) {
						if(SimTouch.isTouchBegin) {
							gachaMain_.anime.SetTrigger("Touch");
							if (gachaData_.gachaType == GameDef.GACHA_TYPE_NORMAL){
								seId_ = SysAudioPlayer.PlaySE("se_gacha_normal");
							}else {
								seId_ = SysAudioPlayer.PlaySE("se_gacha_premium");
							}
							++phase;
						}
					} else {
						// Forces the touch-wait state if the animator is not already in it.
						gachaMain_.anime.Play(STATE_TOUCH);
					}
					break;
				// A tap here also stops the machine sound, which is still playing at this point.
				case 4:		// スキップ待ち
					if(SimTouch.isTouchBegin) {
						// タップでスキップ
						SysAudioPlayer.StopSEId(seId_);
						goto case 100;
					}
					// Moves on only once the animator reaches Scene5; before that, only a tap ends
					// this phase.
					var stateGacha = gachaMain_.anime.GetCurrentAnimatorStateInfo(0);
					if(stateGacha.IsName(STATE_GACHA)) {
						++phase;
						break;
					}
					break;
				case 5:		// キューブ
					if(SimTouch.isTouchBegin) {
						// タップでスキップ
						goto case 100;
					}
					int z = 1;
					for(int i=0; i<jsonData_.capsule.Length; ++i) {
                        var cube = requests_[(int)ResourceType.Cube].prefab.InstantiateAsChild(gachaMain_.goCube.transform).GetComponent<SimUIGachaCube>();
						// A capsule whose set array is non-empty counts as a gear set, and
						// base-data rarity is looked up only for single gears.
						cube.gearSet = jsonData_.capsule[i].set.Length > 0;
						if(! cube.gearSet) {
							cube.rarity = SimBaseDataUtil.GetBaseData(jsonData_.capsule[i].gear).rarity;
						}
                        // Capsules are staggered by index times capsuleDrawInterval; z is stepped
                        // pseudo-randomly through 1 to 3 for the next cube.
                        cube.PlayRandom(i * gachaMain_.capsuleDrawInterval, z);
                        // (int)(Random.value * 2) is usually 0 or 1, so from z = 1 adding 1 gives
                        // (2 % 3) + 1 = 3, and from z = 3 adding 0 gives (3 % 3) + 1 = 1; the
                        // result always stays within 1 to 3.
                        z = ((z + (int)(Random.value * 2))%3)+1;
                        cubes_.Add(cube);
					}
					++phase;
					break;
				case 6:		// キューブ終了待ち
					if(SimTouch.isTouchBegin) {
						// タップでスキップ
						goto case 100;
					}
                    // With no capsules the list is empty, Exists returns false, and the sequence
                    // goes straight to the closing fade.
                    if (cubes_.Exists(p => p.IsPlaying())) return;
                    goto case 100;
                // Every skip path and the normal end fade to black before release, so the caller
                // can swap screens unseen.
                case 100:
					// Needed because goto arrives with phase still at 4, 5 or 6; setting it here
					// makes the increment below land on 101.
					phase = 100;
					WaitSequence(new SysSeqFadeBlack());
                    ++phase;
                    break;
                case 101:
					// Frees the loads and the main object before Done, while the screen is black.
					release_();
                    Done();
                    break;
            }
        }
        #endregion
        #region カメラ設定
        private void setCameraPerspective_() {
        }
        private void resetCameraPerspective_() {
        }
        #endregion
        #region Others
        /// <summary>
        /// Unloads every request and destroys the main object, which also removes the cubes, fire,
        /// eye and dark sky created as its children.
        /// </summary>
        private void release_() {
			if(requests_ != null) {
				foreach(var request in requests_) {
					request.UnloadAsset();
				}
				requests_ = null;
			}
			if(gachaMain_ != null) {
				Object.Destroy(gachaMain_.gameObject);
				gachaMain_ = null;
			}
			resetCameraPerspective_();
        }
        /// <summary>
        /// Sets every hide-listed panel and the main panel to the same active state; false hides
        /// them in phase 1 and true restores them in OnDestroy.
        /// </summary>
        private void showPanels_(bool isActive) {
            UIPanel panel;
            foreach (var panelId in hidePanelIds_) {
                panel = SysUIPanelManager.GetPanel(panelId).panel;
                panel.gameObject.SetActive(isActive);
            }
            panel = SysUIPanelManager.GetPanel(mainPanelId_).panel;
            panel.gameObject.SetActive(isActive);
        }
        #endregion
    }
}
