/*
 * Exposes per-account preferences as static calls by using the current SysAccount.accountId as the
 * service name in the shared SysSaveData. accountId is read on every call, so a change of account
 * switches to that account's group. The first access to impl loads the stored data once. Saves
 * also happen when the application quits or pauses.
 */
namespace DRAROTEC
{
    using UnityEngine;

    public class SysUserSaveData : SysSingletonBase<SysUserSaveData>
    {
        /// <summary>
        /// Cached so that Load runs only on first use. Later calls reuse the same in-memory data.
        /// </summary>
        private static SysSaveData _impl;
        private static SysSaveData impl
        {
            get
            {
                if (_impl == null)
                {
                    _impl = SysSaveData.instance;
                    // Loads before first use, so reads right after start-up see the stored values.
                    _impl.Load();
                }
                return _impl;
            }
        }

        private static string accountId
        {
            get
            {
                return SysAccount.accountId;
            }
        }

        public static void DeleteAll()
        {
            impl.DeleteAll(accountId);
        }

        public static void DeleteKey(string key)
        {
            impl.DeleteKey(accountId, key);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }
        public static int GetInt(string key, int defaultValue)
        {
            return impl.GetInt(accountId, key, defaultValue);
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0.0f);
        }
        public static float GetFloat(string key, float defaultValue)
        {
            return impl.GetFloat(accountId, key, defaultValue);
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }
        public static string GetString(string key, string defaultValue)
        {
            return impl.GetString(accountId, key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            impl.SetInt(accountId, key, value);
        }

        public static void SetFloat(string key, float value)
        {
            impl.SetFloat(accountId, key, value);
        }

        public static void SetString(string key, string value)
        {
            impl.SetString(accountId, key, value);
        }

        public static bool HasKey(string key)
        {
            return impl.HasKey(accountId, key);
        }

        public static void Save()
        {
            impl.Save();
        }

        /// <summary>
        /// Reloads from PlayerPrefs and discards any unsaved changes for every account.
        /// </summary>
        public static void Load()
        {
            impl.Load();
        }

        void OnApplicationQuit()
        {
            impl.Save();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Unity passes true when the app goes to the background. Saving then keeps changes if
            // the process is killed while paused.
            if (pauseStatus)
            {
                impl.Save();
            }
        }
    }
}
