/*
 * Builds a hunter figure for UI display by loading a base body, up to four gear parts and both
 * face materials asynchronously, then assembling them once the requests finish. Each Setup variant
 * fixes the animation pair, display mode, glow effects and gender, then hands part names to
 * setupCoreAsync_. setupCoreAsync_ clears the previous model, issues the requests and shows a
 * loading prefab while busy. UpdateLoading has to keep being called until the build runs; it waits
 * for the requests and for a static frame counter shared by all instances. Visibility follows the
 * parent UIPanels and isDisplay, and the animation restarts whenever the model is reactivated.
 */
using System.Collections.Generic;

using UnityEngine;

using Rpg;
using Rpg.Battle.Data;

using DRAROTEC;


namespace Simulation {
    public class SimUIHunterModel : MonoBehaviour {

        /// <summary>
        /// Layer applied recursively to the built model; setupCoreAsync_ overwrites it only when
        /// given a non-empty name, otherwise the serialized value stays.
        /// </summary>
        public string layerName {
            get { return _layerName; }
            set { _layerName = value; }
        }

        /// <summary>
        /// Returns -1 for an empty name; otherwise LayerMask.NameToLayer, which also yields -1 for
        /// an unknown name, and UpdateLoading skips the layer change for any negative id.
        /// </summary>
        public int layerId {
            get { return _layerName.IsNullOrEmpty() ? -1 : LayerMask.NameToLayer(_layerName) ; }
        }

        /// <summary>
        /// Single-bit mask for layerId, e.g. layer 8 gives 256; for -1 C# masks the shift count to
        /// 31, giving int.MinValue.
        /// </summary>
        public int layerMask {
            get { return 1 << layerId; }
        }

        /// <summary>
        /// True from the moment setupCoreAsync_ issues requests until UpdateLoading finishes
        /// building the model, or until Clear.
        /// </summary>
        public bool isBusy {
            get { return isBusy_; }
        }

        public bool isDisplay {
            get { return isDisplay_; }
            // Visibility and animation are refreshed only once a model exists; before that the
            // stored flag takes effect when UpdateLoading builds the model.
            set {
                isDisplay_ = value;
                if (goHunter_ != null) {
                    updateVisibility_();
                    playAnimation_();
                }
            }
        }

        /// <summary>
        /// Reports whether the queued second animation is playing on the model's Animation
        /// component; false while no model exists.
        /// </summary>
        public bool isAnimation2 {
            get {
                if (goHunter_ != null) {
                    return goHunter_.GetComponent<Animation>().IsPlaying(animationName2_);
                }
                return false;
            }
        }

        /// <summary>
        /// When true, the eye and mouth nodes are turned off on the built model; besides this
        /// property only SetupGearDetail assigns it, so the other setups keep the last value.
        /// </summary>
        public bool hideFace {
            get { return hideFace_; }
            set { hideFace_ = value; }
        }


        /// <summary>
        /// Unpacks player or hunter data into part ids and forwards them to the id-based Setup.
        /// </summary>
        public void Setup(SimJsonPlayerData playerData, string layerName = null) {
            Setup(playerData.hunter, layerName);
        }

        public void Setup(SimJsonHunterData hunterData, string layerName = null) {
            Setup(hunterData.weapon.id, hunterData.helmet.id, hunterData.armor.id, hunterData.gauntlet.id, hunterData.gender, hunterData.face, layerName);
        }

        /// <summary>
        /// Standard view that loops the idle_sim _B_lp animation with all four gear slots and the
        /// weapon drawn normally; a missing face is resolved in setupCoreAsync_.
        /// </summary>
        public void Setup(int weaponId, int helmetId, int armorId, int gauntletId, int gender, int face = -1, string layerName = null) {
            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_B_lp");
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                face, layerName
            );
        }

        public void SetupHunterDetail(SimJsonHunterData hunterData, string layerName = null) {
            SetupHunterDetail(hunterData.weapon.id, hunterData.helmet.id, hunterData.armor.id, hunterData.gauntlet.id, hunterData.gender, hunterData.face, layerName);
        }

        /// <summary>
        /// Plays the idle_sim _A animation and has playAnimation_ queue the _B_lp loop after it;
        /// isAnimation2 tells callers when the loop has taken over.
        /// </summary>
        public void SetupHunterDetail(int weaponId, int helmetId, int armorId, int gauntletId, int gender, int face = -1, string layerName = null) {
            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_A");
            animationName2_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_B_lp");
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                face, layerName
            );
        }

        /// <summary>
        /// Banner pose that plays a single idle_banner animation; animationName2_ is emptied so
        /// nothing is queued after it.
        /// </summary>
        public void SetupBanner(int weaponId, int helmetId, int armorId, int gauntletId, int gender, int face = -1, string layerName = null) {
            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_banner", string.Empty);
            animationName2_ = string.Empty;
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                face, layerName
            );
        }

        /// <summary>
        /// Same parts and loop as Setup, but animationName2_ is cleared so nothing is queued.
        /// </summary>
        public void SetupBook(int weaponId, int helmetId, int armorId, int gauntletId, int gender, int face = -1, string layerName = null) {
            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_B_lp");
            animationName2_ = string.Empty;
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                face, layerName
            );
        }

        /// <summary>
        /// Loops the _B_lp idle. effectNodes_ is left untouched here, so glow effects come from
        /// whatever the previous setup stored, and there are none on a fresh instance.
        /// </summary>
        public void SetupResult(SimJsonHunterData hunterData, string layerName = null) {
            int weaponId = hunterData.weapon.id;
            int helmetId = hunterData.helmet.id;
            int armorId = hunterData.armor.id;
            int gauntletId = hunterData.gauntlet.id;
            int gender = hunterData.gender;

            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_B_lp");
            animationName2_ = string.Empty;
            displayType_ = DisplayType.Normal;
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                hunterData.face, layerName
            );
        }

        /// <summary>
        /// Plays the idle_tutorial animation and queues the idle_sim _B_lp loop after it.
        /// </summary>
        public void SetupDeckSelect(SimJsonHunterData hunterData, string layerName = null) {
            int weaponId = hunterData.weapon.id;
            int helmetId = hunterData.helmet.id;
            int armorId = hunterData.armor.id;
            int gauntletId = hunterData.gauntlet.id;
            int gender = hunterData.gender;

            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_tutorial", string.Empty);
            animationName2_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_sim", "_B_lp");
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                hunterData.face, layerName
            );
        }

        /// <summary>
        /// Close-up of one gear piece, returning without change when gearId has no base data. A
        /// weapon gear replaces weaponId and selects DetailWeapon; any other gear selects
        /// DetailGuard. Every slot but the shown gear gets a black model, only that gear's glow is
        /// built, and the face is hidden unless the gear is a head piece. E.g. for a body gear the
        /// head and arm slots load black models and the body slot loads the gear. UpdateLoading
        /// then shows the head, body and arm children and hides the weapon child.
        /// </summary>
        public void SetupGearDetail(int gearId, int weaponId, int gender, int face = -1, string layerName = null) {
            SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData(gearId);
            if(gearBaseData == null) {
                return;
            }

            displayType_ = SimHunterUtil.IsWeapon(gearBaseData.id) ? DisplayType.DetailWeapon : DisplayType.DetailGuard ;
            if(displayType_ == DisplayType.DetailWeapon) {
                weaponId = gearId;
            }

            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_equip", string.Empty);
            animationName2_ = string.Empty;
            effectNodes_ = getEffectNodes_(gearId);
            hideFace_ = (gearBaseData.type != GameDef.GEAR_TYPE_G_HEAD);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                (gearBaseData.type == GameDef.GEAR_TYPE_G_HEAD) ? SimHunterUtil.GetModelName(gearBaseData.id, gender) : SimHunterUtil.GetBlackModelName(GameDef.GEAR_TYPE_G_HEAD, gender),
                (gearBaseData.type == GameDef.GEAR_TYPE_G_BODY) ? SimHunterUtil.GetModelName(gearBaseData.id, gender) : SimHunterUtil.GetBlackModelName(GameDef.GEAR_TYPE_G_BODY, gender),
                (gearBaseData.type == GameDef.GEAR_TYPE_G_ARM) ? SimHunterUtil.GetModelName(gearBaseData.id, gender) : SimHunterUtil.GetBlackModelName(GameDef.GEAR_TYPE_G_ARM, gender),
                (displayType_ == DisplayType.DetailWeapon) ? SimHunterUtil.GetModelName(gearBaseData.id, gender) : SimHunterUtil.GetBlackModelName(SimHunterUtil.GetGearKind(weaponId), gender),
                face, layerName
            );
        }

        /// <summary>
        /// Face selection view: all equipped parts, the idle_equip animation and nothing queued.
        /// </summary>
        public void SetupFaceSelect(int weaponId, int helmetId, int armorId, int gauntletId, int gender, int face = -1, string layerName = null) {
            animationName_ = SimHunterUtil.GetAnimationName(weaponId, gender, "idle_equip", string.Empty);
            animationName2_ = string.Empty;
            displayType_ = DisplayType.Normal;
            effectNodes_ = getEffectNodes_(weaponId, helmetId, armorId, gauntletId);
            gender_ = gender;

            setupCoreAsync_(
                SimHunterUtil.GetBaseModelName(weaponId),
                SimHunterUtil.GetModelName(helmetId, gender),
                SimHunterUtil.GetModelName(armorId, gender),
                SimHunterUtil.GetModelName(gauntletId, gender),
                SimHunterUtil.GetModelName(weaponId, gender),
                face, layerName
            );
        }


        /// <summary>
        /// Destroys the model and the loading object, unloads every held request and drops the busy
        /// state, so a later setup starts from nothing and destruction releases the assets.
        /// </summary>
        public void Clear() {
            if (goHunter_ != null) {
                Destroy(goHunter_);
                goHunter_ = null;
            }
            if (goLoading_ != null) {
                Destroy(goLoading_);
                goLoading_ = null;
            }

            for (int i = 0; i < requests_.Length; ++i) {
                if (requests_[i] != null) {
                    requests_[i].UnloadAsset();
                    requests_[i] = null;
                }
            }

            isBusy_ = false;
        }

        /// <summary>
        /// Starts the asynchronous build. The base model and loading prefab are always requested;
        /// helmet, armor, gauntlet and weapon only when their names are non-empty, and their empty
        /// slots reach CreateHunterModel as null prefabs.
        /// </summary>
        private void setupCoreAsync_(string baseModel, string helmet, string armor, string gauntlet, string weapon, int face, string layerName) {
            if (!layerName.IsNullOrEmpty()) {
                this.layerName = layerName;
            }
            
            // Must run before new requests are stored, since it unloads whatever requests_ still
            // holds.
            Clear();

            requests_[(int)ResourceType.BaseModel] = SysResourceLoader.LoadAsync(BattleResources.HunterModelPath(baseModel));
            if (!string.IsNullOrEmpty(helmet)) {
                requests_[(int)ResourceType.Helmet] = SysResourceLoader.LoadAsync(BattleResources.HunterModelPath(helmet));
            }
            if (!string.IsNullOrEmpty(armor)) {
                requests_[(int)ResourceType.Armor] = SysResourceLoader.LoadAsync(BattleResources.HunterModelPath(armor));
            }
            if (!string.IsNullOrEmpty(gauntlet)) {
                requests_[(int)ResourceType.Gauntlet] = SysResourceLoader.LoadAsync(BattleResources.HunterModelPath(gauntlet));
            }
            if (!string.IsNullOrEmpty(weapon)) {
                requests_[(int)ResourceType.Weapon] = SysResourceLoader.LoadAsync(BattleResources.HunterModelPath(weapon));
            }
            requests_[(int)ResourceType.Loading] = SysResourceLoader.Load("Assets/Common Assets/Interfaces/Prefabs/Loading/Model_Loading.prefab", SysResourceLoadType.Async);

            // A non-positive face falls back to the player's saved face, and if that is also
            // non-positive, to face 1. The number is formatted with three digits, so face 7 loads
            // a material ending in _007.
            if (face <= 0) {
                face = SimParamManager.jsonPlayerData.hunter.face;
                if (face <= 0) {
                    face = 1;
                }
            }
            // Both gender materials are requested; UpdateLoading picks one by gender_ once they
            // are loaded.
            requests_[(int)ResourceType.FaceMale] = SysResourceLoader.LoadAsync(MALE_MATERIAL.FormatString(face));
            requests_[(int)ResourceType.FaceFemale] = SysResourceLoader.LoadAsync(FEMALE_MATERIAL.FormatString(face));

            isBusy_ = true;
            // One immediate check lets the build finish at once if every request is already done;
            // the loading prefab is shown only if the build is still busy.
            UpdateLoading();

            if (isBusy_ && goLoading_ == null) {
                // Instantiated under this object, then moved to the parent, so it sits as a
                // sibling that updateOutline_ does not reach. It is raised by the model's Y scale
                // and set to Z -1000.
                goLoading_ = requests_[(int)ResourceType.Loading].prefab.InstantiateAsChild(transform);
                goLoading_.transform.parent = transform.parent;
                goLoading_.transform.AddLocalPositionY(transform.localScale.y * 1.0f);
                goLoading_.transform.SetLocalPositionZ(-1000.0f);
                goLoading_.transform.SetLocalScale(Vector3.one);
                goLoading_.transform.localRotation = Quaternion.identity;

                // Registers again in case unresist_ dropped the updater; resist_ does nothing
                // while one is held.
                resist_();
            }
        }

        /// <summary>
        /// Refreshes visibility on every call. It builds the model only when busy, when every
        /// non-null request is done and when no instance has built one this frame. The face
        /// material is chosen before CreateHunterModel reads matFace_. Layer, outline and
        /// visibility are applied after the effects are attached, so the effect instances get them
        /// too.
        /// </summary>
        public void UpdateLoading() {
            updateVisibility_();

            if (!isBusy_) {
                return;
            }
            for (int i = 0; i < requests_.Length; ++i) {
                if (requests_[i] != null && !requests_[i].isDone) {
                    return;
                }
            }

            // The counter is static, so across all instances at most one model is assembled per
            // frame; the others stay busy and retry on a later call.
            if (lastCreateFrameCount_ == SysTime.frameCountSinceStartup) {
                return;
            }
            lastCreateFrameCount_= SysTime.frameCountSinceStartup;

            if (goLoading_ != null) {
                Destroy(goLoading_);
                goLoading_ = null;
            }

            // Female gender selects the female material and any other value the male one; an asset
            // that is not a Material yields null.
            matFace_ = requests_[(gender_ == GameDef.GENDER_FAMALE)? (int)ResourceType.FaceFemale : (int)ResourceType.FaceMale].asset as Material;

            goHunter_ = CreateHunterModel(
                    transform,
                    requests_[(int)ResourceType.BaseModel] != null ? requests_[(int)ResourceType.BaseModel].prefab : null,
                    requests_[(int)ResourceType.Helmet] != null ? requests_[(int)ResourceType.Helmet].prefab : null,
                    requests_[(int)ResourceType.Armor] != null ? requests_[(int)ResourceType.Armor].prefab : null,
                    requests_[(int)ResourceType.Gauntlet] != null ? requests_[(int)ResourceType.Gauntlet].prefab : null,
                    requests_[(int)ResourceType.Weapon] != null ? requests_[(int)ResourceType.Weapon].prefab : null);
            // With no base prefab nothing is built and isBusy_ stays true, so each later call
            // repeats the attempt.
            if (goHunter_ == null) {
                return;
            }

            // Makes Unity recompute the skinned bounds every frame, even offscreen, so animated
            // poses are not culled by stale bounds.
            foreach (var srdr in goHunter_.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
                srdr.updateWhenOffscreen = true;
            }

            // Each effect prefab is instantiated under every transform whose name matches, e.g.
            // two matches give two instances.
            if (effectNodes_ != null) {
                foreach (var info in effectNodes_) {
                    var nodes = goHunter_.transform.FindRecursives(info.node, true);
                    foreach (var target in nodes) {
                        info.prefab.InstantiateAsChild(target);
                    }
                }
            }

            // Runs after the effects are attached, so their instances move to the same layer.
            if (layerId >= 0) {
                goHunter_.SetLayerRecursively(layerId, true);
            }

            // Detail modes look at active direct children only: head, body and arm stay on only
            // for DetailGuard, and weapon only for DetailWeapon.
            if (displayType_ != DisplayType.Normal) {
                foreach (Transform child in goHunter_.transform) {
                    if (!child.gameObject.activeSelf) {
                        continue;
                    }

                    if(child.gameObject.name == "head") {
                        child.gameObject.SetActive((displayType_ == DisplayType.DetailGuard));
                    }
                    if(child.gameObject.name == "body") {
                        child.gameObject.SetActive((displayType_ == DisplayType.DetailGuard));
                    }
                    if(child.gameObject.name == "arm") {
                        child.gameObject.SetActive((displayType_ == DisplayType.DetailGuard));
                    }
                    if(child.gameObject.name == "weapon") {
                        child.gameObject.SetActive((displayType_ == DisplayType.DetailWeapon));
                    }
                }
            }

            var node = goHunter_.transform.Find("shadow_grid");
            if (node != null) {
                node.gameObject.SetActive(false);
            }

            // The face nodes on the built instance take the chosen face material and follow
            // hideFace_.
            node = goHunter_.transform.Find("eye");
            if (node != null) {
                node.gameObject.SetActive(!hideFace_);

                foreach (var rdr in node.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
                    rdr.material = matFace_;
                    rdr.materials[0] = matFace_;
                }
            }
            node = goHunter_.transform.Find("mouth");
            if (node != null) {
                node.gameObject.SetActive(!hideFace_);

                foreach (var rdr in node.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
                    rdr.material = matFace_;
                    rdr.materials[0] = matFace_;
                }
            }

            // Setting the width through .material gives each renderer its own material instance.
            updateOutline_();
            updateVisibility_();
            playAnimation_();

            isBusy_ = false;
        }

        /// <summary>
        /// Instantiates the base model under parent and applies each non-null part with
        /// ModelUtils.SwapSkin against the base instance's transforms, which are collected before
        /// any part is applied. Returns null without instantiating when baseModel is null. The
        /// instance's local scale is reset to the base prefab's.
        /// </summary>
        public GameObject CreateHunterModel(Transform parent, GameObject baseModel, GameObject helmet, GameObject armor, GameObject gauntlet, GameObject weapon) {
            if (baseModel == null) {
                return null;
            }

            var instance = baseModel.InstantiateAsChild(parent);
            var renderers = instance.GetComponentsInChildren<Transform>(true);

            // When the helmet has its own eye or mouth node, that node gets hideFace_ and matFace_
            // and the base instance's node of the same name is destroyed, so matFace_ must be set
            // before this call.
            if (helmet != null) {
                var node = helmet.transform.Find("eye");
                if (node != null) {
                    node.gameObject.SetActive(!hideFace_);
                    foreach(var rdr in node.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
                        rdr.material = matFace_;
                        rdr.materials[0] = matFace_;
                    }

                    node = instance.transform.Find("eye");
                    if (node != null) {
                        Destroy(node.gameObject);
                    }
                }
                node = helmet.transform.Find("mouth");
                if (node != null) {
                    node.gameObject.SetActive(!hideFace_);
                    foreach (var rdr in node.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
                        rdr.material = matFace_;
                        rdr.materials[0] = matFace_;
                    }

                    node = instance.transform.Find("mouth");
                    if (node != null) {
                        Destroy(node.gameObject);
                    }
                }

                ModelUtils.SwapSkin(renderers, helmet, parent);
            }
            if (armor != null) {
                ModelUtils.SwapSkin(renderers, armor, parent);
            }
            if (gauntlet != null) {
                ModelUtils.SwapSkin(renderers, gauntlet, parent);
            }
            if (weapon != null) {
                ModelUtils.SwapSkin(renderers, weapon, parent);
            }

            Transform tra = instance.transform;
            tra.localScale = baseModel.transform.localScale;

            return instance;
        }


        /// <summary>
        /// Registers with SimResourceLoadManager on wake; OnDestroy unregisters before clearing.
        /// </summary>
        void Awake() {
            resist_();
        }

        void OnDestroy() {
            unresist_();
            Clear();
        }

        /// <summary>
        /// Replays the animation when re-enabled; playAnimation_ returns early if the model is
        /// missing or inactive.
        /// </summary>
        void OnEnable() {
            playAnimation_();
        }

        /// <summary>
        /// Creates and registers the updater only when none is held, so repeated calls do nothing.
        /// </summary>
        private void resist_() {
            if(updator_ == null) {
                updator_ = new SimHunterModelUpdator(this);
                SimResourceLoadManager.RegistHunterModel(updator_);
            }
        }

        private void unresist_() {
            if(updator_ != null) {
                SimResourceLoadManager.UnRegistHunterModel(updator_);
                updator_ = null;
            }
        }

        /// <summary>
        /// Bone name to search for and the glow prefab placed under each match.
        /// </summary>
        public class EffectNodeInfo {
            public string node;
            public GameObject prefab;
        }
        /// <summary>
        /// Builds glow entries for each gear id that has base data. Rank is rarity minus 3, capped
        /// at 2: rarity 3 or lower gives no effect, 4 gives rank 1, and 5 or more gives rank 2. The
        /// gear type then picks bone names and prefab suffixes. Dual blades and lances add two
        /// entries and arm gear adds four; types not listed add none.
        /// </summary>
        private EffectNodeInfo[] getEffectNodes_(params int[] ids) {
            var list = new List<EffectNodeInfo>();

            foreach (int id in ids) {
                var gearBaseData = SimBaseDataUtil.GetGearBaseData(id);
                if (gearBaseData == null) {
                    continue;
                }

                int rank = gearBaseData.rarity - 3;
                if (rank <= 0) {
                    continue;
                }
                if (rank >= 3) {
                    rank = 2;
                }
                switch (gearBaseData.type) {
                case GameDef.GEAR_TYPE_W_L_SWORD:
                    list.Add(new EffectNodeInfo() { node = "j_buki_a", prefab = getEffectPrefab_("swd", rank) }); // MEMO : ロングソード
                    break;
                case GameDef.GEAR_TYPE_W_T_SWORD:
                    list.Add(new EffectNodeInfo() { node = "j_buki_a", prefab = getEffectPrefab_("dgr", rank) });
                    list.Add(new EffectNodeInfo() { node = "j_buki_b", prefab = getEffectPrefab_("dgr", rank) });
                    break;
                case GameDef.GEAR_TYPE_W_BOW:
                    list.Add(new EffectNodeInfo() { node = "j_buki_b", prefab = getEffectPrefab_("bow", rank) }); // MEMO: 弓
                    break;
                case GameDef.GEAR_TYPE_W_HAMMER:
                    list.Add(new EffectNodeInfo() { node = "hammer_a", prefab = getEffectPrefab_("hmr", rank) }); // MEMO: ハンマー
                    break;
                case GameDef.GEAR_TYPE_W_LANCE:
                    list.Add(new EffectNodeInfo() { node = "lance_a", prefab = getEffectPrefab_("lnc", rank) }); // MEMO: ランス
                    list.Add(new EffectNodeInfo() { node = "buki_b", prefab = getEffectPrefab_("shld", rank) });
                    break;
                case GameDef.GEAR_TYPE_G_HEAD:
                    list.Add(new EffectNodeInfo() { node = "j_kao", prefab = getEffectPrefab_("head", rank) }); // MEMO: 頭
                    break;
                case GameDef.GEAR_TYPE_G_BODY:
                    list.Add(new EffectNodeInfo() { node = "j_mune", prefab = getEffectPrefab_("body", rank) }); // MEMO: 体
                    break;
                case GameDef.GEAR_TYPE_G_ARM:
                    list.Add(new EffectNodeInfo() { node = "j_ude_l", prefab = getEffectPrefab_("arm_l", rank) });
                    list.Add(new EffectNodeInfo() { node = "j_ude_r", prefab = getEffectPrefab_("arm_r", rank) });
                    list.Add(new EffectNodeInfo() { node = "j_sune_l", prefab = getEffectPrefab_("leg", rank) }); // MEMO: 足
                    list.Add(new EffectNodeInfo() { node = "j_sune_r", prefab = getEffectPrefab_("leg", rank) }); // MEMO: 足
                    break;
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// The rank fills the two-digit slot and the name the suffix, so ("swd", 1) gives
        /// eff_sim_kira_01_swd.prefab.
        /// </summary>
        GameObject getEffectPrefab_(string name, int rank) {
            string path = "Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_{1:D2}_{0}.prefab".FormatString(name, rank);
            return SimResourceManager.GetPrefab(path);
        }

        /// <summary>
        /// Plays animationName_ and queues animationName2_ behind it when set; without an active
        /// model or a primary name it does nothing, and updateVisibility_ and OnEnable call it
        /// again on activation.
        /// </summary>
        private void playAnimation_() {
            if (goHunter_ == null) {
                return;
            }
            if (!goHunter_.activeInHierarchy) {
                return;
            }

            if (animationName_.IsNullOrEmpty()) {
                return;
            }
            var anim = goHunter_.GetComponent<Animation>();
            anim.Play(animationName_);
            if (!animationName2_.IsNullOrEmpty()) {
                anim.PlayQueued(animationName2_);
            }
        }

        /// <summary>
        /// Writes _outlineWidth into every renderer under this object, inactive ones included.
        /// </summary>
        private void updateOutline_() {
            var rdrs = GetComponentsInChildren<Renderer>(true);
            foreach (var rdr in rdrs) {
                rdr.material.SetFloat("_OutlineWidth", _outlineWidth);
            }
        }

        /// <summary>
        /// panels_ is filled once from the parent chain on first use and not refreshed. The model
        /// is active only when isDisplay_ is set and every parent UIPanel is enabled, active in the
        /// hierarchy and above 0.01 alpha; with no panels it counts as visible. E.g. a panel at
        /// alpha 0.005 hides the model, and when the model turns active again its animation
        /// restarts.
        /// </summary>
        private void updateVisibility_() {
            if (panels_ == null) {
                panels_ = GetComponentsInParent<UIPanel>(true);
            }

            if(goHunter_ != null) {
                var preActive = goHunter_.activeInHierarchy;

                isVisible_ = true;
                foreach (var panel in panels_) {
                    isVisible_ = isVisible_ && panel.enabled && panel.gameObject.activeInHierarchy && (panel.alpha > 0.01f);
                }
                goHunter_.SetActive(isVisible_ && isDisplay_);

                if (isVisible_ && isDisplay_ && !preActive) {
                    playAnimation_();
                }
            }            
        }


        /// <summary>
        /// The assembled instance, or null while loading or after Clear.
        /// </summary>
        private GameObject goHunter_ = null;
        /// <summary>
        /// Primary animation, with the optional second one queued after it.
        /// </summary>
        private string animationName_ = string.Empty;
        private string animationName2_ = string.Empty;
        private bool isBusy_ = false;

        /// <summary>
        /// Normal shows every part group; the detail modes hide the groups that are not being shown
        /// after the build.
        /// </summary>
        private DisplayType displayType_ = DisplayType.Normal;
        private enum DisplayType {
            Normal,
            DetailWeapon,
            DetailGuard,
        }
        /// <summary>
        /// Indices into requests_; Num sizes the array.
        /// </summary>
        private enum ResourceType {
            BaseModel,
            Helmet,
            Armor,
            Gauntlet,
            Weapon,
            Loading,
            FaceMale,
            FaceFemale,
            Num
        }
        private static long lastCreateFrameCount_ = 0; // NOTE: 同時に最大一本のロードしか流さない.

        /// <summary>
        /// Glow entries from the last setup; null means none are attached.
        /// </summary>
        EffectNodeInfo[] effectNodes_ = null;

        bool isDisplay_ = true;
        /// <summary>
        /// Result of the last panel check, combined with isDisplay_ when activating the model.
        /// </summary>
        bool isVisible_ = true;
        bool hideFace_ = false;

        int gender_ = 0;
        bool initial_ = false;

        GameObject goLoading_ = null;
        /// <summary>
        /// Face material picked by gender in UpdateLoading before the model is built.
        /// </summary>
        Material matFace_ = null;
        SimHunterModelUpdator updator_ = null;
        /// <summary>
        /// One slot per ResourceType; null slots are ignored by the done check.
        /// </summary>
        SysResourceRequest[] requests_ = new SysResourceRequest[(int)ResourceType.Num];

        UIPanel[] panels_ = null;

        /// <summary>
        /// Outline width written into every renderer's _OutlineWidth after a build.
        /// </summary>
        [SerializeField]
        float _outlineWidth = 0.0002f;

        [SerializeField]
        string _layerName = string.Empty;


        /// <summary>
        /// Face material paths; the face number fills {0:d3} as three digits.
        /// </summary>
        static string MALE_MATERIAL = "Assets/DLC/FaceMaterials/tex_ht_0000000_m03_{0:d3}.mat";
        static string FEMALE_MATERIAL = "Assets/DLC/FaceMaterials/tex_ht_0000000_f13_{0:d3}.mat";
    }

}
