/*
 * Mirrors a native record with two embedded 16-byte sockaddr_in values, fixed inline arrays,
 * buffer pointers and Prev/Next links, in declaration order.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_SIF_TCB
    {	
        public int TcpReadPhase;	                
        public int InternalStat;		            
        public uint sockd;				            
        public int LastError;			            
        public sockaddr_in local_addr;			    
        public sockaddr_in remote_addr;	        
        public int RecvPhase;						    
        public System.IntPtr prcvbuf;			        
        public int remain_rcv_sz;			        
        public System.IntPtr save_rcv_sbhQH;      
        /// <summary>
        /// Six uints, 24 bytes inline; TxQueWork has the same shape.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] save_rcv_sbquewk;		    
        /// <summary>
        /// Four signed bytes held inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public sbyte[] SgslHeaderBuf;			    
        public System.IntPtr TxQH; 		            
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] TxQueWork; 		        
        public System.IntPtr pUlTcb;			        	    
        public int SockRcvBufSz;			        	    
        public int Protocol;					    
        public uint connectReqTime;			    
        public uint connectTimeout;			    
        /// <summary>
        /// Prev and Next are copied as raw addresses; marshaling never follows them to the linked
        /// records.
        /// </summary>
        public System.IntPtr Prev;				    
        public System.IntPtr Next;                
    }
}
