/*
 * Mirrors a native record with Prev/Next links, status and id fields, raw pointers, a 16-byte
 * authvector, fixed uint work arrays and an embedded SPS_CHANGEDIST_INFO, all marshaled in
 * declaration order.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_TCB
    {		
        public System.IntPtr Prev;						    
        public System.IntPtr Next;						    
        /// <summary>
        /// status, UserStatus and protocol together fill one 4-byte slot (1 + 1 + 2).
        /// </summary>
        public sbyte status;						    
        public sbyte UserStatus;						    
        public short protocol;						    
        public int bind_err_count;						    
        public int assoc_restart_cnt;						    
        public uint srcSPID;						    
        public uint dstSPID;						    
        public uint lobbySPID;						    
        public uint roomSPID;						    
        public uint usrAttr;						    
        public System.IntPtr ChList;						    
        public System.IntPtr TicketmanH;		    		                
        public System.IntPtr pSplTcb;		    		                
        /// <summary>
        /// Marshaled as 16 bytes inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] authvector ;                
        public System.IntPtr TxBufH;						    
        public System.IntPtr TimerObj;		    		                
        public System.IntPtr LeaveRspPendQueH;		    
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] LeaveRspPendQueWk;		        
        /// <summary>
        /// Eight uints here, 32 bytes, unlike the sixteen in SPS_SGSL_TCB.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public uint[] tmngWork;		            
        public SPS_CHANGEDIST_INFO ChangeDistInfo;	                    
    }
}
