/*
 * Table of battle resource settings, plus helpers that build asset paths and load prefabs through
 * SysResourceLoader. The Instance singleton creates the table on first access. The static path
 * helpers format an asset name into a fixed folder. The load helpers return the prefab
 * synchronously, or through an iterator that yields until loading finishes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Rpg.Battle.Data
{
	/// <summary>
	/// バトル用リソース情報
	/// </summary>
	public class BattleResources : LocalDatabase.Table
	{
		/// <summary>
		/// 自身
		/// </summary>
		private static BattleResources instance;

		/// <summary>
		/// プレイヤー色リスト
		/// </summary>
		public Color[]	playerColor;

		/// <summary>
		/// 滞在時間の初期値
		/// </summary>
		public float	defaultStayTime;

		/// <summary>
		/// ハンター基本スケール
		/// </summary>
		public float	hunterBaseScale = 0.05f;
		/// <summary>
		/// モンスター基本スケール
		/// </summary>
		public float	monsterBaseScale = 0.035f;
		/// <summary>
		/// デフォルトで利用するモンスターID
		/// </summary>
		public int		defaultMonsterId = -1;
		/// <summary>
		/// デフォルトで利用する武器状態異常ID
		/// </summary>
		public int		defaultWeaponAffectId = -1;

		/// <summary>
		/// Tableのインタフェース
		/// </summary>
		public static BattleResources Instance
		{
			get
			{
				if (BattleResources.instance == null) {
					BattleResources.instance = LocalDatabase.CreateTable<BattleResources>();
				}
				return BattleResources.instance;
			}
		}

		public void PreloadPrefab(string path, bool isAsync)
		{
			// Null or empty paths are ignored; the load request is started but its result is not
			// kept.
			if (string.IsNullOrEmpty(path)) {
				return;
			}
			DRAROTEC.SysResourceLoader.Load(path, isAsync);
		}

		public UnityEngine.GameObject GetPrefab(string path)
		{
			if (string.IsNullOrEmpty(path)) {
				return null;
			}
			// Loads synchronously, so the prefab is available as soon as the call returns.
			var request = DRAROTEC.SysResourceLoader.Load(path, false);
			return request.prefab;
		}

		public IEnumerator<UnityEngine.GameObject> GetPrefabAsync(string path)
		{
			// An empty path ends the sequence without yielding anything, so a caller waiting for
			// the last value gets no prefab.
			if (string.IsNullOrEmpty(path)) {
				yield break;
			}
			var request = DRAROTEC.SysResourceLoader.Load(path, true);
			// Each step yields null while the request is busy and then yields the prefab as the
			// final value; driven as a coroutine, this waits across frames.
			while (request.isBusy) {
				yield return null;
			}
			yield return request.prefab;
		}

		/// <summary>
		/// アセット種類
		/// </summary>
		public enum AssetType
		{
			FieldModel,
			HunterModel,
			MonsterModel,
			EffectModel,
			Effect2D
		}

		/// <summary>
		/// アセットラベル
		/// </summary>
		public enum Label
		{
			None,
			GuardEffect,
			JustGuardEffect,
		}

		public static string CommonModelPath(string assetName)
		{
			return string.Format("Assets/Battle Assets/Interfaces/Prefabs/{0}.prefab", assetName);
		}

		public static string FieldModelPath(string assetName)
		{
			// Field models share the common interface prefab folder, and UIModelPath and
			// Effect2dPath format that same folder.
			return CommonModelPath(assetName);
		}

		public static string HunterBaseMaterialPath(string assetName)
		{
			return string.Format("Assets/DLC/FaceMaterials/{0}.mat", assetName);
		}
		public static string HunterModelPath(string assetName)
		{
			return string.Format("Assets/DLC/Hunters/{0}.prefab", assetName);
		}
		public static string MonsterModelPath(string assetName)
		{
			return string.Format("Assets/DLC/Monsters/{0}.prefab", assetName);
		}
		public static string EffectModelPath(string assetName)
		{
			return string.Format("Assets/DLC/Effects/btl/Prefabs/{0}.prefab", assetName);
		}
		public static string UIModelPath(string assetName)
		{
			return string.Format("Assets/Battle Assets/Interfaces/Prefabs/{0}.prefab", assetName);
		}
		public static string Effect2dPath(string assetName)
		{
			return string.Format("Assets/Battle Assets/Interfaces/Prefabs/{0}.prefab", assetName);
		}
		public static string BGTexturePath(string assetName)
		{
			// Background and large-icon paths get no file extension, unlike the prefab and
			// material paths.
			return string.Format("Assets/DLC/2DTextures/BackGrounds/{0}", assetName);
		}
		public static string GearBurstMonster2dPath(string assetName)
		{
			return string.Format("Assets/DLC/2DTextures/Monster_Icon_Large/{0}", assetName);
		}
	}
}
