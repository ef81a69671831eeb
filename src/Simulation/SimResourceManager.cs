/*
 * Loads a fixed set of resident assets asynchronously and hands them out by exact asset path.
 * LoadResidentFile starts one SysResourceRequest per path and keeps each one with its path in
 * infos_. isLoaded reports when every request is done, and GetPrefab and GetAsset look paths up in
 * infos_. UnloadResidentFile, which also runs when the singleton is destroyed, unloads every
 * request and clears infos_, after which lookups fail until the next load.
 */
namespace Simulation {
	using UnityEngine;
	using System;
	using DRAROTEC;
	
	// リソースマネージャー
	public class SimResourceManager : SysSingletonBase<SimResourceManager> {
		/// <summary>
		/// Pairs a resident asset path with the request that loads it; lookups match on filename.
		/// </summary>
		public class ResourceInfo {
			public string filename;
			public SysResourceRequest request;
		};
		/// <summary>
		/// This is null before loading and after unloading. That null state keeps loading from
		/// starting twice and makes lookups return null.
		/// </summary>
		ResourceInfo[] infos_;

		/// <summary>
		/// Every path that GetPrefab or GetAsset is asked for must appear here, including the icon
		/// prefabs SimObjectPool instantiates.
		/// </summary>
		string[] _residentFilenames = {
			"Assets/Sim Assets/Interfaces/Prefabs/Top/SimBg.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimEmptyMessage.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimEmptyMessageRoom.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimMainBanner.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimMainLeadButtons_launch.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimMainTopButtons_launch.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimMainRanking.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimHomeRanking.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimHomeCharaCenter.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimCharaProfileEasy_launch.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Home/SimCharaProfileEasy_launch2.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellBanner.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellShopBanner.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellQuestBanner.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellMedalBanner.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMenuSubNormalGacha.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaMedalExchangeCell.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIItemIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICapsuleIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIRecipeIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIcon.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconFriend.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconGacha.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconRoot.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestMapRoad.prefab",
			"Assets/Common Assets/Interfaces/Prefabs/Loading/Model_Loading.prefab",
			"Assets/DLC/FaceMaterials/tex_ht_0000000_m03.mat",
			"Assets/DLC/FaceMaterials/tex_ht_0000000_f13.mat",
			"Assets/DLC/Hunters/BaseModels_sim/Prefabs/ht_0000000_bow_sim.prefab",
			"Assets/DLC/Hunters/BaseModels_sim/Prefabs/ht_0000000_dagger_sim.prefab",
			"Assets/DLC/Hunters/BaseModels_sim/Prefabs/ht_0000000_hammer_sim.prefab",
			"Assets/DLC/Hunters/BaseModels_sim/Prefabs/ht_0000000_lance_sim.prefab",
			"Assets/DLC/Hunters/BaseModels_sim/Prefabs/ht_0000000_sword_sim.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_swd.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_dgr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_dgr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_bow.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_hmr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_lnc.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_shld.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_head.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_body.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_arm_l.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_arm_r.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_leg.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_01_leg.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_swd.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_dgr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_dgr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_bow.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_hmr.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_lnc.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_shld.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_head.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_body.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_arm_l.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_arm_r.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_leg.prefab",
			"Assets/DLC/Effects/sim/Prefabs/eff_sim_kira_02_leg.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimGearContinuationEff_04.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimGearContinuationEff_05.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimSoulContinuationEff_04.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimSoulContinuationEff_05.prefab",
		};

		// 常駐アセット読み込み
		static public void LoadResidentFile()
		{
			instance.loadResidentFile_();
		}
		// 常駐アセット解放
		static public void UnloadResidentFile()
		{
			instance.unloadResidentFile_();
		}
		// 常駐アセットのロードが終了したら真
		static public bool isLoaded
		{
			get { return instance.isLoaded_; }
		}
		// Prefab取得
		static public GameObject GetPrefab(string filename)
		{
			return instance.getPrefab_(filename);
		}
		// Asset取得
		static public UnityEngine.Object GetAsset(string filename)
		{
			return instance.getAsset_(filename);
		}
		


		void loadResidentFile_()
		{
			// A second call while infos_ is set does nothing, so requests start at most once per
			// load/unload cycle.
			if(infos_ == null) {
				infos_ = new ResourceInfo[_residentFilenames.Length];
				for(int i = 0; i < _residentFilenames.Length; ++i) {
					ResourceInfo info = new ResourceInfo();
					info.filename = _residentFilenames[i];
					// Requests are asynchronous, so nothing is ready on return; isLoaded tells
					// when all have finished.
					info.request = SysResourceLoader.Load(info.filename, SysResourceLoadType.Async);
					infos_[i] = info;
				}
			}
		}
		void unloadResidentFile_()
		{
			if(infos_ != null) {
				foreach(var info in infos_) {
					// Every request is unloaded, then the array is dropped so that a later
					// LoadResidentFile creates fresh requests.
					info.request.UnloadAsset();
				}
				infos_ = null;
			}
		}
		bool isLoaded_
		{
			get {
				if(infos_ == null) {
					return false;
				}
				// Array.Exists finds any request still pending, and the negation is true only when
				// all are done. With three entries and one still loading, Exists returns true and
				// isLoaded is false.
				return !Array.Exists(infos_, p => !p.request.isDone);
			}
		}
		GameObject getPrefab_(string filename)
		{
			// This returns null when called before LoadResidentFile or after an unload.
			if(!SysDebug.VerifyNotNull(infos_, "{0} not found", filename)) {
				return null;
			}
			// The filename must equal a resident path exactly, including case, since == compares
			// strings ordinally.
			var resInfo = infos_.Find(p => p.filename == filename);
			if(!SysDebug.VerifyNotNull(resInfo, "{0} not found", filename)) {
				return null;
			}
			// Returns whatever the request holds, even while isLoaded is still false; nothing here
			// waits for the load.
			return resInfo.request.prefab;
		}
		UnityEngine.Object getAsset_(string filename)
		{
			if(!SysDebug.VerifyNotNull(infos_, "{0} not found", filename)) {
				return null;
			}
			var resInfo = infos_.Find(p => p.filename == filename);
			if(!SysDebug.VerifyNotNull(resInfo, "{0} not found", filename)) {
				return null;
			}
			// Same lookup as getPrefab_, but it returns the request's asset, as needed for
			// non-prefab entries such as the .mat files.
			return resInfo.request.asset;
		}
		protected override void OnSingletonDestroy()
		{
			// Tearing down the singleton releases the resident requests the same way
			// UnloadResidentFile does.
			unloadResidentFile_();
		}
	}
} // Simulation
