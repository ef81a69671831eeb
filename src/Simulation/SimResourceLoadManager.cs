/*
 * Drives incremental loading for registered texture, picture, hunter-model and monster-model
 * updaters. Update calls UpdateLoading on each of them every frame, in that group order. The
 * registries are static lists, so registering works without touching the instance, and
 * OnSingletonAwake empties them.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;
	using System.Collections.Generic;
	
	// アセット動的ロード最適化管理
	public class SimResourceLoadManager : SysSingletonBase<SimResourceLoadManager> {
		static List<SimTextureLoaderUpdator>	texLoaders_		= new List<SimTextureLoaderUpdator>();
		static List<SimPictureLoaderUpdator>	pictureLoaders_	= new List<SimPictureLoaderUpdator>();
		static List<SimHunterModelUpdator>		hunters_		= new List<SimHunterModelUpdator>();
		static List<SimMonsterModelUpdator>		monsters_		= new List<SimMonsterModelUpdator>();

		// 登録系
		static public void RegistTextureLoader(SimTextureLoaderUpdator texLoader)
		{
			// Adding the same updater twice makes it update twice per frame. Remove drops one
			// occurrence and ignores updaters that are not in the list.
			texLoaders_.Add(texLoader);
		}
		static public void UnRegistTextureLoader(SimTextureLoaderUpdator texLoader)
		{
			texLoaders_.Remove(texLoader);
		}
		static public void RegistPictureLoader(SimPictureLoaderUpdator pictureLoader)
		{
			pictureLoaders_.Add(pictureLoader);
		}
		static public void UnRegistPictureLoader(SimPictureLoaderUpdator pictureLoader)
		{
			pictureLoaders_.Remove(pictureLoader);
		}
		static public void RegistHunterModel(SimHunterModelUpdator hunter)
		{
			hunters_.Add(hunter);
		}
		static public void UnRegistHunterModel(SimHunterModelUpdator hunter)
		{
			hunters_.Remove(hunter);
		}
		static public void RegistMonsterModel(SimMonsterModelUpdator monster)
		{
			monsters_.Add(monster);
		}
		static public void UnRegistMonsterModel(SimMonsterModelUpdator monster)
		{
			monsters_.Remove(monster);
		}
		
		// 初期化
		protected override void OnSingletonAwake()
		{
			// Any registration made before the singleton awakes is discarded here.
			texLoaders_.Clear();
			pictureLoaders_.Clear();
			hunters_.Clear();
			monsters_.Clear();
		}

		//--------------------------------------------------
		void Update()
		{
			// An updater must not register or unregister inside UpdateLoading, since changing a
			// List during foreach throws InvalidOperationException.
			foreach(SimTextureLoaderUpdator texLoader in texLoaders_) {
				texLoader.UpdateLoading();
			}
			foreach(SimPictureLoaderUpdator pictureLoader in pictureLoaders_) {
				pictureLoader.UpdateLoading();
			}
			foreach(SimHunterModelUpdator hunter in hunters_) {
				hunter.UpdateLoading();
			}
			foreach(SimMonsterModelUpdator monster in monsters_) {
				monster.UpdateLoading();
			}
		}
	}
} // Simulation
