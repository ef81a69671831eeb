using UnityEngine;
using System.Runtime.InteropServices;


namespace Dorbetor
{
	/// <summary>
	/// Raw P/Invoke surface over the native library, plus thin spcs/SPCSM wrappers that forward
	/// their arguments unchanged. Return codes, out values and ref structs come straight from
	/// native code. No wrapper checks arguments, converts errors or throws.
	/// </summary>
	public static class Braneto
	{

		/// <summary>
		/// DllImport uses this bare name on every import. On Android the runtime adds the platform
		/// prefix and suffix, so the loaded file is libbraneto_android.so. Renaming this constant
		/// changes which library every extern below binds to.
		/// </summary>
		private const string BRANETO_DLL_NAME = "braneto_android";


		/// <summary>
		/// Sends an application command.
		/// </summary>
		/// <returns>The application command.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="data">Data.</param>
		/// <param name="size">Size.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSendAppCmd ( System.IntPtr hdl  
			,System.IntPtr data  
			,System.Int32 size  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Sends an application event.
		/// </summary>
		/// <returns>The application event.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="data">Data.</param>
		/// <param name="size">Size.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSendAppEvt ( System.IntPtr hdl  
			,System.IntPtr data  
			,System.Int32 size  );

		/// <summary>
		/// Sets the attribute.
		/// </summary>
		/// <returns>The attribute.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="attr">Attribute.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetAttribute ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.UInt32 attr  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Gets the attribute.
		/// </summary>
		/// <returns>The attribute.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetAttribute ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Joins to disttributor.
		/// </summary>
		/// <returns>The to distributor.</returns>
		/// <param name="initptr">Initptr.</param>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spJoinToDistributor ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from disttributor.
		/// </summary>
		/// <returns>The from disttributor.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromDistributor ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from distributor2.
		/// </summary>
		/// <returns>The from distributor2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromDistributor2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Changes the distributor.
		/// </summary>
		/// <returns>The distributor.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="addrinfo">Addrinfo.</param>
		/// <param name="protocol">Protocol.</param>
		/// <param name="dstSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spChangeDistributor ( System.IntPtr hdl  
			, ref BranetoDef.SPS_ADDR_INFO addrinfo  
			,System.Int32 protocol  
			,System.UInt32 dstSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Changes the distributor2.
		/// </summary>
		/// <returns>The distributor2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="addrinfo">Addrinfo.</param>
		/// <param name="protocol">Protocol.</param>
		/// <param name="dstSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spChangeDistributor2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_ADDR_INFO addrinfo  
			,System.Int32 protocol  
			,System.UInt32 dstSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Sets the join dist timeout.
		/// </summary>
		/// <returns>The join dist timeout.</returns>
		/// <param name="timeout">Timeout.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetJoinDistTimeout ( System.UInt16 timeout );

		/// <summary>
		/// Abort the specified hdl.
		/// </summary>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spAbort ( System.IntPtr hdl );

		/// <summary>
		/// Gets the time of day.
		/// </summary>
		/// <returns>The time of day.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="time_sec">Time_sec.</param>
		/// <param name="time_usec">Time_usec.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetTimeOfDay ( System.IntPtr hdl  
			,System.Int32 time_sec  
			,System.Int32 time_usec  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Sends the game data.
		/// </summary>
		/// <returns>The game data.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		/// <param name="mmode">Mmode.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSendGameData ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.IntPtr data  
			,System.Int32 length  
			,BranetoDef.SPE_MULTICAST_MODE mmode );

		/// <summary>
		/// Puts the game data.
		/// </summary>
		/// <returns>The game data.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		/// <param name="mmode">Mmode.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPutGameData ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.IntPtr data  
			,System.Int32 length  
			,BranetoDef.SPE_MULTICAST_MODE mmode );

		/// <summary>
		/// Sends the game data to.
		/// </summary>
		/// <returns>The game data to.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="userSPIDs">User SP iDs.</param>
		/// <param name="numUsers">Number users.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSendGameDataToUsers ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.UInt32[] userSPIDs  
			,System.Int32 numUsers  
			,System.IntPtr data  
			,System.Int32 length );

		/// <summary>
		/// Puts the game data to.
		/// </summary>
		/// <returns>The game data to.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="userSPIDs">User SP iDs.</param>
		/// <param name="numUsers">Number users.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPutGameDataToUsers ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.UInt32[] userSPIDs  
			,System.Int32 numUsers  
			,System.IntPtr data  
			,System.Int32 length );

		/// <summary>
		/// Creates the lobby.
		/// </summary>
		/// <returns>The lobby.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="LobbyAttr">Lobby attribute.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spCreateLobby ( System.IntPtr hdl  
			,System.UInt32 LobbyAttr  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Creates the room.
		/// </summary>
		/// <returns>The room.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="RoomAttr">Room attribute.</param>
		/// <param name="GStype">GStype.</param>
		/// <param name="argment">Argment.</param>
		/// <param name="arg_size">Argument size.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spCreateRoom ( System.IntPtr hdl  
			,System.UInt32 RoomAttr  
			,System.Byte GStype  
			,[MarshalAs(UnmanagedType.LPStr)] string argment  
			,System.Byte arg_size  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Deletes the lobby.
		/// </summary>
		/// <returns>The lobby.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spDeleteLobby ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Joins to lobby.
		/// </summary>
		/// <returns>The to lobby.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spJoinToLobby ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Joins to room.
		/// </summary>
		/// <returns>The to room.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="passwd">Passwd.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spJoinToRoom ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,[MarshalAs(UnmanagedType.LPStr)] string passwd  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from lobby.
		/// </summary>
		/// <returns>The from lobby.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromLobby ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from lobby2.
		/// </summary>
		/// <returns>The from lobby2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromLobby2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from room.
		/// </summary>
		/// <returns>The from room.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromRoom ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Leaves from room2.
		/// </summary>
		/// <returns>The from room2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLeaveFromRoom2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Creates the join room.
		/// </summary>
		/// <returns>The join room.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="qparam">Qparam.</param>
		/// <param name="cparam">Cparam.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spCreateJoinRoom ( System.IntPtr hdl  
			, ref BranetoDef.SPS_QUERYPARAM qparam  
			, ref BranetoDef.SPS_CREATEPARAM cparam  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Sets the property.
		/// </summary>
		/// <returns>The property.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="numItem">Number item.</param>
		/// <param name="items">Items.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetProperty ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 numItem  
			,void* items  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Gets the property.
		/// </summary>
		/// <returns>The property.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="numItem">Number item.</param>
		/// <param name="items">Items.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetProperty ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 numItem  
			, ref System.Byte items  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Gathers the property.
		/// </summary>
		/// <returns>The property.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="propType">Property type.</param>
		/// <param name="spidList">Spid list.</param>
		/// <param name="numSpid">Number spid.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spGatherProperty ( System.IntPtr hdl  
			,System.Int32 propType  
			,System.UInt32* spidList  
			,System.Int32 numSpid  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Query the specified hdl, objtype and depSPID.
		/// </summary>
		/// <param name="hdl">Hdl.</param>
		/// <param name="objtype">Objtype.</param>
		/// <param name="depSPID">Dep SPID.</param>
		/// <param name="MaxDimands">Max dimands.</param>
		/// <param name="attr_mask">Attribute mask.</param>
		/// <param name="attr_cmp">Attribute comp.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spQuery ( System.IntPtr hdl  
			,System.Int32 objtype  
			,System.UInt32 depSPID  
			,System.Int32 MaxDimands  
			,System.UInt32 attr_mask  
			,System.UInt32 attr_cmp  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Queries the game server.
		/// </summary>
		/// <returns>The game server.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spQueryGameServer ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  );

		/// <summary>
		/// Gets the cmd info.
		/// </summary>
		/// <returns>The cmd info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="info">Info.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetCmdInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info );

		/// <summary>
		/// Gets the cmd info by ticket.
		/// </summary>
		/// <returns>The cmd info by ticket.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticketNo">Ticket no.</param>
		/// <param name="info">Info.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetCmdInfoByTicket ( System.IntPtr hdl  
			,System.UInt16 ticketNo  
			, ref BranetoDef.SPS_RECV_INFO info );

		/// <summary>
		/// Gets the event info.
		/// </summary>
		/// <returns>The event info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="info">Info.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetEvtInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info );

		/// <summary>
		/// Gets the game data info.
		/// </summary>
		/// <returns>The game data info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="info">Info.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetGameDataInfo ( System.IntPtr hdl  
			,System.Int32 chno  
			, ref BranetoDef.SPS_RECV_INFO info );

		/// <summary>
		/// Receives the cmd rsp.
		/// </summary>
		/// <returns>The cmd rsp.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="size">Size.</param>
		/// <param name="buf">Buf.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern System.Int32 spRecvCmdRsp ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr buf );

		/// <summary>
		/// Receives the cmd rsp by ticket.
		/// </summary>
		/// <returns>The cmd rsp by ticket.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticketNo">Ticket no.</param>
		/// <param name="size">Size.</param>
		/// <param name="buf">Buf.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern System.Int32 spRecvCmdRspByTicket ( System.IntPtr hdl  
			,System.UInt16 ticketNo  
			,System.Int32 size  
			, ref System.IntPtr buf );

		/// <summary>
		/// Receives the event.
		/// </summary>
		/// <returns>The event.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="size">Size.</param>
		/// <param name="buf">Buf.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern System.Int32 spRecvEvent ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr buf );

		/// <summary>
		/// Receives the game data.
		/// </summary>
		/// <returns>The game data.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="bufsize">Bufsize.</param>
		/// <param name="buf">Buf.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern System.Int32 spRecvGameData ( System.IntPtr hdl  
			,System.Int32 chno  
			,System.Int32 bufsize  
			,System.IntPtr buf );

		/// <summary>
		/// SPC m_ calculate c hwork.
		/// </summary>
		/// <returns>The m calculate c hwork.</returns>
		/// <param name="numStr">Number string.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_CHWORK ( System.Int32 numStr );

		/// <summary>
		/// SPC m_ calculate a work size.
		/// </summary>
		/// <returns>The m calculate a work size.</returns>
		/// <param name="RLBNUM">R LBNUM.</param>
		/// <param name="HEAPS">Heap size.</param>
		/// <param name="numUch">Number uch.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_AWORK_SIZE ( System.Int32 RLBNUM  
			,System.Int32 HEAPS  
			,System.Int32 numUch );

		/// <summary>
		/// SPC m_ calculate b work size.
		/// </summary>
		/// <returns>The m calculate b work size.</returns>
		/// <param name="RLBNUM">R LBNUM.</param>
		/// <param name="HEAPS">Heap size.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_BWORK_SIZE ( System.Int32 RLBNUM  
			,System.Int32 HEAPS );

		/// <summary>
		/// SPC m_ calculate re gi st CB k size.
		/// </summary>
		/// <returns>The m calculate re gi st CB k size.</returns>
		/// <param name="num">Number.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_REGISTCBK_SIZE ( System.Int32 num );

		/// <summary>
		/// Sets the call back.
		/// </summary>
		/// <returns>The call back.</returns>
		/// <param name="chno">Chno.</param>
		/// <param name="p">P.</param>
		/// <param name="userdata">Userdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetCallback ( System.Int32 chno  
			,Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata );
		/// <summary>
		/// The native library keeps only a raw function pointer built from this delegate. Any
		/// delegate passed to a Set*Callback method must stay referenced from managed code for as
		/// long as it is registered, or the garbage collector can reclaim it while native code
		/// still calls it. Cdecl has to match the native signature; changing it corrupts the stack
		/// on each call.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void SpCallBackFunctionDelegate(System.IntPtr ses, ref System.IntPtr userdata);

		/// <summary>
		/// Sets the cmd call back.
		/// </summary>
		/// <returns>The cmd call back.</returns>
		/// <param name="p">P.</param>
		/// <param name="userdata">Userdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetCmdCallback ( Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata );

		/// <summary>
		/// Sets the event call back.
		/// </summary>
		/// <returns>The event call back.</returns>
		/// <param name="p">P.</param>
		/// <param name="userdata">Userdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetEvtCallback ( Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata );

		/// <summary>
		/// Sets the user call back.
		/// </summary>
		/// <returns>The user call back.</returns>
		/// <param name="Work">Work.</param>
		/// <param name="num">Number.</param>
		/// <param name="cbks">Cbks.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetUsrCallback ( System.IntPtr Work  
			,System.Int32 num  
			,BranetoDef.SPS_REGIST_USR_CALLBACK* cbks );

		/// <summary>
		/// Gets the last error.
		/// </summary>
		/// <returns>The last error.</returns>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_ERRCODE spGetLastErr ();

		/// <summary>
		/// Gets the last error hist.
		/// </summary>
		/// <param name="pout">Pout.</param>
		/// <param name="histnum">Histnum.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern void spGetLastErrHist ( ref System.Int32[] pout  
			,System.Int32 histnum );

		[DllImport ( BRANETO_DLL_NAME, EntryPoint = "spGetLastErrHist")]  
		private static extern void spGetLastErrHistArray ( [Out] System.Int32[] pout  
			,System.Int32 histnum );

		/// <summary>
		/// Init the specified work, worksize, LBufNum, Heapsize and fundamental.
		/// </summary>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="LBufNum">L buffer number.</param>
		/// <param name="Heapsize">Heap size.</param>
		/// <param name="fundamental">Fundamental.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spInit ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Int32 LBufNum  
			,System.Int32 Heapsize  
			,System.Int32 fundamental );

		/// <summary>
		/// Exit this instance.
		/// </summary>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern void spExit ();

		/// <summary>
		/// Execs the recv server.
		/// </summary>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern void spExecRecvServer ();

		/// <summary>
		/// Execs the send server.
		/// </summary>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern void spExecSendServer ();

		/// <summary>
		/// Sets the keep alive parameter.
		/// </summary>
		/// <returns>The keep alive parameter.</returns>
		/// <param name="RetryCounter">Retry counter.</param>
		/// <param name="SendInterval">Send interval.</param>
		/// <param name="RecvInterval">Receive interval.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetKeepAliveParam ( System.Int32 RetryCounter  
			,System.Int32 SendInterval  
			,System.Int32 RecvInterval );

		/// <summary>
		/// Sets the tc p nodelay mode.
		/// </summary>
		/// <returns>The tc p nodelay mode.</returns>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetTcpNodelayMode ();

		/// <summary>
		/// Sets the port info.
		/// </summary>
		/// <returns>The port info.</returns>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="startport">Startport.</param>
		/// <param name="endport">Endport.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetPortInfo ( ref System.IntPtr work  
			,System.Int32 worksize  
			,System.UInt16 startport  
			,System.UInt16 endport );

		/// <summary>
		/// Sets the rsa public key.
		/// </summary>
		/// <returns>The rsa public key.</returns>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="pubkey">Pubkey.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetRsaPublicKey ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Byte* pubkey );

		/// <summary>
		/// Sets the rsa public key2.
		/// </summary>
		/// <returns>The rsa public key2.</returns>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="pubkey">Pubkey.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetRsaPublicKey2 ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Byte* pubkey );

		/// <summary>
		/// Sets the rsa public key2 der form.
		/// </summary>
		/// <returns>The rsa public key2 der form.</returns>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="pubkey">Pubkey.</param>
		/// <param name="pubkey_size">Pubkey size.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetRsaPublicKey2DerForm ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Byte* pubkey  
			,System.UInt32 pubkey_size );

		/// <summary>
		/// Sets the certificate.
		/// </summary>
		/// <returns>The certificate.</returns>
		/// <param name="work">Work.</param>
		/// <param name="worksize">Worksize.</param>
		/// <param name="cert">Cert.</param>
		/// <param name="certsize">Certificate size.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern unsafe BranetoDef.SPE_RETCODE spSetCertificate ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Byte* cert  
			,System.UInt32 certsize );

		/// <summary>
		/// Sets the login timeout.
		/// </summary>
		/// <returns>The login timeout.</returns>
		/// <param name="timeout">Timeout.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetLoginTimeout ( System.UInt16 timeout );

		/// <summary>
		/// Sets the login call back.
		/// </summary>
		/// <returns>The login call back.</returns>
		/// <param name="p">P.</param>
		/// <param name="userdata">Userdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetLoginCallback ( Braneto.SpLoginCallBackFunctionDelegate p  
			,System.IntPtr userdata );
		/// <summary>
		/// Same lifetime rule as SpCallBackFunctionDelegate: keep every delegate passed to
		/// spcsSetLoginCallback or spcsSetLoginEvtCallback referenced while it is registered. The
		/// signature and the Cdecl convention must stay as they are to match the native side.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void SpLoginCallBackFunctionDelegate(System.IntPtr ses, ref System.IntPtr data);

		/// <summary>
		/// Sets the login event call back.
		/// </summary>
		/// <returns>The login event call back.</returns>
		/// <param name="p">P.</param>
		/// <param name="userdata">Userdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spSetLoginEvtCallback ( Braneto.SpLoginCallBackFunctionDelegate p  
			,System.IntPtr userdata );

		/// <summary>
		/// Login the specified infoptr, hdl and ticket.
		/// </summary>
		/// <param name="infoptr">Infoptr.</param>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLogin ( ref BranetoDef.SPS_LOGIN_INFO infoptr  
			, ref System.IntPtr hdl  
			, ref System.IntPtr ticket  );

		/// <summary>
		/// Login2 the specified infoptr, hdl and ticket.
		/// </summary>
		/// <param name="infoptr">Infoptr.</param>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticket">Ticket.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spLogin2 ( ref BranetoDef.SPS_LOGIN_INFO2 infoptr  
			, ref System.IntPtr hdl  
			, ref System.IntPtr ticket  );

		/// <summary>
		/// Gets the login response.
		/// </summary>
		/// <returns>The login response.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destptr">Destptr.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetLoginResponse ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES destptr );

		/// <summary>
		/// Gets the login response2.
		/// </summary>
		/// <returns>The login response2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="destptr">Destptr.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetLoginResponse2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES destptr );

		/// <summary>
		/// Gets the login dist info.
		/// </summary>
		/// <returns>The login dist info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="distNo">Dist no.</param>
		/// <param name="data">Data.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetLoginDistInfo ( System.IntPtr hdl  
			,System.Int32 distNo  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES data );

		/// <summary>
		/// Gets the login dist info2.
		/// </summary>
		/// <returns>The login dist info2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="distNo">Dist no.</param>
		/// <param name="data">Data.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetLoginDistInfo2 ( System.IntPtr hdl  
			,System.Int32 distNo  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES data );

		/// <summary>
		/// Frees the login response.
		/// </summary>
		/// <returns>The login response.</returns>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spFreeLoginResponse ( System.IntPtr hdl );

		/// <summary>
		/// Sets the login info.
		/// </summary>
		/// <returns>The login info.</returns>
		/// <param name="RemoteAddr">Remote address.</param>
		/// <param name="RemotePortNo">Remote port no.</param>
		/// <param name="LocalAddr">Local address.</param>
		/// <param name="UserAttr">User attribute.</param>
		/// <param name="attrlen">Attrlen.</param>
		/// <param name="username">Username.</param>
		/// <param name="passwd">Passwd.</param>
		/// <param name="initptr">Initptr.</param>
		/// <param name="infoptr">Infoptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetLoginInfo ( System.UInt32 RemoteAddr  
			,System.UInt16 RemotePortNo  
			,System.UInt32 LocalAddr  
			,System.IntPtr UserAttr  
			,System.Int32 attrlen  
			,[MarshalAs(UnmanagedType.LPStr)] string username  
			,[MarshalAs(UnmanagedType.LPStr)] string passwd  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref BranetoDef.SPS_LOGIN_INFO infoptr );

		/// <summary>
		/// Sets the login info2.
		/// </summary>
		/// <returns>The login info2.</returns>
		/// <param name="RemoteAddr">Remote address.</param>
		/// <param name="RemotePortNo">Remote port no.</param>
		/// <param name="LocalAddr">Local address.</param>
		/// <param name="UserData">User data.</param>
		/// <param name="attrlen">Attrlen.</param>
		/// <param name="username">Username.</param>
		/// <param name="passwd">Passwd.</param>
		/// <param name="initptr">Initptr.</param>
		/// <param name="infoptr">Infoptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetLoginInfo2 ( System.UInt32 RemoteAddr  
			,System.UInt16 RemotePortNo  
			,System.UInt32 LocalAddr  
			,System.IntPtr UserData  
			,System.Int32 attrlen  
			,[MarshalAs(UnmanagedType.LPStr)] string username  
			,[MarshalAs(UnmanagedType.LPStr)] string passwd  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref BranetoDef.SPS_LOGIN_INFO2 infoptr );

		/// <summary>
		/// Pings the init.
		/// </summary>
		/// <returns>The init.</returns>
		/// <param name="param">Parameter.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingInit ( ref BranetoDef.SPS_PING_PARAM param );

		/// <summary>
		/// Pings the exit.
		/// </summary>
		/// <returns>The exit.</returns>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingExit ();

		/// <summary>
		/// Pings the set target.
		/// </summary>
		/// <returns>The set target.</returns>
		/// <param name="targ">Targ.</param>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingSetTarget ( ref BranetoDef.SPS_SETPINGTARGET targ  
			, ref System.UInt32 hdl );

		/// <summary>
		/// Pings the start.
		/// </summary>
		/// <returns>The start.</returns>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 spPingStart (  );

		/// <summary>
		/// Pings the stop.
		/// </summary>
		/// <returns>The stop.</returns>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingStop (  );

		/// <summary>
		/// Pings the get result.
		/// </summary>
		/// <returns>The get result.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pStat">P stat.</param>
		/// <param name="pRtt">P rtt.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingGetResult ( System.UInt32 hdl  
			, ref BranetoDef.SPE_PING_SVSTAT pStat  
			, ref System.UInt32 pRtt );

		/// <summary>
		/// Pings the get reply data.
		/// </summary>
		/// <returns>The get reply data.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="plen">Plen.</param>
		/// <param name="pdata">Pdata.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spPingGetReplyData ( System.UInt32 hdl  
			, ref System.Int32 plen  
			, ref System.IntPtr pdata );

		/// <summary>
		/// SPC m_  max.
		/// </summary>
		/// <returns>The m max.</returns>
		/// <param name="a">First value.</param>
		/// <param name="b">Second value.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_MAX ( System.Int32 a  
			,System.Int32 b );

		/// <summary>
		/// SPC m_  m in.
		/// </summary>
		/// <returns>The m in.</returns>
		/// <param name="a">First value.</param>
		/// <param name="b">Second value.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_MIN ( System.Int32 a  
			,System.Int32 b );

		/// <summary>
		/// SPC m_ calculate receive l buffer number.
		/// </summary>
		/// <returns>The m calculate receive l buffer number.</returns>
		/// <param name="br">Br.</param>
		/// <param name="ps">Ps.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_RECV_LBNUM ( System.Int32 br  
			,System.Int32 ps );

		/// <summary>
		/// SPC m_ calculate receive heaps.
		/// </summary>
		/// <returns>The m calculate receive heaps.</returns>
		/// <param name="br">Br.</param>
		/// <param name="ps">Ps.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_RECV_HEAPS ( System.Int32 br  
			,System.Int32 ps );

		/// <summary>
		/// SPC m_ calculate send l buffer number.
		/// </summary>
		/// <returns>The m calculate send l buffer number.</returns>
		/// <param name="br">Br.</param>
		/// <param name="ps">Ps.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_SEND_LBNUM ( System.Int32 br  
			,System.Int32 ps );

		/// <summary>
		/// SPC m_ calculate send heaps.
		/// </summary>
		/// <returns>The m calculate send heaps.</returns>
		/// <param name="br">Br.</param>
		/// <param name="ps">Ps.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_SEND_HEAPS ( System.Int32 br  
			,System.Int32 ps );

		/// <summary>
		/// Sets the distributor info.
		/// </summary>
		/// <returns>The distributor info.</returns>
		/// <param name="addr">Address.</param>
		/// <param name="portNo">Port no.</param>
		/// <param name="destSPID">Destination SPID.</param>
		/// <param name="initptr">Initptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetDistributorInfo ( System.UInt32 addr  
			,System.UInt16 portNo  
			,System.UInt32 destSPID  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr );

		/// <summary>
		/// Sets the user info.
		/// </summary>
		/// <returns>The user info.</returns>
		/// <param name="addr">Address.</param>
		/// <param name="userSPID">User SPID.</param>
		/// <param name="userAttr">User attribute.</param>
		/// <param name="initptr">Initptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetUserInfo ( System.UInt32 addr  
			,System.UInt32 userSPID  
			,System.UInt32 userAttr  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr );

		/// <summary>
		/// Gets the distributor SPID.
		/// </summary>
		/// <returns>The distributor SPID.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="SPIDptr">SPI dptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetDistributorSPID ( System.IntPtr hdl  
			, ref System.UInt32 SPIDptr );

		/// <summary>
		/// Gets the lobby SPID.
		/// </summary>
		/// <returns>The lobby SPID.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="SPIDptr">SPI dptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetLobbySPID ( System.IntPtr hdl  
			, ref System.UInt32 SPIDptr );

		/// <summary>
		/// Gets the room SPID.
		/// </summary>
		/// <returns>The room SPID.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="SPIDptr">SPI dptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetRoomSPID ( System.IntPtr hdl  
			, ref System.UInt32 SPIDptr );

		/// <summary>
		/// Gets the user SPID.
		/// </summary>
		/// <returns>The user SPID.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="SPIDptr">SPI dptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetUserSPID ( System.IntPtr hdl  
			, ref System.UInt32 SPIDptr );

		/// <summary>
		/// Gets the recv buffer info.
		/// </summary>
		/// <returns>The recv buffer info.</returns>
		/// <param name="dst">Dst.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetRecvBufInfo ( ref BranetoDef.SPS_BUF_INFO dst );

		/// <summary>
		/// Gets the send buffer info.
		/// </summary>
		/// <returns>The send buffer info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="dst">Dst.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spGetSendBufInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_BUF_INFO dst );

		/// <summary>
		/// Gets the statistics.
		/// </summary>
		/// <returns>The statistics.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="flag">Flag.</param>
		/// <param name="pout">Pout.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetStatistics ( System.IntPtr hdl  
			,System.Int32 flag  
			, ref BranetoDef.SPS_STATISTICS pout );

		/// <summary>
		/// Sets the work info.
		/// </summary>
		/// <returns>The work info.</returns>
		/// <param name="Work">Work.</param>
		/// <param name="Worksize">Worksize.</param>
		/// <param name="LBufNum">L buffer number.</param>
		/// <param name="Heapsize">Heap size.</param>
		/// <param name="initptr">Initptr.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spSetWorkInfo ( System.IntPtr Work  
			,System.Int32 Worksize  
			,System.Int32 LBufNum  
			,System.Int32 Heapsize  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr );

		/// <summary>
		/// Gets the connection status.
		/// </summary>
		/// <returns>The connection status.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="status">Status.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetConnectionStatus ( System.IntPtr hdl  
			, ref System.Int32 status );

		/// <summary>
		/// Gets the user status.
		/// </summary>
		/// <returns>The user status.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="status">Status.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetUserStatus ( System.IntPtr hdl  
			, ref System.Int32 status );

		/// <summary>
		/// Gets the command status.
		/// </summary>
		/// <returns>The command status.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="ticketNo">Ticket no.</param>
		/// <param name="status">Status.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spGetCommandStatus ( System.IntPtr hdl  
			,System.UInt16 ticketNo  
			, ref System.Int32 status );

		/// <summary>
		/// SPC m_ calculate port man work.
		/// </summary>
		/// <returns>The m calculate port man work.</returns>
		/// <param name="range">Range.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_CALC_PORTMAN_WORK ( System.Int32 range );

		/// <summary>
		/// SPC m_ sbu f_ calculate work.
		/// </summary>
		/// <returns>The m sbu f calculate work.</returns>
		/// <param name="a">A.</param>
		/// <param name="b">B.</param>
		/// <param name="c">C.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_SBUF_CALCWORK ( System.Int32 a  
			,System.Int32 b  
			,System.Int32 c );

		/// <summary>
		/// SPC m_ order_ worksize.
		/// </summary>
		/// <returns>The m order work size.</returns>
		/// <param name="numStr">Number string.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern System.Int32 SPCM_ORDER_WORKSIZE ( System.Int32 numStr );

		/// <summary>
		/// Sets the timeout.
		/// </summary>
		/// <returns>The timeout.</returns>
		/// <param name="timeout">Timeout.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcSetTimeout ( System.UInt16 timeout );

		/// <summary>
		/// Sets the sys call back.
		/// </summary>
		/// <returns>The sys call back.</returns>
		/// <param name="cbks">Cbks.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcSetSysCallback ( ref BranetoDef.SPS_MCCALLBACKS cbks );

		/// <summary>
		/// Sets the user call back.
		/// </summary>
		/// <returns>The user call back.</returns>
		/// <param name="Work">Work.</param>
		/// <param name="num">Number.</param>
		/// <param name="cbks">Cbks.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spMcSetUsrCallback ( System.IntPtr Work  
			,System.Int32 num  
			, ref BranetoDef.SPS_REGIST_USR_CALLBACK cbks );

		/// <summary>
		/// Gets the cmd info.
		/// </summary>
		/// <returns>The cmd info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="info">Info.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetCmdInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info );

		/// <summary>
		/// Sends the game data.
		/// </summary>
		/// <returns>The game data.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="chno">Chno.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcSendGameData ( System.IntPtr hdl  
			,System.Int32 chno  
			,System.IntPtr data  
			,System.Int32 length );

		/// <summary>
		/// Leave the specified hdl.
		/// </summary>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcLeave ( System.IntPtr hdl );

		/// <summary>
		/// Leave2 the specified hdl.
		/// </summary>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcLeave2 ( System.IntPtr hdl );

		/// <summary>
		/// Gets the leave rsp.
		/// </summary>
		/// <returns>The leave rsp.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetLeaveRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LEAVE_RES pOut );

		/// <summary>
		/// Gets the leave rsp2.
		/// </summary>
		/// <returns>The leave rsp2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetLeaveRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LEAVE_RES pOut );

		/// <summary>
		/// Matching the specified initptr, data and hdl.
		/// </summary>
		/// <param name="initptr">Initptr.</param>
		/// <param name="data">Data.</param>
		/// <param name="datasize">Datasize.</param>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcMatching ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			,System.IntPtr data  
			,System.Int32 datasize  
			, ref System.IntPtr hdl );

		/// <summary>
		/// Matching the specified initptr, data, datasize, userdata, userdatasize and hdl.
		/// </summary>
		/// <param name="initptr">Initptr.</param>
		/// <param name="data">Data.</param>
		/// <param name="datasize">Datasize.</param>
		/// <param name="userdata">Userdata.</param>
		/// <param name="userdatasize">Userdatasize.</param>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcMatching2 ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			,System.IntPtr data  
			,System.Int32 datasize  
			,System.IntPtr userdata  
			,System.Int32 userdatasize  
			, ref System.IntPtr hdl );

		/// <summary>
		/// Gets the matching rsp.
		/// </summary>
		/// <returns>The matching rsp.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetMatchingRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_MATCHING_RES pOut );

		/// <summary>
		/// Gets the matching rsp2.
		/// </summary>
		/// <returns>The matching rsp2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetMatchingRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_MATCHING_RES pOut );

		/// <summary>
		/// Gets the matching result.
		/// </summary>
		/// <returns>The matching result.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="size">Size.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME, CharSet = CharSet.Ansi)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetMatchingResult ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr pOut );

		/// <summary>
		/// Login the specified initptr and hdl.
		/// </summary>
		/// <param name="initptr">Initptr.</param>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcLogin ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl );

		/// <summary>
		/// Login2 the specified initptr and hdl.
		/// </summary>
		/// <param name="initptr">Initptr.</param>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcLogin2 ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl );

		/// <summary>
		/// Gets the login rsp.
		/// </summary>
		/// <returns>The login rsp.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetLoginRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES pOut );

		/// <summary>
		/// Gets the login rsp2.
		/// </summary>
		/// <returns>The login rsp2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetLoginRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES pOut );

		/// <summary>
		/// Gets the dist info.
		/// </summary>
		/// <returns>The dist info.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="number">Number.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetDistInfo ( System.IntPtr hdl  
			,System.Int32 number  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES pOut );

		/// <summary>
		/// Gets the dist info2.
		/// </summary>
		/// <returns>The dist info2.</returns>
		/// <param name="hdl">Hdl.</param>
		/// <param name="number">Number.</param>
		/// <param name="pOut">P out.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcGetDistInfo2 ( System.IntPtr hdl  
			,System.Int32 number  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES pOut );

		/// <summary>
		/// Frees the login rsp.
		/// </summary>
		/// <returns>The login rsp.</returns>
		/// <param name="hdl">Hdl.</param>
		[DllImport ( BRANETO_DLL_NAME)]  
		public static extern BranetoDef.SPE_RETCODE spMcFreeLoginRsp ( System.IntPtr hdl );
		/// <summary>
		/// data must point to at least size bytes. Native code writes ticket back, which identifies
		/// this command for the ByTicket lookups.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSendAppCmd ( System.IntPtr hdl  
			,System.IntPtr data  
			,System.Int32 size  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spSendAppCmd(hdl  
				,data  
				,size  
				, ref ticket  );
		}

		/// <summary>
		/// data must point to at least size bytes. No ticket is returned, so the event cannot be
		/// tracked afterwards by ticket.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSendAppEvt ( System.IntPtr hdl  
			,System.IntPtr data  
			,System.Int32 size  )
		{
			return Braneto.spSendAppEvt(hdl  
				,data  
				,size  );
		}

		public static BranetoDef.SPE_RETCODE spcsSetAttribute ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.UInt32 attr  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spSetAttribute(hdl  
				,destSPID  
				,attr  
				, ref ticket  );
		}

		/// <summary>
		/// Native code writes the connection handle into hdl. That handle is the one the other spcs
		/// calls take.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsJoinToDistributor ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spJoinToDistributor( ref initptr  
				, ref hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromDistributor ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromDistributor(hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromDistributor2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromDistributor2(hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsSetJoinDistTimeout ( System.UInt16 timeout )
		{
			return Braneto.spSetJoinDistTimeout(timeout);
		}

		public static BranetoDef.SPE_RETCODE spcsAbort ( System.IntPtr hdl )
		{
			return Braneto.spAbort(hdl);
		}

		/// <summary>
		/// data must cover length bytes. mmode selects the multicast mode for this send.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSendGameData ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.IntPtr data  
			,System.Int32 length  
			,BranetoDef.SPE_MULTICAST_MODE mmode )
		{
			return Braneto.spSendGameData(hdl  
				,destSPID  
				,chno  
				,data  
				,length  
				,mmode );
		}

		/// <summary>
		/// userSPIDs and numUsers are forwarded as given. data must cover length bytes.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSendGameDataToUsers ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.UInt32[] userSPIDs  
			,System.Int32 numUsers  
			,System.IntPtr data  
			,System.Int32 length )
		{
			return Braneto.spSendGameDataToUsers(hdl  
				,destSPID  
				,chno  
				,userSPIDs  
				,numUsers  
				,data  
				,length );
		}

		/// <summary>
		/// Same arguments as spcsSendGameDataToUsers, forwarded to the native Put variant instead
		/// of Send.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsPutGameDataToUsers ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 chno  
			,System.UInt32[] userSPIDs  
			,System.Int32 numUsers  
			,System.IntPtr data  
			,System.Int32 length )
		{
			return Braneto.spPutGameDataToUsers(hdl  
				,destSPID  
				,chno  
				,userSPIDs  
				,numUsers  
				,data  
				,length );
		}

		public static BranetoDef.SPE_RETCODE spcsCreateLobby ( System.IntPtr hdl  
			,System.UInt32 LobbyAttr  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spCreateLobby(hdl  
				,LobbyAttr  
				, ref ticket  );
		}

		/// <summary>
		/// argment is marshalled as a null-terminated single-byte string, so characters outside the
		/// ANSI range do not survive. arg_size is a byte, which limits it to 0 to 255.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsCreateRoom ( System.IntPtr hdl  
			,System.UInt32 RoomAttr  
			,System.Byte GStype  
			,string argment  
			,System.Byte arg_size  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spCreateRoom(hdl  
				,RoomAttr  
				,GStype  
				,argment  
				,arg_size  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsJoinToLobby ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spJoinToLobby(hdl  
				,destSPID  
				, ref ticket  );
		}

		/// <summary>
		/// passwd is marshalled as a null-terminated ANSI string, so characters outside that range
		/// are lost.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsJoinToRoom ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,string passwd  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spJoinToRoom(hdl  
				,destSPID  
				,passwd  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromLobby ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromLobby(hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromLobby2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromLobby2(hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromRoom ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromRoom(hdl  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsLeaveFromRoom2 ( System.IntPtr hdl  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spLeaveFromRoom2(hdl  
				, ref ticket  );
		}

		/// <summary>
		/// Both parameter structs are passed by reference. Native code may write to them, and
		/// ticket is written back.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsCreateJoinRoom ( System.IntPtr hdl  
			, ref BranetoDef.SPS_QUERYPARAM qparam  
			, ref BranetoDef.SPS_CREATEPARAM cparam  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spCreateJoinRoom(hdl  
				, ref qparam  
				, ref cparam  
				, ref ticket  );
		}

		/// <summary>
		/// items is passed as a reference to a single byte, so native code receives the address of
		/// that byte. When numItem is greater than one, that byte must be the first element of a
		/// buffer large enough for every item.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsGetProperty ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 numItem  
			, ref System.Byte items  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spGetProperty(hdl  
				,destSPID  
				,numItem  
				, ref items  
				, ref ticket  );
		}

		/// <summary>
		/// The filter values attr_mask and attr_cmp are forwarded as given.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsQuery ( System.IntPtr hdl  
			,System.Int32 objtype  
			,System.UInt32 depSPID  
			,System.Int32 MaxDimands  
			,System.UInt32 attr_mask  
			,System.UInt32 attr_cmp  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spQuery(hdl  
				,objtype  
				,depSPID  
				,MaxDimands  
				,attr_mask  
				,attr_cmp  
				, ref ticket  );
		}

		public static BranetoDef.SPE_RETCODE spcsQueryGameServer ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			, ref System.UInt16 ticket  )
		{
			return Braneto.spQueryGameServer(hdl  
				,destSPID  
				, ref ticket  );
		}

		/// <summary>
		/// The return code passes through unchanged, including SPE_AGAIN. Callers must tell
		/// SPE_AGAIN apart from success and from other failures before reading info.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsGetCmdInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			BranetoDef.SPE_RETCODE ret  = Braneto.spGetCmdInfo(hdl  
				                            , ref info );
			if (ret != BranetoDef.SPE_RETCODE.SPE_AGAIN) {
			}

			return ret;
		}




		/// <summary>
		/// The return code passes through unchanged, including SPE_AGAIN. Callers must check it
		/// before using info.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsGetEvtInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			BranetoDef.SPE_RETCODE ret = Braneto.spGetEvtInfo(hdl  
				                            , ref info );

			if (ret != BranetoDef.SPE_RETCODE.SPE_AGAIN) {
			}

			return ret;
		}

		/// <summary>
		/// Game data info is read per channel. The return code passes through unchanged, including
		/// SPE_AGAIN.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsGetGameDataInfo ( System.IntPtr hdl  
			,System.Int32 chno  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			BranetoDef.SPE_RETCODE ret = Braneto.spGetGameDataInfo(hdl  
				                            ,chno  
                                            , ref info );


			if (ret != BranetoDef.SPE_RETCODE.SPE_AGAIN) {
			}
			return ret;
			}
		

		/// <summary>
		/// Returns a plain Int32, not SPE_RETCODE, so the result cannot be compared against
		/// SPE_RETCODE values directly. buf is native memory owned by the caller, and size should
		/// be its capacity in bytes.
		/// </summary>
		public static System.Int32 spcsRecvCmdRsp ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr buf )
		{
			System.Int32 ret  = Braneto.spRecvCmdRsp(hdl  
				                            ,size  
				                            ,buf );
            return ret;
		}

		/// <summary>
		/// Returns a plain Int32 from native code. buf is memory owned by the caller, and size
		/// should not exceed its capacity.
		/// </summary>
		public static System.Int32 spcsRecvEvent ( System.IntPtr hdl  
          , System.Int32 size  
          , System.IntPtr buf )
		{
			System.Int32 ret  = Braneto.spRecvEvent(hdl  
				                            ,size  
				                            ,buf );
			return ret;
		}

		/// <summary>
		/// Reads from one channel, chno, into caller-owned memory. bufsize should not exceed the
		/// real size of buf. The Int32 result comes back unchanged.
		/// </summary>
		public static System.Int32 spcsRecvGameData ( System.IntPtr hdl  
			,System.Int32 chno  
			,System.Int32 bufsize  
			,System.IntPtr buf )
		{
			System.Int32 ret  = Braneto.spRecvGameData(hdl  
				                            ,chno  
				                            ,bufsize  
				                            ,buf );
			return ret;
		}

		/// <summary>
		/// The SPCSM_ sizing helpers below compute work-area sizes inside the native library. The
		/// results are meant to size the buffers handed to spcsInit and spcsSetWorkInfo, so
		/// computing them in managed code risks a mismatch with the library.
		/// </summary>
		public static System.Int32 SPCSM_CALC_CHWORK ( System.Int32 numStr )
		{
			return Braneto.SPCM_CALC_CHWORK(numStr);
		}

		/// <summary>
		/// Size of one work area, from the buffer count, the heap size and numUch. The arguments
		/// should match the values later passed to spcsInit.
		/// </summary>
		public static System.Int32 SPCSM_CALC_AWORK_SIZE ( System.Int32 RLBNUM  
			,System.Int32 HEAPS  
			,System.Int32 numUch )
		{
			return Braneto.SPCM_CALC_AWORK_SIZE(RLBNUM  
				,HEAPS  
				,numUch );
		}

		/// <summary>
		/// Same inputs as SPCSM_CALC_AWORK_SIZE, without numUch.
		/// </summary>
		public static System.Int32 SPCSM_CALC_BWORK_SIZE ( System.Int32 RLBNUM  
			,System.Int32 HEAPS )
		{
			return Braneto.SPCM_CALC_BWORK_SIZE(RLBNUM  
				,HEAPS );
		}

		/// <summary>
		/// Work size needed to register num user callbacks.
		/// </summary>
		public static System.Int32 SPCSM_CALC_REGISTCBK_SIZE ( System.Int32 num )
		{
			return Braneto.SPCM_CALC_REGISTCBK_SIZE(num);
		}

		/// <summary>
		/// Callbacks are registered per channel. userdata is handed back unchanged to the callback,
		/// and the delegate must stay referenced while it is registered.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetCallback ( System.Int32 chno  
			,Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata )
		{
			return Braneto.spSetCallback(chno  
				,p  
				,userdata );
		}

		/// <summary>
		/// The delegate must stay referenced while it is registered. userdata is passed back to it
		/// unchanged.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetCmdCallback ( Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata )
		{
			return Braneto.spSetCmdCallback(p  
				,userdata );
		}

		/// <summary>
		/// The delegate must stay referenced while it is registered. userdata is passed back to it
		/// unchanged.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetEvtCallback ( Braneto.SpCallBackFunctionDelegate p  
			,System.IntPtr userdata )
		{
			return Braneto.spSetEvtCallback(p  
				,userdata );
		}

		/// <summary>
		/// Returns SPE_ERRCODE, a separate enum from the SPE_RETCODE that the other calls return.
		/// </summary>
		public static BranetoDef.SPE_ERRCODE spcsGetLastErr ()
		{
			return Braneto.spGetLastErr();
		}

		public static void spcsGetLastErrHist ( ref System.Int32[] pout  
			,System.Int32 histnum )
		{
			Braneto.spGetLastErrHistArray( pout  
				,histnum );
		}

		/// <summary>
		/// work must stay allocated, and must not be moved, for as long as the library uses it.
		/// worksize, LBufNum and Heapsize should come from the SPCSM_CALC helpers.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsInit ( System.IntPtr work  
			,System.Int32 worksize  
			,System.Int32 LBufNum  
			,System.Int32 Heapsize  
			,System.Int32 fundamental )
		{
			return Braneto.spInit(work  
				,worksize  
				,LBufNum  
				,Heapsize  
				,fundamental );
		}

		/// <summary>
		/// No return value, so this call cannot report a failure.
		/// </summary>
		public static void spcsExit ()
		{
			Braneto.spExit();
		}

		/// <summary>
		/// No return value. The library does its receive processing only when this is called.
		/// </summary>
		public static void spcsExecRecvServer ()
		{
			Braneto.spExecRecvServer();
		}

		/// <summary>
		/// No return value. The library does its send processing only when this is called.
		/// </summary>
		public static void spcsExecSendServer ()
		{
			Braneto.spExecSendServer();
		}

		/// <summary>
		/// The three values are forwarded as given: RetryCounter, SendInterval and RecvInterval.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetKeepAliveParam ( System.Int32 RetryCounter  
			,System.Int32 SendInterval  
			,System.Int32 RecvInterval )
		{
			return Braneto.spSetKeepAliveParam(RetryCounter  
				,SendInterval  
				,RecvInterval );
		}

		public static BranetoDef.SPE_RETCODE spcsSetTcpNodelayMode ()
		{
			return Braneto.spSetTcpNodelayMode();
		}

		public static BranetoDef.SPE_RETCODE spcsSetLoginTimeout ( System.UInt16 timeout )
		{
			return Braneto.spSetLoginTimeout(timeout);
		}

		public static BranetoDef.SPE_RETCODE spcsSetLoginCallback ( Braneto.SpLoginCallBackFunctionDelegate p  
			,System.IntPtr userdata )
		{
			return Braneto.spSetLoginCallback(p  
				,userdata );
		}

		public static BranetoDef.SPE_RETCODE spcsSetLoginEvtCallback ( Braneto.SpLoginCallBackFunctionDelegate p  
			,System.IntPtr userdata )
		{
			return Braneto.spSetLoginEvtCallback(p  
				,userdata );
		}

		/// <summary>
		/// infoptr is passed by reference. hdl and ticket are written by native code and returned
		/// through the ref parameters.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsLogin ( ref BranetoDef.SPS_LOGIN_INFO infoptr  
			, ref System.IntPtr hdl  
			, ref System.IntPtr ticket )
		{
			return Braneto.spLogin( ref infoptr  
				, ref hdl  
				, ref ticket );
		}

		/// <summary>
		/// Uses the SPS_LOGIN_INFO2 layout. hdl and ticket are written back through the ref
		/// parameters.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsLogin2 ( ref BranetoDef.SPS_LOGIN_INFO2 infoptr  
			, ref System.IntPtr hdl  
			, ref System.IntPtr ticket )
		{
			return Braneto.spLogin2( ref infoptr  
				, ref hdl  
				, ref ticket );
		}

		public static BranetoDef.SPE_RETCODE spcsGetLoginResponse ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES destptr )
		{
			return Braneto.spGetLoginResponse(hdl  
				, ref destptr );
		}

		public static BranetoDef.SPE_RETCODE spcsGetLoginResponse2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES destptr )
		{
			return Braneto.spGetLoginResponse2(hdl  
				, ref destptr );
		}

		public static BranetoDef.SPE_RETCODE spcsGetLoginDistInfo ( System.IntPtr hdl  
			,System.Int32 distNo  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES data )
		{
			return Braneto.spGetLoginDistInfo(hdl  
				,distNo  
				, ref data );
		}

		public static BranetoDef.SPE_RETCODE spcsGetLoginDistInfo2 ( System.IntPtr hdl  
			,System.Int32 distNo  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES data )
		{
			return Braneto.spGetLoginDistInfo2(hdl  
				,distNo  
				, ref data );
		}

		/// <summary>
		/// Frees the login response held by the library. The response must be read with
		/// spcsGetLoginResponse or the DistInfo calls before this is called.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsFreeLoginResponse ( System.IntPtr hdl )
		{
			return Braneto.spFreeLoginResponse(hdl);
		}

		/// <summary>
		/// username and passwd are marshalled as ANSI strings. initptr and infoptr are ref structs:
		/// native code fills them in place, and the caller's copies hold the result afterwards.
		/// UserAttr must point to at least attrlen bytes.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetLoginInfo ( System.UInt32 RemoteAddr  
			,System.UInt16 RemotePortNo  
			,System.UInt32 LocalAddr  
			,System.IntPtr UserAttr  
			,System.Int32 attrlen  
			,string username  
			,string passwd  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref BranetoDef.SPS_LOGIN_INFO infoptr )
		{
			return Braneto.spSetLoginInfo(RemoteAddr  
				,RemotePortNo  
				,LocalAddr  
				,UserAttr  
				,attrlen  
				,username  
				,passwd  
				, ref initptr  
				, ref infoptr );
		}

		/// <summary>
		/// Same marshalling rules as spcsSetLoginInfo, but this overload fills SPS_LOGIN_INFO2.
		/// UserData must point to at least attrlen bytes.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetLoginInfo2 ( System.UInt32 RemoteAddr  
			,System.UInt16 RemotePortNo  
			,System.UInt32 LocalAddr  
			,System.IntPtr UserData  
			,System.Int32 attrlen  
			,string username  
			,string passwd  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref BranetoDef.SPS_LOGIN_INFO2 infoptr )
		{
			return Braneto.spSetLoginInfo2(RemoteAddr  
				,RemotePortNo  
				,LocalAddr  
				,UserData  
				,attrlen  
				,username  
				,passwd  
				, ref initptr  
				, ref infoptr );
		}

		public static BranetoDef.SPE_RETCODE spcsPingExit ()
		{
			return Braneto.spPingExit();
		}

		public static System.Int32 spcsPingStart (  )
		{
			return Braneto.spPingStart();
		}

		public static BranetoDef.SPE_RETCODE spcsPingStop (  )
		{
			return Braneto.spPingStop();
		}

		/// <summary>
		/// Calls into native code, even though it computes only a maximum of two values.
		/// </summary>
		public static System.Int32 SPCSM_MAX ( System.Int32 a  
			,System.Int32 b )
		{
			return Braneto.SPCM_MAX(a  
				,b );
		}

		/// <summary>
		/// Calls into native code, even though it computes only a minimum of two values.
		/// </summary>
		public static System.Int32 SPCSM_MIN ( System.Int32 a  
			,System.Int32 b )
		{
			return Braneto.SPCM_MIN(a  
				,b );
		}

		/// <summary>
		/// The receive and send calculators take br and ps. Their results feed the buffer count and
		/// heap size used at init.
		/// </summary>
		public static System.Int32 SPCSM_CALC_RECV_LBNUM ( System.Int32 br  
			,System.Int32 ps )
		{
			return Braneto.SPCM_CALC_RECV_LBNUM(br  
				,ps );
		}

		public static System.Int32 SPCSM_CALC_RECV_HEAPS ( System.Int32 br  
			,System.Int32 ps )
		{
			return Braneto.SPCM_CALC_RECV_HEAPS(br  
				,ps );
		}

		public static System.Int32 SPCSM_CALC_SEND_LBNUM ( System.Int32 br  
			,System.Int32 ps )
		{
			return Braneto.SPCM_CALC_SEND_LBNUM(br  
				,ps );
		}

		public static System.Int32 SPCSM_CALC_SEND_HEAPS ( System.Int32 br  
			,System.Int32 ps )
		{
			return Braneto.SPCM_CALC_SEND_HEAPS(br  
				,ps );
		}

		/// <summary>
		/// Fills initptr in place. The caller's struct holds the distributor settings afterwards.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetDistributorInfo ( System.UInt32 addr  
			,System.UInt16 portNo  
			,System.UInt32 destSPID  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr )
		{
			return Braneto.spSetDistributorInfo(addr  
				,portNo  
				,destSPID  
				, ref initptr );
		}

		/// <summary>
		/// Fills initptr in place with the user settings.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetUserInfo ( System.UInt32 addr  
			,System.UInt32 userSPID  
			,System.UInt32 userAttr  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr )
		{
			return Braneto.spSetUserInfo(addr  
				,userSPID  
				,userAttr  
				, ref initptr );
		}

		/// <summary>
		/// Stores the work area and sizes in initptr. Work must stay valid while the connection
		/// uses it.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsSetWorkInfo ( System.IntPtr Work  
			,System.Int32 Worksize  
			,System.Int32 LBufNum  
			,System.Int32 Heapsize  
			, ref BranetoDef.SPS_INIT_CONNECTION initptr )
		{
			return Braneto.spSetWorkInfo(Work  
				,Worksize  
				,LBufNum  
				,Heapsize  
				, ref initptr );
		}

		public static System.Int32 SPCSM_CALC_PORTMAN_WORK ( System.Int32 range )
		{
			return Braneto.SPCM_CALC_PORTMAN_WORK(range);
		}

		public static System.Int32 SPCSM_SBUF_CALCWORK ( System.Int32 a  
			,System.Int32 b  
			,System.Int32 c )
		{
			return Braneto.SPCM_SBUF_CALCWORK(a  
				,b  
				,c );
		}

		public static System.Int32 SPCSM_ORDER_WORKSIZE ( System.Int32 numStr )
		{
			return Braneto.SPCM_ORDER_WORKSIZE(numStr);
		}

				/// <summary>
				/// Calls the same native spGetEvtInfo as spcsGetEvtInfo. There is no separate Mc
				/// entry point for events.
				/// </summary>
				public static BranetoDef.SPE_RETCODE spcsMcGetEvtInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			BranetoDef.SPE_RETCODE ret = Braneto.spGetEvtInfo(hdl  
				                            , ref info );



			return ret;
		}

		/// <summary>
		/// Forwards to the same native spRecvEvent as spcsRecvEvent.
		/// </summary>
		public static System.Int32 spcsMcRecvEvent ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr buf )
		{
			System.Int32 ret  = Braneto.spRecvEvent(hdl  
				                            ,size  
				                            ,buf );
			return ret;
		}

		/// <summary>
		/// Forwards to the same native spAbort as spcsAbort.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcAbort ( System.IntPtr hdl )
		{
			return Braneto.spAbort(hdl);
		}

		/// <summary>
		/// Forwards to the same native spGetGameDataInfo as spcsGetGameDataInfo.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcGetGameDataInfo ( System.IntPtr hdl  
			,System.Int32 chno  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			BranetoDef.SPE_RETCODE ret = Braneto.spGetGameDataInfo(hdl  
				                            ,chno  
				                            , ref info );
            return ret;
		}

		/// <summary>
		/// Forwards to the same native spRecvGameData as spcsRecvGameData.
		/// </summary>
		public static System.Int32 spcsMcRecvGameData ( System.IntPtr hdl  
			,System.Int32 chno  
			,System.Int32 bufsize  
			,System.IntPtr buf )
		{
			System.Int32 ret  = Braneto.spRecvGameData(hdl  
				                            ,chno  
				                            ,bufsize  
				                            ,buf );

			return ret;
		}



		public static BranetoDef.SPE_RETCODE spcsMcSetTimeout ( System.UInt16 timeout )
		{
			return Braneto.spMcSetTimeout(timeout);
		}

		/// <summary>
		/// The struct is passed by reference, so any delegates it holds must stay referenced while
		/// they are registered.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcSetSysCallback ( ref BranetoDef.SPS_MCCALLBACKS cbks )
		{
			return Braneto.spMcSetSysCallback( ref cbks );
		}

		/// <summary>
		/// cbks is passed by reference to a single struct. Work should be sized with
		/// SPCSM_CALC_REGISTCBK_SIZE for num entries.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcSetUsrCallback ( System.IntPtr Work  
			,System.Int32 num  
			, ref BranetoDef.SPS_REGIST_USR_CALLBACK cbks )
		{
			return Braneto.spMcSetUsrCallback(Work  
				,num  
				, ref cbks );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetCmdInfo ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_INFO info )
		{
			return Braneto.spMcGetCmdInfo(hdl  
				, ref info );
		}

		/// <summary>
		/// data must cover length bytes on channel chno.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcSendGameData ( System.IntPtr hdl  
			,System.Int32 chno  
			,System.IntPtr data  
			,System.Int32 length )
		{
			return Braneto.spMcSendGameData(hdl  
				,chno  
				,data  
				,length );
		}

		public static BranetoDef.SPE_RETCODE spcsMcLeave ( System.IntPtr hdl )
		{
			return Braneto.spMcLeave(hdl);
		}

		public static BranetoDef.SPE_RETCODE spcsMcLeave2 ( System.IntPtr hdl )
		{
			return Braneto.spMcLeave2(hdl);
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetLeaveRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LEAVE_RES pOut )
		{
			return Braneto.spMcGetLeaveRsp(hdl  
				, ref pOut );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetLeaveRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LEAVE_RES pOut )
		{
			return Braneto.spMcGetLeaveRsp2(hdl  
				, ref pOut );
		}

		/// <summary>
		/// data must cover datasize bytes. Native code writes the matching handle into hdl.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcMatching ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			,System.IntPtr data  
			,System.Int32 datasize  
			, ref System.IntPtr hdl )
		{
			return Braneto.spMcMatching( ref initptr  
				,data  
				,datasize  
				, ref hdl );
		}

		/// <summary>
		/// The same rule as spcsMcMatching applies to data and datasize. userdata must also cover
		/// userdatasize bytes.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcMatching2 ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			,System.IntPtr data  
			,System.Int32 datasize  
			,System.IntPtr userdata  
			,System.Int32 userdatasize  
			, ref System.IntPtr hdl )
		{
			return Braneto.spMcMatching2( ref initptr  
				,data  
				,datasize  
				,userdata  
				,userdatasize  
				, ref hdl );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetMatchingRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_MATCHING_RES pOut )
		{
			return Braneto.spMcGetMatchingRsp(hdl  
				, ref pOut );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetMatchingRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_MATCHING_RES pOut )
		{
			return Braneto.spMcGetMatchingRsp2(hdl  
				, ref pOut );
		}

		/// <summary>
		/// pOut is caller-owned memory, and size should be its capacity.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcGetMatchingResult ( System.IntPtr hdl  
			,System.Int32 size  
			,System.IntPtr pOut )
		{
			return Braneto.spMcGetMatchingResult(hdl  
				,size  
				,pOut );
		}

		/// <summary>
		/// Native code writes the handle into hdl.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcLogin ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl )
		{
			return Braneto.spMcLogin( ref initptr  
				, ref hdl );
		}

		public static BranetoDef.SPE_RETCODE spcsMcLogin2 ( ref BranetoDef.SPS_INIT_CONNECTION initptr  
			, ref System.IntPtr hdl )
		{
			return Braneto.spMcLogin2( ref initptr  
				, ref hdl );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetLoginRsp ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES pOut )
		{
			return Braneto.spMcGetLoginRsp(hdl  
				, ref pOut );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetLoginRsp2 ( System.IntPtr hdl  
			, ref BranetoDef.SPS_RECV_LOGIN_RES pOut )
		{
			return Braneto.spMcGetLoginRsp2(hdl  
				, ref pOut );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetDistInfo ( System.IntPtr hdl  
			,System.Int32 number  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES pOut )
		{
			return Braneto.spMcGetDistInfo(hdl  
				,number  
				, ref pOut );
		}

		public static BranetoDef.SPE_RETCODE spcsMcGetDistInfo2 ( System.IntPtr hdl  
			,System.Int32 number  
			, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES pOut )
		{
			return Braneto.spMcGetDistInfo2(hdl  
				,number  
				, ref pOut );
		}

		/// <summary>
		/// Frees the login response held by the library for this handle. Read it with the
		/// GetLoginRsp or GetDistInfo calls before calling this.
		/// </summary>
		public static BranetoDef.SPE_RETCODE spcsMcFreeLoginRsp ( System.IntPtr hdl )
		{
			return Braneto.spMcFreeLoginRsp(hdl);
		}

		/// <summary>
		/// items is pinned for the call, so native code reads count entries of the array in place.
		/// </summary>
		public static unsafe BranetoDef.SPE_RETCODE spcsSetProperty32 ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 numItem  
			, ref BranetoDef.SPS_PROP_DATA32[] items  
			, ref System.UInt16 ticket  )
		{
			fixed (BranetoDef.SPS_PROP_DATA32* p = items)
				return Braneto.spSetProperty(hdl, destSPID, numItem, p, ref ticket);
		}

		public static unsafe BranetoDef.SPE_RETCODE spcsSetProperty64 ( System.IntPtr hdl  
			,System.UInt32 destSPID  
			,System.Int32 numItem  
			, ref BranetoDef.SPS_PROP_DATA64[] items  
			, ref System.UInt16 ticket  )
		{
			fixed (BranetoDef.SPS_PROP_DATA64* p = items)
				return Braneto.spSetProperty(hdl, destSPID, numItem, p, ref ticket);
		}

		public static unsafe BranetoDef.SPE_RETCODE spcsGatherProperty ( System.IntPtr hdl  
			,System.Int32 propType  
			, ref System.UInt32[] spidList  
			,System.Int32 numSpid  
			, ref System.UInt16 ticket  )
		{
			fixed (System.UInt32* p = spidList)
				return Braneto.spGatherProperty(hdl, propType, p, numSpid, ref ticket);
		}

		public static unsafe BranetoDef.SPE_RETCODE spcsSetUsrCallback ( System.IntPtr Work  
			,System.Int32 num  
			, ref BranetoDef.SPS_REGIST_USR_CALLBACK[] cbks )
		{
			fixed (BranetoDef.SPS_REGIST_USR_CALLBACK* p = cbks)
				return Braneto.spSetUsrCallback(Work, num, p);
		}

		public static unsafe BranetoDef.SPE_RETCODE spcsSetRsaPublicKey ( System.IntPtr work  
			,System.Int32 worksize  
			, ref System.Byte[] pubkey )
		{
			fixed (System.Byte* p = pubkey)
				return Braneto.spSetRsaPublicKey(work, worksize, p);
		}

	}
}
