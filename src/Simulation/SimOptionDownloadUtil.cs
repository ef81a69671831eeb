using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ユーティリティ：ダウンロード
	/// </summary>
	public class SimOptionDownloadUtil
	{
		/// <summary>
		/// 保存キー
		/// </summary>
		private const string SAVE_KEY = "CompleteDownload";

		/// <summary>
		/// 現在のアセットバージョンでダウンロード完了を記録する
		/// </summary>
		public static void Complete()
		{
			// The record is tied to the asset version, so a new asset version counts as not yet
			// downloaded.
			DRAROTEC.SysGlobalSaveData.SetString(SAVE_KEY, DRAROTEC.SysBuildSetting.assetVersion);
			DRAROTEC.SysGlobalSaveData.Save();
		}

		/// <summary>
		/// 現在のアセットバージョンでダウンロード完了済みかどうか
		/// </summary>
		public static bool IsComplete()
		{
			// Any other saved value, including the cleared empty string, counts as incomplete.
			return DRAROTEC.SysGlobalSaveData.GetString(SAVE_KEY) == DRAROTEC.SysBuildSetting.assetVersion;
		}

		/// <summary>
		/// ダウンロード完了の記録を消去する
		/// </summary>
		public static void ClearComplete()
		{
			DRAROTEC.SysGlobalSaveData.SetString(SAVE_KEY, string.Empty);
			DRAROTEC.SysGlobalSaveData.Save();
		}

		/// <summary>
		/// 確認済みかどうか
		/// </summary>
		public static bool IsConfirmed
		{
			get;
			set;
		}
	}
}
