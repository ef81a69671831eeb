/*
 * Gives the game one static entry point for native features and receives their callbacks. Every
 * static call first runs initialize_, which creates the Android implementation once and stores it
 * in pimpl, then forwards to it. The instance methods cbLocationChanged_ and
 * cbDidReceiveMemoryWarning_ turn native callbacks into the static locationChanged and
 * didReceiveMemoryWarning events. The singleton's awake and destroy hooks connect the memory
 * warning to SysResourceRequestPool.PurgeCache, stop location updates, and release the
 * implementation.
 */
using System;
using System.Linq;
using System.Globalization;

namespace DRAROTEC
{
    /// <summary>
    /// ネイティブ機能を操作する為のプラグイン実装
    /// </summary>
    public class SysNativePlugin : SysSingletonBase<SysNativePlugin>
    {
        /// <summary>
        /// 位置情報の座標更新通知イベント
        /// </summary>
        public static event Action<double, double> locationChanged;
        /// <summary>
        /// メモリ警告通知イベント
        /// </summary>
        public static event Action didReceiveMemoryWarning;

        /// <summary>
        /// メモリ総量(KB)
        /// </summary>
        public static int TotalMemory()
        {
            // initialize_ costs only a null check after the first call. It keeps pimpl from being
            // null here, including after release_ has cleared it.
            initialize_();
            return pimpl.TotalMemory();
        }

        /// <summary>
        /// 空きメモリ量
        /// </summary>
        public static int FreeMemory()
        {
            initialize_();
            return pimpl.FreeMemory();
        }

        /// <summary>
        /// 現在のメモリ使用量(単位:KB)
        /// </summary>
        public static int UseMemory()
        {
            initialize_();
            return pimpl.UseMemory();
        }

        /// <summary>
        /// ログファイル出力
        /// </summary>
        public static void Log(string log)
        {
            initialize_();
            pimpl.Log(log);
        }

        /// <summary>
        /// ログ出力ファイルの指定
        /// </summary>
        public static void LogFile(string filename)
        {
            initialize_();
            pimpl.LogFile(filename);
        }

        /// <summary>
        /// ネイティブ側のログを保存する
        /// </summary>
        public static void SaveLogs()
        {
            initialize_();
            pimpl.SaveLogs();
        }

        /// <summary>
        /// 位置情報情報が取得できるか？
        /// </summary>
        public static bool LocationStart()
        {
            initialize_();
            SysDebug.Log("[Location]LocationStart");
            return pimpl.LocationStart();
        }

        /// <summary>
        /// 位置情報情報が取得停止
        /// </summary>
        public static void LocationStop()
        {
            initialize_();
            SysDebug.Log("[Location]LocationStop");
            pimpl.LocationStop();
        }

        // ネイティブからのコールバック
        // メッセージは経度と緯度でカンマで区切られている //
        private void cbLocationChanged_(string message)
        {
            SysDebug.Log("[Location]msg={0}", message);
            // Expects exactly "lon,lat" as text; fewer than two parts throws on indexing, and
            // double.Parse uses the invariant culture, so the device locale does not affect the
            // values.
            double[] lonLat = message.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            SysDebug.Log("[Location]lon={0},lat={1}", lonLat[0], lonLat[1]);
            // No event is raised when nothing is subscribed, but the parsed values are still
            // logged above.
            if (locationChanged != null)
            {
                locationChanged(lonLat[0], lonLat[1]);
            }
        }

        // ネイティブからのコールバック
        private void cbDidReceiveMemoryWarning_()
        {
            SysDebug.Log("[DidReceiveMemoryWarning]");
            if (didReceiveMemoryWarning != null)
            {
                didReceiveMemoryWarning();
            }
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnSingletonDestroy keeps the static event from
        /// gaining a duplicate PurgeCache handler each time the singleton is created again.
        /// </summary>
        protected override void OnSingletonAwake()
        {
            initialize_();

            // NOTE:OS警告が発生した時にキャッシュをクリアする。
            didReceiveMemoryWarning += SysResourceRequestPool.PurgeCache;
        }

        protected override void OnSingletonDestroy()
        {
            didReceiveMemoryWarning -= SysResourceRequestPool.PurgeCache;

            // LocationStop must run before release_. It calls initialize_, so if it ran after
            // release_ it would create a new implementation and leave it undisposed.
            LocationStop();
            release_();
        }

        // プライベートパート //
        private static SysNativePluginBase pimpl = null;

        // 初期化 //
        private static void initialize_()
        {
            // Returns early once the implementation exists, so repeated calls keep the same
            // implementation and its cached Java objects.
            if (pimpl != null)
            {
                return;
            }
            pimpl = new SysNativeAndroid();
        }

        // 解放 //
        private static void release_()
        {
            if (pimpl == null)
            {
                return;
            }
            // Disposing before clearing pimpl releases the implementation's native resources. The
            // next static call then builds a new implementation.
            pimpl.Dispose();
            pimpl = null;
        }
    }
}
