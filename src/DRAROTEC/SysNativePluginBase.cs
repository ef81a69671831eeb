/*
 * Defines the native plugin contract with neutral defaults. Memory queries return 0, LocationStart
 * returns false, and the logging, stop and Dispose calls do nothing, so a platform subclass
 * overrides only what it supports.
 */
using System;

namespace DRAROTEC
{
    /// <summary>
    /// ネイティブ機能を操作する為のプラグイン実装(基底クラス)
    /// </summary>
    public class SysNativePluginBase : IDisposable 
    {
        public virtual int TotalMemory()
        {
            return 0;
        }

        public virtual int FreeMemory()
        {
            return 0;
        }

        public virtual int UseMemory()
        {
            return 0;
        }
        public virtual void Log(string log)
        {
        }

        public virtual void LogFile(string filename)
        {
        }

        public virtual void SaveLogs()
        {
        }

        public virtual bool LocationStart()
        {
            return false;
        }

        public virtual void LocationStop()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
