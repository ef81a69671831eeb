/*
 * Provides static get, set, delete and save calls over one shared SysSaveData instance. Each call
 * passes a fixed service name, so these values stay in their own section of that store. The store
 * is fetched and loaded lazily through impl on first use, so any accessor can be called first.
 * Pending changes are written when the application quits or is paused.
 */
using UnityEngine;

namespace DRAROTEC
{
    /// <summary>
    /// アクセサ郡。
    /// </summary>
    public class SysGlobalSaveData : SysSingletonBase<SysGlobalSaveData>
    {
        public static void DeleteAll ()                            { impl.DeleteAll (GlobalService      ); }
        public static void DeleteKey (string key)                  { impl.DeleteKey (GlobalService, key ); }
        /// <summary>
        /// Without a default argument, a missing int or float reads as 0.
        /// </summary>
        public static int      GetInt (string key)                 { return GetInt (key, 0        );      }
        public static int      GetInt (string key, int    defaultValue)    { return impl.GetInt   (GlobalService, key, defaultValue );   }
        public static float  GetFloat (string key)                 { return GetFloat (key, 0        );    }
        public static float  GetFloat (string key, float  defaultValue)    { return impl.GetFloat  (GlobalService, key, defaultValue ); }
        public static string GetString(string key)                 { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)    { return impl.GetString (GlobalService, key, defaultValue ); }
        public static void     SetInt (string key, int value)      { impl.SetInt    (GlobalService, key, value); }
        public static void   SetFloat (string key, float value)    { impl.SetFloat  (GlobalService, key, value); }
        public static void  SetString (string key, string value)   { impl.SetString (GlobalService, key, value); }
        public static bool    HasKey (string key)                  { return impl.HasKey (GlobalService, key);     }

        public static void    Save ()                              { impl.Save();     }
        public static void    Load ()                              { impl.Load();     }

        private void OnApplicationQuit()
        {
            impl.Save();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // pauseStatus is true when the application goes into the background. Resuming passes
            // false and needs no save.
            if (pauseStatus)
                impl.Save();
        }

        private const string GlobalService = "___GLOBAL_SAVE_DATA___";

        private static SysSaveData impl {
            get {
                // The first access loads the data once. Later calls reuse the cached reference
                // without reloading, including the quit and pause saves.
                if (_impl == null) {
                    _impl = SysSaveData.instance;
                    _impl.Load();
                }
                return _impl;
            }
        }

        private static DRAROTEC.SysSaveData _impl;
    }
}
