/*
 * Aggregates an eight-int array with four embedded records copied by value, including
 * tagEsctpNetStat and SPS_SIF_LASTERR.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct SPS_STATISTICS
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] SplErrHistry;
        public SPS_BUF_INFO RxBufInfo;
        public SPS_BUF_INFO TxBufInfo;
        public tagEsctpNetStat EsctpNetStat;
        public SPS_SIF_LASTERR SifLastErr;
    }
}
