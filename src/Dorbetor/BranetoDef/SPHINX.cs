/*
 * Declares managed mirrors of a native library's enums, structures, unions and StdCall callback
 * signatures, so that data can cross the interop boundary through Marshal and P/Invoke. Sequential
 * structs depend on declaration order and default alignment to match native offsets. Explicit
 * structs place members at offset 0 to form unions, so only the member that matches the current
 * command or event holds meaningful values. SPS_RECV_INFO carries an SPE_SPCL_CMD number, and the
 * result and event unions group the per-command payload structures. Inline arrays and strings are
 * sized by SizeConst, while IntPtr fields carry raw native addresses that marshaling copies
 * without following.
 */
using System;
using System.Runtime.InteropServices;
using Dorbetor.BranetoDef;

namespace Dorbetor.BranetoDef
{
    /// <summary>
    /// Members take the values 0 through 5 in declaration order, so reordering them changes the
    /// numbers exchanged with native code.
    /// </summary>
    public enum SPE_TICKET_STAT
    {
        SPE_TICKET_STAT_INIT,
        SPE_TICKET_STAT_SENT,
        SPE_TICKET_STAT_PEND,
        SPE_TICKET_STAT_RCVD,
        SPE_TICKET_STAT_READ,
        SPE_TICKET_STAT_DONE
    }

    /// <summary>
    /// Values count up from SPE_CMD_LOGIN = 0, so each member equals its position:
    /// SPE_CMD_APPLICATION is 61 and SPE_CMD_NUM is 62, the count of members before it. Inserting
    /// or moving a member shifts every later value, and the numbering must still agree with native
    /// code, which receives the value as a 4-byte int in SPS_RECV_INFO.cmdNo.
    /// </summary>
    public enum SPE_SPCL_CMD
    {
        SPE_CMD_LOGIN = 0,
        SPE_CMD_MSLOGIN,
        SPE_CMD_JOIN_DISTRIBUTOR,
        SPE_CMD_JOIN_LOBBY,
        SPE_CMD_JOIN_ROOM,
        SPE_CMD_LEAVE_DISTRIBUTOR,
        SPE_CMD_LEAVE_LOBBY,
        SPE_CMD_LEAVE_ROOM,
        SPE_CMD_CREATE_LOBBY,
        SPE_CMD_CREATE_ROOM,
        SPE_CMD_DELETE_LOBBY,
        SPE_CMD_DELETE_ROOM,
        SPE_CMD_QUERY_DISTRIBUTOR,
        SPE_CMD_QUERY_LOBBY_IN_DISTRIBUTOR,
        SPE_CMD_QUERY_ROOM_IN_LOBBY,
        SPE_CMD_QUERY_USER_IN_LOBBY,
        SPE_CMD_QUERY_USER_IN_ROOM,
        SPE_CMD_QUERY_GS_IN_ROOM,
        SPE_CMD_GET_DISTRIBUTOR_ATTR,
        SPE_CMD_GET_LOBBY_ATTR,
        SPE_CMD_GET_ROOM_ATTR,
        SPE_CMD_GET_USER_ATTR,
        SPE_CMD_SET_DISTRIBUTOR_ATTR,
        SPE_CMD_SET_LOBBY_ATTR,
        SPE_CMD_SET_ROOM_ATTR,
        SPE_CMD_SET_USER_ATTR,
        SPE_CMD_GET_DISTRIBUTOR_PROP,
        SPE_CMD_GET_LOBBY_PROP,
        SPE_CMD_GET_ROOM_PROP,
        SPE_CMD_GET_USER_PROP,
        SPE_CMD_SET_LOBBY_PROP,
        SPE_CMD_SET_ROOM_PROP,
        SPE_CMD_SET_USER_PROP,
        SPE_CMD_GET_TIME,
        SPE_CMD_GET_MYSELF_INFO,
        SPE_RECIEVE_DATA_PACKET,
        SPE_RECIEVE_DATA_PACKET_RES,
        SPE_EVT_CREATE_LOBBY,
        SPE_EVT_CREATE_ROOM,
        SPE_EVT_DELETE_LOBBY,
        SPE_EVT_DELETE_ROOM,
        SPE_EVT_JOIN_LOBBY,
        SPE_EVT_JOIN_ROOM,
        SPE_EVT_LEAVE_LOBBY,
        SPE_EVT_LEAVE_ROOM,
        SPE_EVT_CHG_ATTR_DISTRIBUTOR,
        SPE_EVT_CHG_ATTR_LOBBY,
        SPE_EVT_CHG_ATTR_ROOM,
        SPE_EVT_CHG_ATTR_USER,
        SPE_EVT_CHG_PROP_DISTRIBUTOR,
        SPE_EVT_CHG_PROP_LOBBY,
        SPE_EVT_CHG_PROP_ROOM,
        SPE_EVT_CHG_PROP_USER,
        SPE_EVT_GAME_AUTO_START,
        SPE_EVT_ABORT,
        /// <summary>
        /// SPE_CMD_GATHER_PROP is 55, after the event values 37 through 54, so a range test such as
        /// value &gt;= SPE_EVT_CREATE_LOBBY also matches later commands; compare individual values
        /// instead.
        /// </summary>
        SPE_CMD_GATHER_PROP,
        SPE_CMD_CHANGE_DISTRIBUTOR,
        SPE_CMD_MATCHING,
        SPE_EVT_MATCHING,
        SPE_CMD_MSLEAVE,
        SPE_CMD_CREATEJOIN,
        SPE_CMD_APPLICATION,
        SPE_CMD_NUM
    }

    /// <summary>
    /// The explicit values 0 and 1 are passed as a 4-byte int wherever this enum appears as the
    /// channel-type parameter of the callback delegates below.
    /// </summary>
    public enum SPE_SYS_CH_TYPE
    {
        SPE_USE_RELIABLE = 0,
        SPE_USE_UNRELIABLE = 1
    }


    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_BUF_INFO
    {
        public int freeLbuf;
        public int wholeSize;
        public int biggestSize;
    };

    /// <summary>
    /// Eight bytes with no padding: the uint at offset 0, portNo at 4 and reserved at 6.
    /// SPS_CHANGEDIST_INFO and SPS_INIT_CONNECTION embed it by value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ADDR_INFO
    {
        public uint TranspAddr;
        public ushort portNo;
        public short reserved;
    };

    /// <summary>
    /// The ushort pad brings the two single-byte fields up to 4 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_BIND_CH
    {
        public byte chno;
        public byte attr;
        public ushort pad;
    };

    /// <summary>
    /// Holds four inline uint arrays of 18, 1024, 2 and 2 elements, 4184 bytes in all. Assign
    /// arrays of exactly those lengths before writing the struct to native memory, because a
    /// mismatched length can make the marshaler throw.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_BLFSH
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public uint[] P;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public uint[] S;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] iv;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] cv;
    };
    /// <summary>
    /// Each StdCall delegate type gives one signature that a native callback slot can use. A
    /// delegate handed to native code as a function pointer must stay referenced from managed code
    /// for as long as native code may call it, because the garbage collector does not track the
    /// pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_chat_func(IntPtr param0, SPE_SYS_CH_TYPE param1, IntPtr param2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_evt_func(IntPtr param0, IntPtr param1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_un_chat_func(IntPtr param0, SPE_SYS_CH_TYPE param1, IntPtr param2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_user_ch_func(IntPtr param0, int param1, IntPtr param2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_cmd_func(IntPtr param0, SPE_SYS_CH_TYPE param1, IntPtr param2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_cmd_funcN(IntPtr param0, IntPtr param1);
    /// <summary>
    /// A ref IntPtr parameter receives the address of a pointer-sized slot, so assigning it inside
    /// the callback writes back into native memory.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_login_func(ref IntPtr param0, IntPtr param1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_LIST_u_loginevt_func(ref IntPtr param0, IntPtr param1);

    /// <summary>
    /// Every member sits at offset 0, so this is one native function-pointer slot seen through
    /// different signatures. Writing one member overwrites all the others. Read or set only the one
    /// whose signature matches the channel's callback, as a function pointer of the matching
    /// SPS_CH_LIST_u_ delegate (Marshal.GetFunctionPointerForDelegate).
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_CH_LIST_u
    {
        [FieldOffset(0)]
        public IntPtr typical_func;
        [FieldOffset(0)]
        public IntPtr cmd_funcN;
        [FieldOffset(0)]
        public IntPtr _cmd_funcN;
        [FieldOffset(0)]
        public IntPtr _evt_func;
        [FieldOffset(0)]
        public IntPtr _chat_func;
        [FieldOffset(0)]
        public IntPtr _un_chat_func;
        [FieldOffset(0)]
        public IntPtr _user_ch_func;
        [FieldOffset(0)]
        public IntPtr _login_func;
        [FieldOffset(0)]
        public IntPtr _loginevt_func;
    };

    /// <summary>
    /// chno, attr and ch_id fill the first 4 bytes, and user_data then lands at offset 4 in a
    /// 32-bit process or 8 in a 64-bit one. u takes one pointer-sized slot, and queWork adds 24
    /// inline bytes, which places nextH at 40 or 56.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_CH_LIST
    {
        public byte chno;
        public byte attr;
        public short ch_id;
        public IntPtr user_data;
        public SPS_CH_LIST_u u;
        public IntPtr chQueH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] queWork;
        /// <summary>
        /// chQueH and nextH are raw addresses. Marshaling copies the address and never follows it,
        /// so reading another entry needs Marshal.PtrToStructure on that address.
        /// </summary>
        public IntPtr nextH;
    };
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_CH_SETTING_func(ref uint param0, byte param1, IntPtr param2);

    /// <summary>
    /// func is a delegate field, so marshaling turns it into a function pointer and the struct is
    /// not blittable; keep the delegate referenced while native code holds the pointer. The byte
    /// and two reserved fields fill 4 bytes, which puts user_data at offset 4 or 8 depending on
    /// pointer size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_CH_SETTING
    {
        public byte chno;
        public byte reserved1;
        public short reserved2;
        public IntPtr user_data;
        public SPS_CH_SETTING_func func;
    };

    /// <summary>
    /// RemoteAddr is embedded by value, so protocol sits at offset 8 and dstSPID at 12, 16 bytes in
    /// all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_CHANGEDIST_INFO
    {
        public SPS_ADDR_INFO RemoteAddr;
        public int protocol;
        public uint dstSPID;
    };

    /// <summary>
    /// The eight ints fill offsets 0 to 31, and the two strings follow as pointers. With LPStr the
    /// marshaler allocates native ANSI copies of GSArg and RoomPasswd, and a null string becomes a
    /// null pointer. Copies written by Marshal.StructureToPtr stay allocated until
    /// Marshal.DestroyStructure is called. GSArgLen is not derived from GSArg, so set it to match.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_CREATEPARAM
    {
        public int LobbyMaxUser;
        public int RoomMaxUser;
        public int MaxWatcher;
        public int AutoStartMin;
        public int AutoStartMax;
        public int AutoStartTmout;
        public int GSType;
        public int GSArgLen;

        [MarshalAs(UnmanagedType.LPStr)]
        public string GSArg;
        [MarshalAs(UnmanagedType.LPStr)]
        public string RoomPasswd;
    };

    /// <summary>
    /// Flag and MaxRetrans take offsets 0 and 1. Two padding bytes then put RTOMax at 4 and RTOMin
    /// at 8, 12 bytes in all, which matches a native layout that uses default alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_CONFIG_ARG
    {
        public byte Flag;
        public sbyte MaxRetrans;
        public int RTOMax;
        public int RTOMin;
    };

    /// <summary>
    /// tsn and sack_tmout are the same 4 bytes, so writing either changes what the other reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_ESCTP_TMROBJ_u1
    {
        [FieldOffset(0)]
        public uint tsn;
        [FieldOffset(0)]
        public uint sack_tmout;
    };

    /// <summary>
    /// type follows pobj at offset 4 or 8, u1 comes next, and work adds 32 inline bytes, making the
    /// struct 44 bytes in a 32-bit process and 48 in a 64-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_TMROBJ
    {
        public IntPtr pobj;
        public int type;
        public SPS_ESCTP_TMROBJ_u1 u1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public uint[] work;
    };

    /// <summary>
    /// nextGb and prevGb are native addresses that the marshaler copies without following, so
    /// walking to a neighbouring entry needs Marshal.PtrToStructure on them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_TSN_GAP
    {
        public uint GapStartTsn;
        public uint GapEndTsn;
        public IntPtr nextGb;
        public IntPtr prevGb;

    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_TSN_GAPMAN
    {
        public uint MinTsn;
        public uint MaxTsn;
        public int MaxGaps;
        public int NumGaps;
        public IntPtr FreeList;
        public IntPtr GapList;
    };

    /// <summary>
    /// Both timer objects are embedded by value rather than referenced, so each adds a whole
    /// SPS_ESCTP_TMROBJ (44 or 48 bytes) after the six ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_TIMER
    {
        public int InitRetransCnt;
        public int ShutdownRetransCnt;
        public int SRTT;
        public int RTTVAR;
        public int RTO;
        public int ShutdownAckRecvCnt;
        public SPS_ESCTP_TMROBJ pReTxTmrObj;
        public SPS_ESCTP_TMROBJ pSackTmrObj;
    };

    /// <summary>
    /// The inline arrays make this large struct non-blittable. Marshal.PtrToStructure copies it in
    /// full, and a change made to that copy reaches native memory only through
    /// Marshal.StructureToPtr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ESCTP_TCB
    {
        public IntPtr Prev;
        public IntPtr Next;
        public int InternalStat;
        public int MaxIOBound;
        public uint VTag;
        public uint PeerVTag;
        public uint LocalTieTag;
        public uint PeerTieTag;
        public ushort SrcPort;
        public ushort DstPort;
        public uint PeerAddr;
        public uint LocalAddr;
        public SPS_ESCTP_TIMER EsctpTimer;
        public uint Tsn;
        public uint ExpectCTsn;
        public uint NextRcvTsn;
        /// <summary>
        /// GapBorn, RcvDupTsn and SackPostpone together fill exactly 4 bytes after the uint fields,
        /// so RemoteWndwSz needs no padding.
        /// </summary>
        public short GapBorn;
        public sbyte RcvDupTsn;
        public sbyte SackPostpone;
        public int RemoteWndwSz;
        public int CreateAssocRetryCnt;
        public IntPtr TxBufH;
        public IntPtr pLlTcb;
        public IntPtr pUlTcb;
        public IntPtr TxQH;
        public IntPtr BundleQH;
        public IntPtr ReTxQH;
        public IntPtr RaRxQH;
        public IntPtr StateCookieDataH;
        /// <summary>
        /// Each of the five work arrays is six uints, 24 inline bytes; assign six-element arrays
        /// before marshaling to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] BundleQWk;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] ReTxQWk;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] RaRxQWk;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] SCQWk;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] TxQWk;
        public System.IntPtr ordH;
        public System.IntPtr pOrdWork;
        public int AssocLocalWndwSz;
        public IntPtr TsnGapManH;

        /// <summary>
        /// Holds 54 pointer-sized slots, 216 bytes in a 32-bit process and 432 in a 64-bit one, so
        /// the struct's total size depends on process bitness.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 54)]
        public IntPtr[] TsnGapWork;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_ABORT
    {
        public int reason;
    };

    /// <summary>
    /// Differs from SPS_EVT_CHG_PROP in what follows propNum: an 8-byte SPS_RECV_PROPV2_RES here, a
    /// single int there. Both keep propNum at offset 0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_CHGPROP
    {
        public int propNum;
        public SPS_RECV_PROPV2_RES property;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_CHG_ATTR
    {
        public uint newAttr;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_CHG_PROP
    {
        public int propNum;
        public int data;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_CREATE
    {
        public uint objSPID;
        public uint objAttr;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_DELETE
    {
        public uint objSPID;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_GAME_AUTO_START
    {
        public int playerNum;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_JOIN
    {
        public uint objSPID;
        public uint userSPID;
        public uint userAttr;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_EVT_LEAVE
    {
        public uint objSPID;
        public uint userSPID;
    };

    /// <summary>
    /// Work, pChSetting and pSysChSetting are raw addresses, so marshaling copies only the address.
    /// The buffer and the SPS_CH_SETTING data they point to must be placed in native or pinned
    /// memory and kept valid while native code uses them. NumUserCh, NumSysCh and protocol pack
    /// into 4 bytes after the three ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_INIT_CONNECTION
    {
        public IntPtr Work;
        public int Worksize;
        public int LBufNum;
        public int Heapsize;
        public byte NumUserCh;
        public byte NumSysCh;
        public short protocol;
        public uint LocalAddr;
        public uint destSPID;
        public uint userSPID;
        public uint userAttr;
        public IntPtr pChSetting;
        public IntPtr pSysChSetting;
        public SPS_ADDR_INFO RemoteAddr;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_KEEPALIVE_PARAM
    {
        public int RetryCount;
        public uint SendInterval;
        public uint RecvInterval;
    };

    /// <summary>
    /// Under the default ANSI charset, username and password are inline buffers of 32 and 16 bytes.
    /// The marshaler writes at most SizeConst - 1 characters plus a terminating null, so a
    /// 40-character username is cut to 31. attrlen is set separately from the 16 attribute bytes.
    /// initptr lands at offset 68 in a 32-bit process or 72 in a 64-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_LOGIN_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string password;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] attribute;
        public int attrlen;
        public IntPtr initptr;
    };

    /// <summary>
    /// The layout follows SPS_LOGIN_INFO at larger sizes. userdatalen sits at 608, crypttype at 612
    /// and initptr at 616 in both 32- and 64-bit processes, because 616 is already 8-byte aligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_LOGIN_INFO2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string password;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] userdata;
        public int userdatalen;
        public uint crypttype;
        public IntPtr initptr;
    };

    /// <summary>
    /// Size = 64 pads this one-byte struct to 64 bytes, which fixes the size of SPS_MALC_HEADER
    /// where it overlays SPS_MALC_HEADER_s.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    public struct SPS_MALC_ALIGN
    {
        [MarshalAs(UnmanagedType.I1)]
        public sbyte dummy;
    };


    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_MALC_HEADER_s
    {
        public System.IntPtr ptr;
        public int size;
        public uint used;
        public uint countAlloc;
        public uint countFree;
    };

    /// <summary>
    /// s and x share offset 0, so the union takes x's 64 bytes, while s uses only 20 bytes in a
    /// 32-bit process or 24 in a 64-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_MALC_HEADER
    {
        [FieldOffset(0)]
        public SPS_MALC_HEADER_s s;
        [FieldOffset(0)]
        public SPS_MALC_ALIGN x;
    };

    /// <summary>
    /// Root is embedded by value, so Freep starts at offset 64. Size follows at 68 or 72, and Start
    /// at 72 or 80, for 32- and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_MALC_HEAP
    {
        public SPS_MALC_HEADER Root;
        public System.IntPtr Freep;
        public int Size;
        public System.IntPtr Start;
    };

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_MCCALLBACKS_cmdfunc(System.IntPtr param0, ref System.IntPtr param1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_MCCALLBACKS_evtfunc(System.IntPtr param0, ref System.IntPtr param1);

    /// <summary>
    /// Both delegate fields become function pointers when marshaled, so keep each delegate
    /// referenced for as long as native code holds it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_MCCALLBACKS
    {
        public SPS_MCCALLBACKS_cmdfunc cmdfunc;
        public System.IntPtr cmduserdata;
        public SPS_MCCALLBACKS_evtfunc evtfunc;
        public System.IntPtr evtuserdata;
    };

    /// <summary>
    /// totStr, numStr and pad fill 4 bytes, and table occupies offsets 4 to 259. ssnS is declared
    /// with one element, so marshaling copies only that element.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_ORDER
    {
        public byte totStr;
        public byte numStr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public sbyte[] pad;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public sbyte[] table;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public SPS_SSNMAN[] ssnS;
    };

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SPS_PING_PARAM_cbkfunc(uint hdl, SPE_PING_SVSTAT status, uint rtt, IntPtr usrarg);

    /// <summary>
    /// local_port is followed by two padding bytes so that retry_max aligns to 4. cbkfunc becomes a
    /// function pointer and must stay referenced while native code may call it. The buffer
    /// described by work and work_size is not copied by the marshaler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_PING_PARAM
    {
        public int targ_num;
        public IntPtr work;
        public int work_size;
        public uint local_addr;
        public ushort local_port;
        public int retry_max;
        public SPS_PING_PARAM_cbkfunc cbkfunc;
        public IntPtr usrarg;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_PORT_STAT
    {
        public ushort portno;
        public short status;
    };

    /// <summary>
    /// last_gave_port and start_port share the first 4 bytes. portstat has one declared element, so
    /// marshaling reads or writes only the SPS_PORT_STAT at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_PORTMAN
    {
        public ushort last_gave_port;
        public ushort start_port;
        public int range;
        public int next_serve;
        public int bind_err_cnt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public SPS_PORT_STAT[] portstat;
    };

    /// <summary>
    /// All members overlap at offset 0, and the union is pointer-sized: 4 bytes in a 32-bit
    /// process, 8 in a 64-bit one. Setting a ushort member writes only the first 2 bytes and leaves
    /// the rest of an earlier pointer in place, so zero the union with new SPS_PROP_DATA_DATA()
    /// before storing a 16-bit value.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_PROP_DATA_DATA
    {
        [FieldOffset(0)]
        public System.IntPtr LobbyProperty;
        [FieldOffset(0)]
        public ushort LobbyMaxUsers;
        [FieldOffset(0)]
        public System.IntPtr RoomProperty;
        [FieldOffset(0)]
        public System.IntPtr RoomPassword;
        [FieldOffset(0)]
        public ushort RoomMaxUsers;
        [FieldOffset(0)]
        public ushort RoomMaxWatchers;
        [FieldOffset(0)]
        public ushort RoomAutoStartMax;
        [FieldOffset(0)]
        public ushort RoomAutoStartMin;
        [FieldOffset(0)]
        public ushort RoomAutoStartTimeOut;
        [FieldOffset(0)]
        public System.IntPtr UserProperty;
        [FieldOffset(0)]
        public System.IntPtr TypicalPropertyData;
        [FieldOffset(0)]
        public ushort TypicalU16Value;
    };

    /// <summary>
    /// In a 32-bit process data starts at offset 4. In a 64-bit process the union's 8-byte
    /// alignment pads it to offset 8, which gives the same offsets as SPS_PROP_DATA64, where
    /// reserved2 fills bytes 4 to 7 explicitly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_PROP_DATA32
    {
        public byte type;
        public byte reserved;
        public short length;
        public SPS_PROP_DATA_DATA data;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_PROP_DATA64
    {
        public byte type;
        public byte reserved;
        public short length;
        public uint reserved2;
        public SPS_PROP_DATA_DATA data;
    };

    /// <summary>
    /// LobbyProperty and RoomProperty are raw addresses, and their byte counts go separately in
    /// LobbyPropLen and RoomPropLen. Only the addresses are copied, so the data must stay valid
    /// while native code reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_QUERYPARAM
    {
        public uint LobbyAttr;
        public uint RoomAttr;
        public int LobbyPropLen;
        public int RoomPropLen;
        public System.IntPtr LobbyProperty;
        public System.IntPtr RoomProperty;
    };

    /// <summary>
    /// Padding after ticketNo puts data at offset 8 in both 32- and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_APP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.IntPtr data;
    };

    /// <summary>
    /// result at 0, ticketNo at 4 and reserved at 6 make 8 bytes. SPS_RECV_CREATE_RES,
    /// SPS_RECV_DELETE_RES, SPS_RECV_JLCD, SPS_RECV_JOIN_RES and SPS_RECV_LEAVE_RES share exactly
    /// this layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_CHANGEDIST_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_CREATE_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    /// <summary>
    /// flag and pad complete the first 8 bytes, so lobbySPID, roomSPID and gameserverSPID sit at 8,
    /// 12 and 16, 20 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_CREATEJOIN_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Byte flag;
        public System.Byte pad;
        public System.UInt32 lobbySPID;
        public System.UInt32 roomSPID;
        public System.UInt32 gameserverSPID;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_DELETE_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    /// <summary>
    /// The union is 12 bytes, the size of JoinEvt and ChgPrptEvt. objSPID leads CreateEvt,
    /// DeleteEvt, JoinEvt and LeaveEvt, and propNum leads both property-change members, so those
    /// first fields read the same through any of these views. Later fields hold meaningful values
    /// only through the member that matches the event delivered.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_RECV_EVT_DATA
    {
        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_CREATE CreateEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_DELETE DeleteEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_JOIN JoinEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_LEAVE LeaveEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_CHG_ATTR ChgAttrEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_CHG_PROP ChgPropEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_CHGPROP ChgPrptEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_GAME_AUTO_START GameAutoStartEvt;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_EVT_ABORT AbortEvt;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GATHER_PROP_BODY
    {
        public System.UInt32 spid;
        public Dorbetor.BranetoDef.SPS_RECV_PROPV2_RES property;
    };

    /// <summary>
    /// data is a single embedded 12-byte entry at offset 8, so marshaling copies that one entry
    /// whatever objnum holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GATHER_PROP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.UInt16 objnum;
        public SPS_RECV_GATHER_PROP_BODY data;
    };

    /// <summary>
    /// attr sits at offset 4, ahead of ticketNo, which moves to 8. SPS_RECV_SET_ATTR_RES uses the
    /// same 12-byte layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GET_ATTR_RES
    {
        public System.Int32 result;
        public uint attr;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GET_PROP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 propnum;
        public System.Int32 data;
    };

    /// <summary>
    /// The four Int32 time fields follow the 8-byte header at offsets 8, 12, 16 and 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GET_TIME_OF_DAY_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
        public System.Int32 client_time_sec;
        public System.Int32 client_time_usec;
        public System.Int32 Distributor_time_sec;
        public System.Int32 Distributor_time_usec;
    };

    /// <summary>
    /// result is private, so code outside the struct cannot read it, but it still fills bytes 0 to
    /// 3 and keeps attr at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GETSET_ATTR_RES
    {
        private System.Int32 result;
        public uint attr;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_GETSET_PROP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 propnum;
        public SPS_RECV_PROPV2_RES property;
    };

    /// <summary>
    /// The union is 4 bytes, so u8 and u16 read the low-order bytes of u32 on little-endian
    /// hardware: u32 = 0x00012345 reads as u16 = 0x2345 and u8 = 0x45.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_RECV_PROPV2_RES_val
    {
        [FieldOffset(0)]
        public byte u8;
        [FieldOffset(0)]
        public ushort u16;
        [FieldOffset(0)]
        public uint u32;
    };

    /// <summary>
    /// 8 bytes: len at 0, type at 1, reserved at 2 and val at 4. The marshaler does not use len or
    /// type to choose a val member.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_PROPV2_RES
    {
        public System.Byte len;
        public System.Byte type;
        public System.UInt16 reserved;
        public SPS_RECV_PROPV2_RES_val val;
    };

    /// <summary>
    /// cmdNo is marshaled as a 4-byte int, so its value must follow SPE_SPCL_CMD numbering; the
    /// struct is 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_INFO
    {
        public SPE_SPCL_CMD cmdNo;
        public System.Int32 minimumbufsize;
        public System.Int32 datasize;
        public System.UInt32 srcSPID;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_JLCD
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_JOIN_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_LEAVE_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    /// <summary>
    /// The fixed fields end at offset 24, where property_string begins as a 256-byte inline buffer
    /// holding at most 255 characters, 280 bytes in all. The marshaler stops the string at the
    /// first null and ignores proplen.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_LOGIN_DIST_RES
    {
        public System.UInt32 distributorSPID;
        public System.UInt32 distributorIPAddr;
        public System.UInt32 distributorAttr;
        public System.UInt16 udpPort;
        public System.UInt16 tcpPort;
        public System.UInt16 numofusers;
        public System.UInt16 maxusers;
        public System.Byte proplen;
        public System.Byte loadValue;
        public System.Int16 userdatalen;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string property_string;
    };

    /// <summary>
    /// userSPID sits at 8, the three keep-alive and count fields plus reserved2 fill 12 to 19, and
    /// reason_string starts at 20. The string ends at its first null, independent of reason_len.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_LOGIN_RES
    {
        public System.Int32 result;
        public System.Int16 reasoncode;
        public System.SByte reserved1;
        public System.Byte reason_len;
        public System.UInt32 userSPID;
        public System.Int16 MinKeepAlive;
        public System.Int16 MaxKeepAlive;
        public System.Int16 numDistributor;
        public System.Int16 reserved2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string reason_string;
    };

    /// <summary>
    /// Here the keep-alive values fill bytes 4 to 7, so userSPID is at 8. In SPS_RECV_LOGIN_RES,
    /// userSPID comes before them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_MATCHING_RES
    {
        public System.Int32 result;
        public System.Int16 MinKeepAlive;
        public System.Int16 MaxKeepAlive;

        public System.UInt32 userSPID;
    };

    /// <summary>
    /// udatatop follows the 280-byte distinfo at offset 280.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_MATCHING_RESULT
    {
        public SPS_RECV_LOGIN_DIST_RES distinfo;
        public uint udatatop;
    };

    /// <summary>
    /// Same 12-byte layout as SPS_RECV_GET_PROP_RES and SPS_RECV_SET_PROP_RES.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_PROP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 propnum;
        public System.Int32 data;
    };

    /// <summary>
    /// objnum is a count kept beside one embedded data value, and marshaling copies only that
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_QUERY_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 objnum;
        public Dorbetor.BranetoDef.SPS_RES_QUERY_DATA data;
    };

    /// <summary>
    /// result is at offset 0 in all fifteen members. ticketNo is at offset 4 in every member except
    /// GetAttrCmdRes and SetAttrCmdRes, where it sits at 8, so read the ticket through the member
    /// that matches the command.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_RECV_RES_UNION
    {
        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_JOIN_RES JoinCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_LEAVE_RES LeaveCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_CREATE_RES CreateCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_DELETE_RES DeleteCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_QUERY_RES QueryCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_GET_ATTR_RES GetAttrCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_SET_ATTR_RES SetAttrCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_GETSET_PROP_RES GetSetPropCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_GET_PROP_RES GetPropCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_SET_PROP_RES SetPropCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_GET_TIME_OF_DAY_RES GetTimeOfDayCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_GATHER_PROP_RES GatherPropCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_CHANGEDIST_RES ChangeDistCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_CREATEJOIN_RES CreateJoinCmdRes;

        [FieldOffset(0)]
        public Dorbetor.BranetoDef.SPS_RECV_APP_RES AppCmdRes;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_SET_ATTR_RES
    {
        public System.Int32 result;
        public uint attr;
        public System.UInt16 ticketNo;
        public System.Int16 reserved;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_RECV_SET_PROP_RES
    {
        public System.Int32 result;
        public System.UInt16 ticketNo;
        public System.Int16 propnum;
        public System.Int32 data;
    };

    /// <summary>
    /// cbks always holds three inline entries, and the marshaler copies all three whatever num
    /// says. Assign a three-element array before marshaling to native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_REGIST_SYSCBKS
    {
        public int num;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public SPS_REGIST_SYS_CALLBACK[] cbks;
    };

    /// <summary>
    /// func is marshaled as a function pointer, which makes this struct non-blittable; keep each
    /// delegate referenced while native code may call it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_REGIST_SYS_CALLBACK
    {
        public SPS_REGIST_SYS_CALLBACK_func func;
        public System.IntPtr userdata;
        public int chno;
    };

    /// <summary>
    /// TcbList, keepalive_param and RegistSysCbks are embedded by value, so the marshaled form
    /// includes the three callback entries inline, while portmanH and pRegistUsrCbks are raw
    /// addresses that marshaling does not follow.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPS_API_WORK
    {
        public SPS_TCB_LIST TcbList;
        public System.IntPtr portmanH;
        public SPS_KEEPALIVE_PARAM keepalive_param;
        public int ServerSema;
        public uint JoinDistTimeout;
        public uint LoginTimeout;
        public uint MatchTimeout;
        public SPS_REGIST_SYSCBKS RegistSysCbks;
        public System.IntPtr pRegistUsrCbks;
    };
}
