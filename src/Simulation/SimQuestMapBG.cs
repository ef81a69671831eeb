/*
 * Panel view that draws the quest map for one world and plays the clear and unlock effects on it.
 * cmdCreate takes the world id from args[0] and an optional start type from args[1], loads eight
 * prefabs with the world id in the map path, then builds the map and the dark overlay. When the
 * map has a potato icon, it also places the navigator character under that icon. The effect
 * commands each create an effect, play its animation, wait until the animation stops and destroy
 * the effect. These commands share goEffect_ and animeEffect_, so they run one at a time. The
 * potato methods return early when the navigator or its animation is absent.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestMapBG : SimPanelView
	{
		/// <summary>
		/// Indices into ResourceNames and requests_, so the order must match the path list.
		/// </summary>
		private enum ResourceType
		{
			SimQuestMap = 0,
			SimQuestMapDark,
			SimQuestFog,
			WorldClear,
			NewArea,
			NewGachaFind,
			GachaOpen,

			Potato,
			
			Num
		}
		private SysResourceRequest[]	requests_;

		private UnityEngine.GameObject	goImage_;
		private UnityEngine.GameObject	goDark_;
		private SimUIQuestMap			questMap_;
		private bool					isCreated_;
		private int						worldId_;
		private SimQuestMapStartType	startType_;
		private bool dark_;
		private UnityEngine.GameObject	goEffect_;
		private UnityEngine.Animation	animeEffect_;
		
		private UnityEngine.GameObject	goPotatoRoot_;
		private UnityEngine.GameObject	goPotato_;
		private UnityEngine.Animation	potatoAnimation_;
		private SimUIQuestIconFriend iconSelf_;

		/// <summary>
		/// Only the first path has a {0} placeholder, but every path is passed through
		/// FormatString(worldId_) in cmdCreate.
		/// </summary>
		string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestMap_{0}.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestMapDark.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestFog.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/Clear/SimQuestWorldClear.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/Clear/SimQuestNewAreaOpen.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/Clear/SimQuestNewGachaFind.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/Clear/SimQuestIconGachaOpen.prefab",
			"Assets/DLC/PotatoNavi/potato_navi.prefab",
		};

		public SimUIQuestMap questMap { get { return questMap_; } }
		public bool dark
		{
			get { return dark_; }
			// The value is kept even before the overlay exists, and cmdCreate applies it once
			// goDark_ is created.
			set
			{
				dark_ = value;
				if (goDark_ != null)
				{
					goDark_.SetActive(dark_);
				}
			}
		}

		public void ShowPotato(bool show)
		{
			if (goPotatoRoot_ == null) return;
			goPotatoRoot_.SetActive(show);
		}
		public void MovePotato(float duration)
		{
			if (goPotatoRoot_ == null) return;
			// Moving needs the root, a start icon and a destination icon, and returns silently if
			// any is missing.
			if (questMap.potatoIcon == null) return;
			if (questMap.potatoIconTo == null) return;

			questMap.PlacePotato(goPotatoRoot_ ,goPotato_, questMap.potatoIcon, questMap.potatoIconTo, duration);
		}
		public void IdlePotato()
		{
			if (potatoAnimation_ == null) return;
			potatoAnimation_.Play("navi_idle");
		}
		public void WalkPotato()
		{
			if (potatoAnimation_ == null) return;
			potatoAnimation_.Play("navi_walk_01");
		}
		public void ShowSelfPotato()
		{
			if (iconSelf_ == null)
			{
				// Created once, as a child of goPotatoRoot_ at offset (-60, 40, 150), so a map
				// with a potato icon is required first.
				iconSelf_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconFriend.prefab").InstantiateAsChild(goPotatoRoot_.transform, new Vector3(-60, 40, 150)).GetComponent<SimUIQuestIconFriend>();
				iconSelf_.AddFriend(new SimJsonWorldFriendData(){
					name = SimParamManager.jsonHome.userParam.name
				});
			}
		}
		public void HideSelfPotato()
		{
			if (iconSelf_ != null)
			{
				UnityEngine.GameObject.Destroy(iconSelf_.gameObject);
				iconSelf_ = null;
				// After the navigator's self icon is removed, the map is asked to show its own
				// self icon.
				questMap_.AddSelfIcon();
			}
		}
		
		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				SetDepth(-100);
				worldId_ = (int)args[0];
				// With only one argument the start type defaults to 0.
				startType_ = (SimQuestMapStartType)(args.Length >= 2 ? (int)args[1] : 0);
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i].FormatString(worldId_), SysResourceLoadType.Async);
				}
				phase++;
				break;
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						return;
					}
				}
				goImage_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.SimQuestMap].prefab);
				goImage_.transform.SetLocalPositionZ(500);
				goDark_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.SimQuestMapDark].prefab);
				// Applies any dark value that was set before creation.
				goDark_.SetActive(dark);
				questMap_ = goImage_.GetComponent<SimUIQuestMap>();
				questMap_.Setup(SimParamManager.jsonQuestList, SimParamManager.jsonGameBaseData, startType_);
				questMap.pinchView.touchable = false;

				if (questMap_.potatoIcon != null)
				{
					goPotatoRoot_ = new GameObject("PotatoRoot");
					// The root is parented under the map's potato icon, so the navigator is
					// positioned relative to that icon.
					goPotatoRoot_.transform.parent = questMap_.potatoIcon.transform;
					goPotatoRoot_.transform.Initialize();
	
					goPotato_ = requests_[(int)ResourceType.Potato].prefab.InstantiateAsChild(goPotatoRoot_.transform);
					// The navigator prefab is moved onto the "2D" layer, including its children.
					goPotato_.SetLayerRecursively(LayerMask.NameToLayer("2D"), true);
					questMap_.PlacePotato(goPotatoRoot_, goPotato_, questMap_.potatoIcon);

					var animations = goPotato_.GetComponentsInChildren<Animation>(true);
					// The first Animation found, counting inactive children, drives idle and walk;
					// with none, IdlePotato and WalkPotato do nothing.
					potatoAnimation_ = animations.Length > 0 ? animations[0] : null;
				}
				Done(null);
				break;
			}
		}
		
		public override void cmdRelease()
		{
			release_();
			Done(null);
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy ();
		}
		
		protected void release_()
		{
			if(requests_ != null){
				// Loops over the array's own length and skips null entries, so a partly filled
				// array is released without error.
				for (int i = 0; i < requests_.Length; i++) {
					if(requests_[i] != null) {
						requests_[i].UnloadAsset();
						requests_[i] = null;
					}
				}
			}
			requests_ = null;
			if (goImage_ != null) {
				UnityEngine.GameObject.Destroy(goImage_);
				goImage_ = null;
			}
			questMap_ = null;

			if (goDark_ != null) {
				UnityEngine.GameObject.Destroy(goDark_);
				goDark_ = null;
			}
			
			if (goEffect_ != null) {
				UnityEngine.GameObject.Destroy(goEffect_);
				goEffect_ = null;
			}
			animeEffect_ = null;

			if (goPotatoRoot_ != null)
			{
				UnityEngine.GameObject.Destroy(goPotatoRoot_);
				goPotatoRoot_ = null;
			}
			if (goPotato_ != null)
			{
				UnityEngine.GameObject.Destroy(goPotato_);
				goPotato_ = null;
			}
			potatoAnimation_ = null;
			// The self icon sits under goPotatoRoot_, which was destroyed above, so only the
			// reference is dropped here.
			iconSelf_ = null;
		}

		public void cmdWorldClear()
		{
			switch (phase) {
			case 0:
				// The world-clear and new-area effects go on the Main panel, the gacha-find effect
				// on this view's panel, and the gacha-open effect under the gacha icon.
				goEffect_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.WorldClear].prefab);
				animeEffect_ = goEffect_.GetComponentInChildren<Animation>();
				animeEffect_.Play();
				SysAudioPlayer.PlaySE("se_world_clear");
				phase++;
				break;
			case 1:
				// Phase 1 is polled until the clip stops, and then the effect is destroyed and the
				// shared fields are cleared for the next effect.
				if (animeEffect_.isPlaying) {
					return;
				}
				
				UnityEngine.GameObject.Destroy(goEffect_);
				goEffect_ = null;
				animeEffect_ = null;
				
				Done(null);
				break;
			}
		}

		public void cmdNewAreaOpen()
		{
			switch (phase) {
			case 0:
				goEffect_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.NewArea].prefab);
				animeEffect_ = goEffect_.GetComponentInChildren<Animation>();
				animeEffect_.Play();
				SysAudioPlayer.PlaySE("se_area_clear");
				phase++;
				break;
				
			case 1:
				if (animeEffect_.isPlaying) {
					return;
				}
				UnityEngine.GameObject.Destroy(goEffect_);
				goEffect_ = null;
				animeEffect_ = null;
				
				Done(null);
				break;
			}
		}

		public void cmdNewGachaFind()
		{
			switch (phase) {
			case 0:
				goEffect_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.NewGachaFind].prefab);
				animeEffect_ = goEffect_.GetComponentInChildren<Animation>();
				animeEffect_.Play();
				phase++;
				break;
				
			case 1:
				if (animeEffect_.isPlaying) {
					return;
				}
				UnityEngine.GameObject.Destroy(goEffect_);
				goEffect_ = null;
				animeEffect_ = null;
				
				Done(null);
				break;
			}
		}

		public void cmdGachaOpen()
		{
			switch (phase) {
			case 0:
				goEffect_ = requests_[(int)ResourceType.GachaOpen].prefab.InstantiateAsChild(questMap_.gachaIcon.transform);
				animeEffect_ = goEffect_.GetComponentInChildren<Animation>();
				animeEffect_.Play();
				// The icon stays hidden while the effect plays, and is shown again as opened in
				// phase 1.
				questMap_.gachaIcon.Hide();
				SysAudioPlayer.PlaySE("se_open_gacha");
				phase++;
				break;
				
			case 1:
				if (animeEffect_.isPlaying) {
					return;
				}
				UnityEngine.GameObject.Destroy(goEffect_);
				goEffect_ = null;
				animeEffect_ = null;

				questMap_.gachaIcon.isOpen = true;
				questMap_.gachaIcon.Show();

				Done(null);
				break;
			}
		}
	}
}
