/*
 * Chooses the folder CRI audio files are loaded from for a given file title. Titles with a
 * resident prefix come from the CRI streaming assets path. Other files come from the project's CRI
 * asset folder when asset bundles are disabled, and from the build's install path otherwise.
 */
using UnityEngine;

namespace DRAROTEC {
public class SysAudioUtil
{
	//--------------------------------------------------------------
	/// <summary>
	/// CRIのオリジナルのAssetの場所
	/// </summary>
	//--------------------------------------------------------------
	public const string CriOriginalAssetPath = "Assets/CRI Assets";

	//-------------------------------------------------------
	/// <summary>
    /// CRIのアセットパス
    /// </summary>
	/// <param name="fileTitle">ファイルタイトル</param>
    /// <returns>アセットパス</returns>
	//-------------------------------------------------------
	public static string CriAssetPath(string fileTitle)
	{
		if (IsCriResidentFile(fileTitle))
		{
			return CriWare.streamingAssetsPath;
		}

		if (SysBuildSetting.isAssetBundleDisable)
		{
			return SysFileUtil.AssetPathToFullPath(CriOriginalAssetPath);
		}
		return SysBuildSettingUtil.installTargetPath;;
	}

	//-------------------------------------------------------
	/// <summary>
    /// ResidentAcbか？
    /// </summary>
	/// <param name="fileTitle">ファイルタイトル</param>
    /// <returns>ResidentFileならtrue</returns>
	//-------------------------------------------------------
	public static bool IsCriResidentFile(string fileTitle)
	{
		// A plain prefix match using string.StartsWith(string), which compares with the current
		// culture; a null title throws.
		return fileTitle.StartsWith("Common") ||
				fileTitle.StartsWith("PotatoAudio") ||
				fileTitle.StartsWith("Battle") ||
				fileTitle.StartsWith("Bgm") ||
				fileTitle.StartsWith("Sim");
	}

}


}
