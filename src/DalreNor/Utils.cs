using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net;

namespace DalreNor
{
    public static class Utils
    {
        // SysDebug.Log によるログ出力
        private static void _Log(string mesg)
        {
            DRAROTEC.SysDebug.Log( mesg );
        }

        public static IntPtr Malloc(int size)
        {
            return Marshal.AllocCoTaskMem(size);
        }

        public static void Free(IntPtr memPtr)
        {
            Marshal.FreeCoTaskMem(memPtr);
        }

        public static uint ParseInetAddr(string cp)
        {
            IPAddress addr = IPAddress.Parse(cp);
            return BitConverter.ToUInt32(addr.GetAddressBytes(), 0);
        }

        public static UInt16 HostToNetwork(UInt16 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return (UInt16)IPAddress.HostToNetworkOrder(BitConverter.ToInt16(bytes, 0));
        }

        public static UInt32 HostToNetwork(UInt32 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(bytes, 0));
        }

        public static UInt16 NetworkToHost(UInt16 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(bytes, 0));
        }

        public static UInt32 NetworkToHost(UInt32 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(bytes, 0));
        }

        public static void SendLog(string log)
        {
            Simulation.SimSeqHttpRequestUserDebugLog logger = new Simulation.SimSeqHttpRequestUserDebugLog();
            logger.debug = log;
        }

        public static string GetResCodeMessage(uint resCode, string fallKey)
        {
            var key = string.Format("quest_matching_error_{0}", resCode);
            if(DRAROTEC.SysTextData.Exists(key))
            {
                return DRAROTEC.SysTextData.GetText(key);
            }
            else
            {
                return DRAROTEC.SysTextData.GetText(fallKey);
            }
        }

        public static void Log(string fmt, params object[] args)
        {
            string log = string.Format(fmt, args);
            if(Context.isSendLog && 0 < Context.allowSendCount && log.StartsWith("Error"))
            {
                SendLog(log);
                --Context.allowSendCount;
            }
        }

        [Conditional("DRAROTEC_DEBUG")]
        public static void LogDetail(string fmt, params object[] args)
        {
#if DETAIL_LOG
            _Log(string.Format(fmt, args));
#endif
        }
    }
}
