/*
 * Implements the native plugin hooks for Android. Memory figures come from Unity's SystemInfo and
 * a Java runtime object, while log saving and location tracking are forwarded to Java classes
 * through AndroidJavaObject. Each Java object is created on first need, cached in a field, and
 * released by Dispose.
 */
using UnityEngine;

namespace DRAROTEC
{
    /// <summary>
    /// ネイティブ機能を操作する為のプラグイン実装(Android)
    /// </summary>
    public class SysNativeAndroid : SysNativePluginBase
    {
        /// <summary>
        /// Converts megabytes to kilobytes: for example, 4096 MB gives 4096 * 1024 = 4,194,304 KB.
        /// </summary>
        public override int TotalMemory()
        {
            // メモリ総量(KB)
            return SystemInfo.systemMemorySize * 1024; // SystemInfo.systemMemorySizeは「MB単位の RAM の容量」
        }

        public override int FreeMemory()
        {
            return 0; // android doesn't support.
        }

        public override int UseMemory()
        {
            // 現在のメモリ使用量(単位:KB)
            if (runtime_ == null)
            {
                runtime_ = new AndroidJavaObject("java.lang.Runtime");
            }
            return (int)runtime_.Call<long>("totalMemory") / 1024;
        }

        public override void Log(string log)
        {
            // 何もしない。
        }

        public override void LogFile(string filename)
        {
            // 何もしない。
        }

        public override void SaveLogs()
        {
            if (logger_ == null)
            {
                logger_ = new AndroidJavaObject("jp.co.dorbetor.sgn.util.Logger");
            }
            logger_.Call("SaveLogs");
        }
        public override bool LocationStart()
        {
            if (location_ == null)
            {
                location_ = new AndroidJavaObject("jp.co.dorbetor.sgn.util.LocationCheck");
            }
            // Passes the name of the receiving object and of the callback method defined in
            // SysNativePlugin, so coordinate updates come back as cbLocationChanged_ messages. rc
            // is the Java side's own result.
            var rc = location_.Call<bool>("Start", "SysNativePlugin", "cbLocationChanged_");
            SysDebug.Log("[Location:Android]LocationStart");
            return rc;
        }

        public override void LocationStop()
        {
            // Creates the Java object if needed, so Stop still reaches the native side even when
            // LocationStart never ran on this instance.
            if (location_ == null)
            {
                location_ = new AndroidJavaObject("jp.co.dorbetor.sgn.util.LocationCheck");
            }
            location_.Call("Stop");
            SysDebug.Log("[Location:Android]LocationStop");
        }

        public override void Dispose()
        {
            if (runtime_ != null)
            {
                runtime_.Dispose();
                // Clearing each field after disposing lets a later call build a fresh Java object
                // instead of reusing a released one.
                runtime_ = null;
            }
            if (logger_ != null)
            {
                logger_.Dispose();
                logger_ = null;
            }
            if (location_ != null)
            {
                location_.Dispose();
                location_ = null;
            }
        }

        // プライベートパート //
        private AndroidJavaObject runtime_;
        private AndroidJavaObject logger_;
        private AndroidJavaObject location_;
    }
}
