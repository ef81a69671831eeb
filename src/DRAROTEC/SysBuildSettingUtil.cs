using UnityEngine;
using System.IO;

namespace DRAROTEC
{
	/// <summary>
	/// ビルド設定ファイルの読み込みとインストール先.
	/// </summary>
	public static class SysBuildSettingUtil
	{
		const string BuildSettingFile = "BuildSetting.txt";

		/// <summary>
		/// ダウンロードしたファイルの置き場所. Created on first use, so listing it never fails.
		/// </summary>
		public static string installTargetPath
		{
			get
			{
				string path = SysFileUtil.PathCombine(Application.persistentDataPath, "Install");
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				return path;
			}
		}

		/// <summary>
		/// Reads BuildSetting.txt from the streaming assets: a JSON object whose keys are the
		/// SysBuildSetting member names. Keys it lacks keep their values; no file changes nothing.
		/// </summary>
		public static void LoadBuildSetting()
		{
			string path = SysFileUtil.PathCombine(Application.streamingAssetsPath, BuildSettingFile);
			if (!File.Exists(path))
			{
				return;
			}
			SysJsonData jsonData = SysJsonParser.MakeJsonData(File.ReadAllText(path));
			foreach (var keyVal in jsonData.dictionary)
			{
				switch (keyVal.Key)
				{
				case "simServer":            SysBuildSetting.OverrideSimServerInitial(true, keyVal.Value.stringValue); break;
				case "downloadServer":       SysBuildSetting.OverrideDLServerInitial(true, keyVal.Value.stringValue); break;
				case "romVersion":           SysBuildSetting.romVersion = keyVal.Value.stringValue; break;
				case "romName":              SysBuildSetting.romName = keyVal.Value.stringValue; break;
				case "assetVersion":         SysBuildSetting.assetVersion = keyVal.Value.stringValue; break;
				case "loadFrom":             SysBuildSetting.loadFrom = (SysBuildSetting.LoadFrom)System.Enum.Parse(typeof(SysBuildSetting.LoadFrom), keyVal.Value.stringValue); break;
				case "isAssetBundleDisable": SysBuildSetting.isAssetBundleDisable = keyVal.Value.boolValue; break;
				}
			}
		}
	}
}
