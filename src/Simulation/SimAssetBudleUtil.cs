using UnityEngine;
using System.IO;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ユーティリティ：アセットバンドル
	/// Names the asset bundles each part of the game loads, and releases the ones the next part
	/// does not use. Asset files are bundle file names; single files are asset paths looked up by
	/// folder. The tutorial battles use the builtin tutorial bundles that SimSeqInitAssetBundle
	/// loads at start; no file names the Sim and battle bundles, so "sim.unity3d" and
	/// "battle.unity3d" are assumed names; the single-file folders are those the code loads assets from.
	/// </summary>
	public class SimAssetBudleUtil
	{
		public static string[] SimAssetFiles				= { "sim.unity3d" };
		public static string[] SimSingleFiles				= { "Assets/DLC/2DTextures", "Assets/DLC/Hunters", "Assets/DLC/FaceMaterials", "Assets/DLC/PotatoNavi", "Assets/DLC/Datas" };
		public static string[] BattleAssetFiles				= { "battle.unity3d" };
		public static string[] TutorialBattleAssetFiles		= SimSeqInitAssetBundle.RemoveTutorialBuiltinFiles;
		public static string[] FirstBattleAssetFiles		= SimSeqInitAssetBundle.RemoveTutorialBuiltinFiles;
		public static string[] FirstBattleSingleFiles		= { "Assets/DLC/Effects", "Assets/DLC/Hunters", "Assets/DLC/Monsters" };

		/// <summary>
		/// 言語変更などで展開済みのアセットバンドルを消す要求. Cleared by DeleteAssetBundleFile.
		/// </summary>
		public static bool IsAssetBundleDeleteSend { get; set; }

		/// <summary>
		/// 展開済みのアセットバンドルファイル(*.unity3d)を削除する. With all, every installed file goes.
		/// A file that cannot be deleted is left.
		/// </summary>
		public static void DeleteAssetBundleFile(bool all)
		{
			foreach (string path in Directory.GetFiles(SysBuildSettingUtil.installTargetPath, all ? "*" : "*.unity3d"))
			{
				try
				{
					File.Delete(path);
				}
				catch (System.Exception)
				{
				}
			}
			IsAssetBundleDeleteSend = false;
		}

		/// <summary>
		/// バトルで使わないアセット(Sim)を解放する
		/// </summary>
		public static void ReleaseUnuseAssetForBattle(bool unloadUnusedAssets)
		{
			release_(SimAssetFiles);
			if (unloadUnusedAssets)
			{
				Resources.UnloadUnusedAssets();
			}
		}

		/// <summary>
		/// Simで使わないアセット(バトル)を解放する
		/// </summary>
		public static void ReleaseUnuseAssetForSim()
		{
			release_(BattleAssetFiles);
			release_(TutorialBattleAssetFiles);
			release_(FirstBattleAssetFiles);
		}

		// Dropping the create request lets the downloader unload the bundle once nothing refers to it.
		static void release_(string[] files)
		{
			if (SysBuildSetting.isAssetBundleDisable || SysSingletonBase<SysContentsDownloader>.instance == null)
			{
				return;
			}
			foreach (string file in files)
			{
				SysContentsDownloadStatus status = SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo(file);
				if (status != null)
				{
					status.requestCreate = false;
				}
			}
		}
	}
}
