/*
 * Builds a monster model for UI display from a base-model prefab and a skin prefab, loaded
 * asynchronously by gear id. One of the Setup variants picks the idle animation and starts both
 * loads through setupCoreAsync_. Each Setup variant also registers a SimMonsterModelUpdator with
 * SimResourceLoadManager, as Awake does. UpdateLoading is polled until both requests finish. It
 * then instantiates the model, applies layer, outline and material settings, and plays the
 * animation. A static frame counter limits model creation to one per frame across all instances.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIMonsterModel : MonoBehaviour {
		private GameObject goMonster_;

		private enum ResourceType {
			BaseModel,
			Skin,
			Num
		}
		/// <summary>
		/// One slot per ResourceType; Num is the array length, not a resource.
		/// </summary>
		private SysResourceRequest[] requests_ = new SysResourceRequest[(int)ResourceType.Num];

		private string animationName_;
		private bool isBusy_;
		/// <summary>
		/// Static, so it is shared by every instance; it holds the frame of the last model
		/// creation.
		/// </summary>
		private static long lastCreateFrameCount_;

		private bool initial_;

		private SimMonsterModelUpdator updator_;

		[SerializeField]
		private float _outlineWidth = 0.0002f;

		[SerializeField]
		private string _layerName = string.Empty;

		public string layerName {
			get { return _layerName; }
			set { _layerName = value; }
		}

		public int layerId {
			get { return _layerName.IsNullOrEmpty() ? -1 : LayerMask.NameToLayer(_layerName); }
		}

		public int layerMask {
			// When layerName is empty, layerId is -1, and C# masks the shift count, so 1 << -1
			// evaluates to 1 << 31.
			get { return 1 << layerId; }
		}

		public void Setup(int gearId, string layerName = null) {
			animationName_ = SimMonsterUtil.GetAnimationName(gearId, "idle_gacha");
			setupCoreAsync_(SimMonsterUtil.GetBaseModelName(gearId), SimMonsterUtil.GetModelName(gearId), layerName);
		}

		public void SetupBanner(int gearId, string layerName = null) {
			animationName_ = SimMonsterUtil.GetAnimationName(gearId, "idle_banner");
			setupCoreAsync_(SimMonsterUtil.GetBaseModelName(gearId), SimMonsterUtil.GetModelName(gearId), layerName);
		}

		public void SetupBook(int gearId, string layerName = null) {
			animationName_ = SimMonsterUtil.GetAnimationName(gearId, "idle_sim");
			setupCoreAsync_(SimMonsterUtil.GetBaseModelName(gearId), SimMonsterUtil.GetModelName(gearId), layerName);
		}

		public bool isBusy {
			get { return isBusy_; }
		}

		private void setupCoreAsync_(string baseModel, string skin, string layerName) {

			// An empty argument keeps the serialized layer name.
			if(!layerName.IsNullOrEmpty()) {
				this.layerName = layerName;
			}

			// Destroys any previous model and unloads its requests before new loads replace them.
			Clear();

			requests_[(int)ResourceType.BaseModel] = SysResourceLoader.LoadAsync(Rpg.Battle.Data.BattleResources.MonsterModelPath(baseModel));
			requests_[(int)ResourceType.Skin] = SysResourceLoader.LoadAsync(Rpg.Battle.Data.BattleResources.MonsterModelPath(skin));

			isBusy_ = true;

			UpdateLoading();
			// Registration is guarded by a null check, so calling it again after Awake adds no
			// second updator.
			resist_();
		}

		public void Clear() {

			if(goMonster_ != null) {
				Destroy(goMonster_);
				goMonster_ = null;
			}

			for(int i=0; i<requests_.Length; ++i) {
				if(requests_[i] != null) {
					requests_[i].UnloadAsset();
					requests_[i] = null;
				}
			}

			isBusy_ = false;
		}

		public void UpdateLoading() {

			// The outline is set once on the first poll for renderers already present; it is
			// reapplied after the model is created.
			if(!initial_) {
				updateOutline_();
				initial_ = true;
			}

			updateVisibility_();

			if(!isBusy_) {
				return;
			}
			for(int i=0; i<requests_.Length; ++i) {
				if(requests_[i] != null && !requests_[i].isDone) {
					return;
				}
			}

			// If another instance already created a model this frame, creation waits for a later
			// poll while isBusy_ stays true.
			if(lastCreateFrameCount_ == SysTime.frameCountSinceStartup) {
				return;
			}
			lastCreateFrameCount_ = SysTime.frameCountSinceStartup;

			goMonster_ = CreateMonsterModel(transform, requests_[(int)ResourceType.BaseModel] != null ? requests_[(int)ResourceType.BaseModel].prefab : null, requests_[(int)ResourceType.Skin] != null ? requests_[(int)ResourceType.Skin].prefab : null);

			// A missing base prefab leaves isBusy_ true, so later polls try again.
			if(goMonster_ == null) {
				return;
			}

			Transform[] transforms = goMonster_.transform.GetComponentsInChildren<Transform>();

			for (int i = 0; i < transforms.Length; i++)
			{
				if (transforms[i].name == "shadow_grid")
				{
					transforms[i].gameObject.SetActive(false);
				}
			}

			foreach(var renderer in goMonster_.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
				renderer.updateWhenOffscreen = true;
			}

			// This searches the whole component hierarchy, not just the new model; accessing
			// material gives each renderer its own material instance.
			foreach(var renderer in GetComponentsInChildren<Renderer>(true)) {
				renderer.material.SetFloat("_HiddenHeight", -100f);
			}

			if(layerId >= 0) {
				goMonster_.SetLayerRecursively(layerId, true);
			}

			updateOutline_();
			updateVisibility_();
			playAnimation_();
			isBusy_ = false;
		}

		public static GameObject CreateMonsterModel(Transform parent, GameObject baseModel, GameObject skin) {
			// A skin alone cannot build a model; the skin is swapped onto the base model's
			// transforms only when given.
			if(baseModel == null) {
				return null;
			}
			GameObject goMonster = baseModel.InstantiateAsChild(parent);
			var trss = goMonster.GetComponentsInChildren<Transform>(true);
			if(skin != null) {
				Rpg.ModelUtils.SwapSkin(trss, skin, parent);
			}

			Transform trsMonster = goMonster.transform;
			// Copies the prefab's scale onto the new instance.
			trsMonster.localScale = baseModel.transform.localScale;
			return goMonster;
		}

		void Awake() {
			resist_();
		}

		/// <summary>
		/// Unregisters before Clear, so the updator is removed before the model and assets go away.
		/// </summary>
		void OnDestroy() {
			unresist_();
			Clear();
		}

		/// <summary>
		/// Restarts the idle animation when re-enabled, because playAnimation_ skips models that
		/// are inactive in the hierarchy.
		/// </summary>
		void OnEnable() {
			playAnimation_();
		}

		private void resist_() {

			if(updator_ == null) {
				updator_ = new SimMonsterModelUpdator(this);
				SimResourceLoadManager.RegistMonsterModel(updator_);
			}
		}

		private void unresist_() {

			if(updator_ != null) {
				SimResourceLoadManager.UnRegistMonsterModel(updator_);
				updator_ = null;
			}
		}

		private void playAnimation_() {
			if(goMonster_ == null) {
				return;
			}

			if(!goMonster_.activeInHierarchy) {
				return;
			}

			if(animationName_.IsNullOrEmpty()) {
				return;
			}

			// Assumes the model root carries an Animation component.
			var animation = goMonster_.GetComponent<Animation>();
			animation.Play(animationName_);
		}

		private void updateOutline_() {
			var renderers = this.GetComponentsInChildren<Renderer>(true);
			foreach(var renderer in renderers) {
				renderer.material.SetFloat("_OutlineWidth", _outlineWidth);
			}
		}

		private void updateVisibility_() {

		}
	}
}
