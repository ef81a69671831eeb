using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// ビルド設定(接続先サーバー、バージョン、アセットバンドルの読み込み元).
	/// The values are static, so they can be read before the component wakes; the build setting
	/// file (SysBuildSettingUtil.LoadBuildSetting) and the version check replace them.
	/// </summary>
	public class SysBuildSetting : SysSingletonBase<SysBuildSetting>
	{
		/// <summary>
		/// Where download files come from: the download server, or the app's own streaming assets.
		/// </summary>
		public enum LoadFrom
		{
			Server,
			StreamingAssets,
		}

		static string simServerInitial_ = "http://sim.game-server.example";
		static string dlServerInitial_ = "http://dl.game-server.example/content";
		static string simServerOverride_;
		static string dlServerOverride_;

		/// <summary>
		/// ゲームサーバー. An override, while set, wins over the initial server.
		/// </summary>
		public static string simServer
		{
			get{ return simServerOverride_ ?? simServerInitial_; }
		}

		/// <summary>
		/// ダウンロードサーバー.
		/// </summary>
		public static string downloadServer
		{
			get{ return dlServerOverride_ ?? dlServerInitial_; }
		}

		public static string romVersion = "1.0.0";
		public static string romName = "1.0.0";
		public static string assetVersion = string.Empty;
		public static LoadFrom loadFrom = LoadFrom.Server;
		public static bool isAssetBundleDisable;
		public static bool isBuildSettingFileDisable;

		/// <summary>
		/// Sets (enable) or clears the server that replaces the initial one, e.g. the one the
		/// version check names.
		/// </summary>
		public static void OverrideSimServer(bool enable, string url)
		{
			simServerOverride_ = enable ? url : null;
		}

		public static void OverrideDLServer(bool enable, string url)
		{
			dlServerOverride_ = enable ? url : null;
		}

		/// <summary>
		/// Replaces the initial server itself (the server chosen at start); a later override
		/// still wins over it. enable false leaves it as it was.
		/// </summary>
		public static void OverrideSimServerInitial(bool enable, string url)
		{
			if (enable) simServerInitial_ = url;
		}

		public static void OverrideDLServerInitial(bool enable, string url)
		{
			if (enable) dlServerInitial_ = url;
		}
	}
}
