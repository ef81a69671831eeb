/*
 * Wraps the native Braneto client calls so a program can join a distributor, create or join
 * lobbies and rooms, and exchange game data over numbered channels. Initialize runs once to
 * allocate unmanaged send, receive, callback and work buffers and to fill the connection
 * parameters. After that, Execute must be called repeatedly: it polls for events, command
 * responses and per-channel game data, and it advances a Phase state machine that sends the
 * distributor join while in Start. Request methods return a ticket right away, and each result
 * arrives later through PollingResponse, which updates the stored SPIDs and calls onCmdResponse.
 * Every send serializes into the one shared send buffer behind an 8-byte header, and every receive
 * overwrites the one shared receive buffer, so data behind a pointer given to a callback is
 * replaced by the next receive. Dispose frees the buffers and clears the session values.
 */
using Dorbetor;
using BranetoDef = Dorbetor.BranetoDef;
using System;
using System.Runtime.InteropServices;

namespace DalreNor
{
    /// <summary>
    /// ディストリビューターコンポーネントのラッパークラス
    /// </summary>
    public class Distributor : IDisposable
    {
        #region Public Fields

        /// <summary>
        /// Packet Structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4, Size = 8)]
        public struct PacketHeader
        {
            /// <summary>
            /// Identifier written by MakeSendPacket for each outgoing packet and read back by
            /// PollingGameData on every channel except systemDataCh.
            /// </summary>
            public Int32 id;
            /// <summary>
            /// Byte count of the payload that follows the header; it is zero when SendData is given
            /// null data. Because Size is 8, Marshal.SizeOf gives 8, and that is the offset from
            /// the header to the payload.
            /// </summary>
            public Int32 dataSize;
        };

        /// <summary>
        /// Phase
        /// </summary>
        public enum Phase
        {
            /// <summary>開始</summary>
            Start = 0,
            /// <summary>接続中</summary>
            Connection = 10,
            /// <summary>終了</summary>
            Terminate = 20,
            /// <summary>エラー</summary>
            Error = 30
        };

        /// <summary>
        /// ステータス
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// Execute returns Error when the phase is Phase.Error or when Initialize has not
            /// succeeded.
            /// </summary>
            Error = -1,
            /// <summary>
            /// Returned by Execute for Start and Connection, meaning the caller should keep calling
            /// Execute.
            /// </summary>
            Busy = 0,
            /// <summary>
            /// Returned by Execute only once the phase is Terminate, which a successful
            /// leave-distributor response sets.
            /// </summary>
            Ok = 1
        };

        /// <summary>
        /// define コールバック関数
        /// </summary>
        /// <remarks>
        /// 手続き型処理のレスポンスに対して登録するコールバック関数
        /// </remarks>
        /// <returns>ture: 処理完了, false:未終了、次回も呼び出し</returns>
        public delegate bool CmdResponseDelegate(UInt16 ticket, BranetoDef.SPE_SPCL_CMD cmdNo, ref BranetoDef.SPS_RECV_RES_UNION response, ref IntPtr dataPtr);

        /// <summary>
        /// 非同期処理のレスポンスに対して登録するコールバック関数
        /// </summary>
        public delegate bool EvtResponseDelegate(BranetoDef.SPE_SPCL_CMD cmdNo, ref BranetoDef.SPS_RECV_EVT_DATA response);

        /// <summary>
        /// ゲーム情報を受信したときに呼び出されるコールバック関数
        /// </summary>
        public delegate bool DataResponseDelegate(ref PacketHeader header, ref IntPtr dataPtr);

        /// <summary>
        /// Called by PollingResponse for each command response that did not produce Phase.Error. It
        /// receives the response's ticketNo, the command number, the marshalled union and a pointer
        /// 8 bytes into the receive buffer. Its bool result is discarded here.
        /// </summary>
        public CmdResponseDelegate onCmdResponse;

        /// <summary>
        /// Called by PollingEvent for every received event except SPE_EVT_ABORT, with the event
        /// data marshalled from the receive buffer.
        /// </summary>
        public EvtResponseDelegate onEvtResponse;

        /// <summary>
        /// Called by PollingGameData for data on any channel other than systemDataCh, with dataPtr
        /// already moved past the PacketHeader.
        /// </summary>
        public DataResponseDelegate onDataResponse;

        /// <summary>
        /// Called by PollingGameData for data on systemDataCh, after this class has handled cmdId
        /// 0, with dataPtr moved past the SystemPacketHeader.
        /// </summary>
        public SystemDataResponseDelegate onSystemDataResponse;

        /// <summary>
        /// Ping応答時に呼び出されるコールバック関数
        /// </summary>
        public delegate void PingResponseDelegate(BranetoDef.SPE_PING_SVSTAT status, uint rtt);
        
        public PingResponseDelegate onPingResponse;

        /// <summary>
        /// システム通知着信時に呼び出されるコールバック関数。
        /// </summary>
        public delegate bool SystemDataResponseDelegate(ref SystemPacketHeader header, ref IntPtr dataPtr);

        /// <summary>
        /// Header for packets on systemDataCh, 8 bytes long like PacketHeader. On receive, only
        /// cmdId is looked at.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4, Size = 8)]
        public struct SystemPacketHeader
        {
            public uint cmdId;
            public uint version;
        }
        #endregion

        #region Public Constants

        /// <summary>
        /// Written into the version field of every SystemPacketHeader that MakeSendSystemPacket
        /// builds.
        /// </summary>
        public const int systemPacketVersion = 1;

        #endregion

        #region Private Fields

        /// <summary>
        /// Work area whose size comes from SPCSM_CALC_AWORK_SIZE in Initialize. Dispose frees each
        /// of these buffers when nonzero and then sets it back to zero, so calling Dispose a second
        /// time frees nothing twice.
        /// </summary>
        private IntPtr workPtr = IntPtr.Zero;
        /// <summary>
        /// Holds one outgoing packet at a time, Context.appSendSize bytes. MakeSendPacket and
        /// MakeSendSystemPacket both write here before each send.
        /// </summary>
        private IntPtr sendPtr = IntPtr.Zero;
        /// <summary>
        /// Holds the latest received response, event or game data message, Context.appRecvSize
        /// bytes. Every poll overwrites it.
        /// </summary>
        private IntPtr recvPtr = IntPtr.Zero;
        /// <summary>
        /// Buffer passed to spcsSetUsrCallback, sized by SPCSM_CALC_REGISTCBK_SIZE for one entry
        /// per channel.
        /// </summary>
        private IntPtr chCbPtr = IntPtr.Zero;
        private IntPtr pingWorkPtr = IntPtr.Zero;

        /// <summary>
        /// SPIDs are filled in as command responses arrive: distSPID from a join-distributor
        /// response, lobbySPID and roomSPID from the create, join and create-join responses. Each
        /// is cleared by the matching leave response or by Dispose.
        /// </summary>
        private UInt32 distSPID = 0;
        private UInt32 lobbySPID = 0;
        private UInt32 roomSPID = 0;
        private UInt32 userSPID = 0;
        private UInt32 gsSPID = 0;

        /// <summary>
        /// Passed by ref to every request call. The native call writes the new ticket into it, and
        /// the method returns that value, so it always holds the ticket of the most recent request.
        /// </summary>
        private UInt16 ticket = 0;

        /// <summary>
        /// Keeps Initialize from running its setup twice and keeps Execute from polling before
        /// setup. Only a fully successful Initialize sets it, and Dispose clears it.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// One registration entry per channel in Context.appUseChList. Initialize fills each one
        /// with its channel number and a zero function and userdata.
        /// </summary>
        private BranetoDef.SPS_REGIST_USR_CALLBACK[] chCbList = new BranetoDef.SPS_REGIST_USR_CALLBACK[Context.appUseChList.Length];

        /// <summary>
        /// Packets on this channel are parsed with SystemPacketHeader instead of PacketHeader, and
        /// SendSystemData always sends on it.
        /// </summary>
        private int systemDataCh = 18;

        /// <summary>
        /// Collects the settings from the spcsSet* calls in Initialize and is then passed by ref to
        /// spcsJoinToDistributor.
        /// </summary>
        private BranetoDef.SPS_INIT_CONNECTION param = new BranetoDef.SPS_INIT_CONNECTION();

        /// <summary>
        /// Set by spcsJoinToDistributor. While it is zero, every Polling method returns the current
        /// phase without reading anything.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        private IntPtr pingHandle = IntPtr.Zero;

        /// <summary>
        /// Stays Error until Initialize succeeds and sets Start.
        /// </summary>
        private Phase phase = Phase.Error;
        #endregion

        #region Construction

        /// <summary>
        /// The default UserAttr set here is sent to spcsSetUserInfo by Initialize, so a different
        /// value must be assigned before Initialize to take effect.
        /// </summary>
        public Distributor()
        {
            UserAttr = 0x201F0000;
        }

        #endregion

        #region Public Properties

        /// <summary>BranetoSystemの状態を取得します </summary>
        public Phase NowPhase
        {
            // Current state of the machine that Execute advances.
            get { return phase; }
        }

        /// <summary>SPIDを取得します</summary>
        public UInt32 DistSPID
        {
            get { return distSPID; }
        }

        /// <summary>SPIDを取得します</summary>
        public UInt32 LobbySPID
        {
            get { return lobbySPID; }
        }

        /// <summary>SPIDを取得します</summary>
        public UInt32 RoomSPID
        {
            get { return roomSPID; }
        }

        /// <summary>SPIDを取得します</summary>
        public UInt32 UserSPID
        {
            get { return userSPID; }
        }

        /// <summary>SPIDを取得します</summary>
        public UInt32 GsSPID
        {
            get { return gsSPID; }
            // Besides this setter, PollingGameData overwrites the value when a system packet with
            // cmdId 0 arrives.
            set { gsSPID = value; }
        }

        public int SystemDataCh
        {
            get { return systemDataCh; }
        }

        /// <summary>
        /// Result field read through the AppCmdRes view of the latest command response, whatever
        /// the command was. Initialize resets it to 0.
        /// </summary>
        public int LastResCode { get; private set; }

        /// <summary>
        /// Attribute that CreateLobby sends with spcsCreateLobby.
        /// </summary>
        public UInt32 LobbyAttr { get; set; }
        public UInt32 UserAttr { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// 初期化処理
        /// </summary>
        public bool Initialize(UInt32 userSPID, ref BranetoDef.SPS_RECV_LOGIN_DIST_RES distInfo)
        {
            // Only the first call does the setup. Later calls return true without doing anything
            // until Dispose clears initialized. When any checked native call fails, the method
            // logs, returns false and leaves initialized false and phase unchanged.
            if (!initialized)
            {
                LastResCode = 0;
                // Stored before the native setup because spcsSetUserInfo reads it back through the
                // UserSPID property.
                this.userSPID = userSPID;

                Utils.Log(String.Format("UserSPID : {0:X8}", userSPID));

                // Alloc Process buffer
                sendPtr = Utils.Malloc(Context.appSendSize);
                // The send and receive buffers are sized from Context, and every later packet must
                // fit in them.
                recvPtr = Utils.Malloc(Context.appRecvSize);

                // Execute Return Callback regist
                BranetoDef.SPE_RETCODE result = Braneto.spcsSetCmdCallback(null, IntPtr.Zero);
                // Passing null registers no command callback. Responses are instead read by
                // polling in PollingResponse during Execute.
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetCmdCallback() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // Event Return Callback regist
                result = Braneto.spcsSetEvtCallback(null, IntPtr.Zero);
                // Likewise no event callback is registered here, and PollingEvent reads events by
                // polling.
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetEvtCallback() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // UserData Callback regist
                int numCbList = this.chCbList.Length;
                // The registration buffer holds one entry for each channel the application uses.
                this.chCbPtr = Utils.Malloc(Braneto.SPCSM_CALC_REGISTCBK_SIZE(numCbList));
                // Each entry gets its channel number from Context.appUseChList and zero for its
                // function and userdata.
                for (int i = 0; i < numCbList; ++i)
                {
                    this.chCbList[i].func = IntPtr.Zero;
                    this.chCbList[i].chno = Context.appUseChList[i];
                    this.chCbList[i].userdata = IntPtr.Zero;
                }

                // Set Channel CallbackInformation
                result = Braneto.spcsSetUsrCallback(chCbPtr, numCbList, ref this.chCbList);

                // Calculate workarea size
                int sendLabelNum = Braneto.SPCSM_CALC_SEND_LBNUM(Context.averageSBR, Context.averageSPS);
                // The send label and heap counts both come from Context.averageSBR and
                // Context.averageSPS. SPCSM_CALC_AWORK_SIZE then combines them with the channel
                // count to size the work area.
                int sendHeapNum  = Braneto.SPCSM_CALC_SEND_HEAPS(Context.averageSBR, Context.averageSPS);
                int pCalcSize    = Braneto.SPCSM_CALC_AWORK_SIZE(sendLabelNum, sendHeapNum, Context.appUseChList.Length);

                // Create Process buffer
                workPtr = Utils.Malloc(pCalcSize);

                // Set communicatoin Workinfo
                result = Braneto.spcsSetWorkInfo(
                    workPtr,
                    pCalcSize,
                    sendLabelNum,
                    sendHeapNum,
                    ref this.param
                    );
                // From here on, each native setup call writes into param or into native state, and
                // the first failure stops Initialize.
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetWorkInfo() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // Tell user info for communicatoin
                result = Braneto.spcsSetUserInfo(
                    Utils.ParseInetAddr(Context.hostAddr),
                    UserSPID,
                    UserAttr,
                    ref this.param
                    );
                // The host address comes from Context.hostAddr, parsed by Utils.ParseInetAddr, and
                // is sent together with UserSPID and UserAttr.
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetUserInfo() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // Tell distrbutor info for communication
                this.param.protocol = Context.useTransport;
                // The port follows the transport: distInfo.tcpPort when Context.useTransport
                // equals SPD_TRANSPORT_TCP, and distInfo.udpPort otherwise.
                result = Braneto.spcsSetDistributorInfo(
                    distInfo.distributorIPAddr,
                    this.param.protocol == NativeConstants.SPD_TRANSPORT_TCP ? distInfo.tcpPort : distInfo.udpPort,
                    distInfo.distributorSPID,
                    ref this.param
                    );
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetDistributorInfo() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // For keepalive parameter
                result = Braneto.spcsSetKeepAliveParam(
                    Context.keepAliveRetryCount,
                    Context.keepAliveSendInterval,
                    Context.keepAliveRecvInterval
                    );
                // Retry count and send and receive intervals all come from Context.
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetKeepAliveParam() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // For Timeout on join distributor
                result = Braneto.spcsSetJoinDistTimeout(Context.joinTimeOut);
                if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                {
                    Utils.Log("Error : spcsSetJoinDistTimeout() " + Braneto.spcsGetLastErr());
                    return false;
                }

                // Reached only after every checked call succeeded. Start makes the next Execute
                // call JoinDistributor.
                phase = Phase.Start;
                initialized = true;
            }
            return true;
        }

        /// <summary>BranetoSystemの状態を確認・更新します。</summary>
        /// <remarks>
        /// このメソッドを呼び出すと以下の処理が行われます
        /// <li>ディストリビューターから受けたイベントを処理し、onEvtResponseに処理を渡す</li>
        /// <li>ディストリビューターから受けたリクエスト結果を処理し、onCmdResponseに処理を渡す</li>
        /// <li>ディストリビューターから受けたゲームデータを処理し、onDataResponseに処理を渡す</li>
        /// </remarks>
        /// <returns>
        /// 通常動作でBusy、終了でOk、エラー発生でErrorを返します
        /// </returns>
        public Status Execute()
        {
            // Before Initialize succeeds, nothing is polled and Error is returned.
            if (!initialized)
            {
                return Status.Error;
            }

            // Confirm event
            Phase ret = PollingEvent();

            // Command response
            if (this.phase == ret)
            {
                // Command responses are polled only if the event poll left the phase unchanged.
                // When an event changes the phase, for example an abort setting Error, the rest of
                // this call's polling is skipped.
                ret = PollingResponse();
            }

            // Receive game data
            for (int i = 0; this.phase == ret && i < Context.appUseChList.Length; ++i)
            {
                // Reads at most one message per channel, and stops at the first channel whose
                // handling changes the phase. At most one phase change is applied per Execute
                // call.
                ret = PollingGameData(Context.appUseChList[i]);
            }

            // Stores the polled result before the switch so that the Start case sees the phase the
            // polls produced.
            phase = ret;

            switch (this.phase)
            {
                case Phase.Start:
                    // JoinDistributor returns 0 on failure and the ticket otherwise. For example,
                    // on the first Execute after Initialize, handle is zero, so every poll returns
                    // Start and this line sends the join, moving to Connection. The join response
                    // later sets distSPID through PollingResponse.
                    this.phase = (JoinDistributor() != 0) ? Phase.Connection : Phase.Error;
                    break;
                case Phase.Connection:
                    break;
                case Phase.Terminate:
                    break;
                case Phase.Error:
                    break;
            }

            // Error maps to Status.Error, Terminate to Status.Ok, and Start or Connection to
            // Status.Busy.
            return this.phase == Phase.Error ? Status.Error : this.phase == Phase.Terminate ? Status.Ok : Status.Busy;
        }

        /// <summary>
        /// Frees each unmanaged buffer only when it is nonzero, then clears the SPIDs and
        /// initialized so that a later Initialize runs the full setup again.
        /// </summary>
        public void Dispose()
        {
            //ユーザーワーク領域の解放
            if (workPtr != IntPtr.Zero)
            {
                Utils.Free(workPtr);
                workPtr = IntPtr.Zero;
            }
            //送信データ用領域の解放
            if (sendPtr != IntPtr.Zero)
            {
                Utils.Free(sendPtr);
                sendPtr = IntPtr.Zero;
            }
            //受信データ用領域の解放
            if (recvPtr != IntPtr.Zero)
            {
                Utils.Free(recvPtr);
                recvPtr = IntPtr.Zero;
            }
            //チャンネルコールバック用領域の解放
            if (chCbPtr != IntPtr.Zero)
            {
                Utils.Free(chCbPtr);
                chCbPtr = IntPtr.Zero;
            }

            //Ping処理用領域の解放
            if (pingWorkPtr != IntPtr.Zero)
            {
                // spPingExit is called while the ping work area still exists, and only then is
                // that area freed.
                Braneto.spPingExit();
                Utils.Free(pingWorkPtr);
                pingWorkPtr = IntPtr.Zero;
            }

            //セッションに紐付いた情報の解放
            distSPID = 0;
            // Session SPIDs are zeroed, which is the same value a leave response stores.
            lobbySPID = 0;
            roomSPID = 0;
            userSPID = 0;
            gsSPID = 0;
            initialized = false;
        }

        /// <summary>
        /// ディストリビューター接続要求
        /// </summary>
        public UInt16 JoinDistributor()
        {
            // Sends param, which Initialize filled, and receives the session handle that every
            // later request and poll uses.
            BranetoDef.SPE_RETCODE result = Braneto.spcsJoinToDistributor(ref param, ref handle, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsJoinToDistributor() " + Braneto.spcsGetLastErr());
                return 0;
            }
            
            return ticket;
        }

        /// <summary>
        /// ディストリビューター切断要求
        /// </summary>
        public UInt16 LeaveDistributor()
        {
            // Returns the ticket, or 0 if the native call fails. A successful response later
            // clears distSPID and moves the phase to Terminate.
            BranetoDef.SPE_RETCODE result = Braneto.spcsLeaveFromDistributor(handle, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsLeaveFromDistributor() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ロビー作成要求
        /// </summary>
        public UInt16 CreateLobby()
        {
            // Sends the LobbyAttr property. When the response succeeds, PollingResponse stores the
            // response's source SPID as lobbySPID.
            BranetoDef.SPE_RETCODE result = Braneto.spcsCreateLobby(handle, LobbyAttr, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsCreateLobby() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ロビー接続要求
        /// </summary>
        public UInt16 JoinLobby(UInt32 lobbySPID)
        {
            // The lobbySPID parameter hides the field of the same name. The field changes only
            // when the join response arrives and spGetLobbySPID fills it.
            BranetoDef.SPE_RETCODE result = Braneto.spcsJoinToLobby(handle, lobbySPID, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsJoinToLobby() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ロビー切断要求
        /// </summary>
        public UInt16 LeaveLobby()
        {
            // When the response succeeds, PollingResponse sets lobbySPID back to 0.
            BranetoDef.SPE_RETCODE result = Braneto.spcsLeaveFromLobby(handle, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsLeaveFromLobby() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ルーム作成要求
        /// </summary>
        public UInt16 CreateRoom(UInt32 roomAttr, byte gsType)
        {
            // The room attribute and the game server type are passed through unchanged, with null
            // and 0 for the last two native arguments. When the response succeeds, roomSPID is set
            // from the response's source SPID.
            BranetoDef.SPE_RETCODE result = Braneto.spcsCreateRoom(
                handle, 
                roomAttr,
                gsType, 
                null, 
                0, 
                ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsCreateRoom() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ルーム接続要求
        /// </summary>
        public UInt16 JoinRoom(UInt32 roomSPID, string password)
        {
            // The password string is passed to the native call as it is. After a successful
            // response, roomSPID is read back through spGetRoomSPID.
            BranetoDef.SPE_RETCODE result = Braneto.spcsJoinToRoom(handle, roomSPID, password, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsJoinToRoom() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ルーム切断要求
        /// </summary>
        public UInt16 LeaveRoom()
        {
            // When the response succeeds, PollingResponse sets roomSPID back to 0.
            BranetoDef.SPE_RETCODE result = Braneto.spcsLeaveFromRoom(handle, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsLeaveFromRoom() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ロビーにクエリを行ったのち、その結果に対して CreateRoom や JoinRoom 相当の処理を行う
        /// </summary>
        public UInt16 CreateJoinRoom(ref BranetoDef.SPS_QUERYPARAM qparam, ref BranetoDef.SPS_CREATEPARAM cparam)
        {
            // Both parameter structs are passed by ref to the native call. A successful response
            // carries both the lobby and room SPIDs, and PollingResponse stores them directly.
            BranetoDef.SPE_RETCODE result = Braneto.spcsCreateJoinRoom(handle, ref qparam, ref cparam, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsCreateJoinRoom() " + Braneto.spcsGetLastErr());
                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 問い合わせ要求
        /// </summary>
        public UInt16 Query(int objType, UInt32 depSPID, int maxNum, UInt32 maskAttr, UInt32 compAttr)
        {
            // All filter arguments are forwarded unchanged. The method returns the ticket, or 0 if
            // the native call fails.
            BranetoDef.SPE_RETCODE result = Braneto.spcsQuery(handle, 
                objType, 
                depSPID, 
                maxNum, 
                maskAttr, 
                compAttr, 
                ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsQuery() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ゲームサーバ問い合せ要求
        /// </summary>
        public UInt16 QueryGameServer(UInt32 roomSPID)
        {
            // Returns the ticket, or 0 if the native call fails. The game server SPID itself
            // arrives separately as a system packet with cmdId 0 on systemDataCh.
            BranetoDef.SPE_RETCODE result = Braneto.spcsQueryGameServer(handle, roomSPID, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsQueryGameServer() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 属性設定要求
        /// </summary>
        public UInt16 SetAttribute(UInt32 destSPID, UInt32 attr)
        {
            // The response is handled by the SET_*_ATTR cases in PollingResponse, which only pick
            // up the ticket.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSetAttribute(handle, destSPID, attr, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSetAttribute() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 属性取得要求
        /// </summary>
        public UInt16 GetAttribute(UInt32 destSPID)
        {
            // The response is handled by the GET_*_ATTR cases. The attribute values reach the
            // caller only through onCmdResponse.
            BranetoDef.SPE_RETCODE result = Braneto.spGetAttribute(handle, destSPID, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsGetAttribute() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 操作代理プロパティ設定(32bit)要求
        /// </summary>
        public UInt16 SetProperty32(UInt32 destSPID, ref BranetoDef.SPS_PROP_DATA32[] items, int count)
        {
            // count is forwarded as given and is separate from items.Length.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSetProperty32(handle, destSPID, count, ref items, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSetProperty32() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 操作代理プロパティ設定(64bit)要求
        /// </summary>
        public UInt16 SetProperty64(UInt32 destSPID, ref BranetoDef.SPS_PROP_DATA64[] items, int count)
        {
            // Same pattern as SetProperty32, using 64-bit property items.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSetProperty64(handle, destSPID, count, ref items, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSetProperty64() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// 操作代理プロパティ取得要求
        /// </summary>
        public UInt16 GetProperty(UInt32 destSPID, ref byte items, int count)
        {
            // items is passed by ref as a single byte together with count.
            BranetoDef.SPE_RETCODE result = Braneto.spcsGetProperty(handle, destSPID, count, ref items, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsGetProperty() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// SPIDリストプロパティ取得要求
        /// </summary>
        public UInt16 GatherProperty(int propType, ref UInt32[] spidList)
        {
            // spidList.Length is read before the call, so a null array throws
            // NullReferenceException and the native function is never reached.
            BranetoDef.SPE_RETCODE result = Braneto.spcsGatherProperty(handle, propType, ref spidList, spidList.Length, ref ticket);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsGatherProperty() " + Braneto.spcsGetLastErr());

                return 0;
            }

            return ticket;
        }

        /// <summary>
        /// ゲームデータ送信要求
        /// </summary>
        public bool SendData(UInt32 destSPID, int chno, int id, object data, int dataSize, BranetoDef.SPE_MULTICAST_MODE mmode)
        {
            // MakeSendPacket returns 0 only when header plus payload would not fit in the send
            // buffer. Null data still produces an 8-byte header-only packet.
            dataSize = MakeSendPacket(id, data, dataSize);
            if (dataSize == 0)
            {
                return false;
            }

            // Sends the bytes just built in sendPtr, so any earlier packet's contents there have
            // already been replaced.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSendGameData(handle, destSPID, chno, sendPtr, dataSize, mmode);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSendGameData() " + Braneto.spcsGetLastErr());

                return false;
            }

            return true;
        }

        /// <summary>
        /// ユーザー専用ゲームデータ送信要求
        /// </summary>
        public bool SendDataToUser(UInt32 destSPID, UInt32 targetSPID, int chno, int id, object data, int dataSize)
        {
            dataSize = MakeSendPacket(id, data, dataSize);
            if (dataSize == 0)
            {
                return false;
            }

            // Wraps the single target in a one-element array and passes a count of 1.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSendGameDataToUsers(handle, destSPID, chno, new UInt32[] { targetSPID }, 1, sendPtr, dataSize);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSendGameDataToUsers() " + Braneto.spcsGetLastErr());

                return false;
            }

            return true;
        }

        /// <summary>
        /// システムデータ送信要求
        /// </summary>
        public bool SendSystemData(UInt32 destSPID, UInt32 cmdId, object data, int dataSize, BranetoDef.SPE_MULTICAST_MODE mmode)
        {
            // Uses the system header, which carries cmdId and systemPacketVersion instead of id
            // and dataSize.
            dataSize = MakeSendSystemPacket(cmdId, data, dataSize);
            if (dataSize == 0)
            {
                return false;
            }

            // Always sends on SystemDataCh, so the receiving side parses the packet with
            // SystemPacketHeader.
            BranetoDef.SPE_RETCODE result = Braneto.spcsSendGameData(handle, destSPID, SystemDataCh, sendPtr, dataSize, mmode);
            if (result != BranetoDef.SPE_RETCODE.SPE_OK)
            {
                Utils.Log("Error : spcsSendGameData() " + Braneto.spcsGetLastErr());

                return false;
            }

            return true;
        }

        /// <summary>
        /// Pingの受信を開始
        /// </summary>
        /// <returns>成功時 true</returns>
        public bool StartPing()
        {
            // Returns false while pingHandle is zero. Otherwise it returns true only when
            // spPingStart returns a positive value.
            if (pingHandle == System.IntPtr.Zero)
            {
                return false;
            }

            return Braneto.spPingStart() > 0;
        }


        #endregion

        #region Private Method

        /// <summary>
        /// 送信データのパケットを作成する
        /// </summary>
        private int MakeSendPacket(int id, object data, int dataSize)
        {
            // With null data, dataSize is forced to 0, so only the header is written and the size
            // the caller passed is ignored.
            if (data == null)
            {
                dataSize = 0;
            }

            int packetHeaderSize = Marshal.SizeOf(typeof(PacketHeader));
            // For example, with a send buffer of 1024 bytes and a dataSize of 1020, 8 + 1020 =
            // 1028 is larger than 1024, so nothing is written and the method returns 0.
            if ((packetHeaderSize + dataSize) > Context.appSendSize)
            {
                Utils.Log("Error : PacketSize is overflow!");
                return 0;
            }

            PacketHeader header = new PacketHeader();
            header.id = id;
            header.dataSize = dataSize;
            IntPtr writePtr = sendPtr;

            // The header always goes at the start of the send buffer. Passing false means
            // StructureToPtr does not try to free what the buffer held before.
            Marshal.StructureToPtr(header, writePtr, false);

            if (data != null)
            {
                // The payload address is computed with ToInt64 in a 64-bit process, because
                // ToInt32 throws OverflowException there for addresses that do not fit in 32 bits.
                if (IntPtr.Size == 8)
                {
                    writePtr = new IntPtr(writePtr.ToInt64() + packetHeaderSize);
                }
                else
                {
                    writePtr = new IntPtr(writePtr.ToInt32() + packetHeaderSize);
                }
                // data is marshalled by StructureToPtr, so it must be a type with a marshalable
                // layout. The size in the header is the caller's dataSize, not a size measured
                // from data.
                Marshal.StructureToPtr(data, writePtr, false);
            }

            // For example, a 100-byte payload gives 8 + 100 = 108 bytes, which is the length
            // passed to the send call.
            return packetHeaderSize + dataSize;
        }

        private int MakeSendSystemPacket(uint cmdId, object data, int dataSize)
        {
            // As in MakeSendPacket, null data means a header-only packet.
            if (data == null)
            {
                dataSize = 0;
            }

            int packetHeaderSize = Marshal.SizeOf(typeof(SystemPacketHeader));
            // Uses the same limit as game data because both kinds of packet share sendPtr.
            if ((packetHeaderSize + dataSize) > Context.appSendSize)
            {
                Utils.Log("Error : SystemPacketSize is overflow!");
                return 0;
            }

            SystemPacketHeader header = new SystemPacketHeader();
            header.cmdId = cmdId;
            // Every system packet is stamped with the constant version.
            header.version = systemPacketVersion;
            IntPtr writePtr = sendPtr;

            Marshal.StructureToPtr(header, writePtr, false);

            if (data != null)
            {
                if (IntPtr.Size == 8)
                {
                    // Same 64-bit and 32-bit address arithmetic as in MakeSendPacket.
                    writePtr = new IntPtr(writePtr.ToInt64() + packetHeaderSize);
                }
                else
                {
                    writePtr = new IntPtr(writePtr.ToInt32() + packetHeaderSize);
                }
                Marshal.StructureToPtr(data, writePtr, false);
            }

            // Header size plus payload size, or just 8 when there is no payload.
            return packetHeaderSize + dataSize;
        }

        /// <summary>
        /// 受信したレスポンスの確認処理
        /// </summary>
        private Phase PollingResponse()
        {
            // Nothing can arrive before the join creates the handle, so the phase is returned
            // unchanged.
            if (handle == IntPtr.Zero)
            {
                return phase;
            }

            BranetoDef.SPS_RECV_INFO recvInfo = new BranetoDef.SPS_RECV_INFO();
            BranetoDef.SPE_RETCODE result = Braneto.spcsGetCmdInfo(handle, ref recvInfo);
            // SPE_DATA_NOT_RECEIVED is treated as an error. SPE_AGAIN means no response is
            // waiting, so the phase is kept. Any other code goes on to read the response.
            if (result == BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED)
            {
                Utils.Log("Error : spcsGetCmdInfo() " + Braneto.spcsGetLastErr());
                return Phase.Error;
            }
            if (result == BranetoDef.SPE_RETCODE.SPE_AGAIN)
            {
                return phase;
            }

            // Reads recvInfo.datasize bytes into the shared receive buffer. A negative size means
            // the read failed.
            int recvSize = Braneto.spcsRecvCmdRsp(handle, recvInfo.datasize, recvPtr);
            if (recvSize < 0)
            {
                Utils.Log("Error : spcsRecvCmdRsp() " + Braneto.spcsGetLastErr());
                return Phase.Error;
            }

            Phase nextPhase = phase;
            // The buffer is read as a union, and the command number in the switch below decides
            // which view of it is meaningful.
            object obdata = Marshal.PtrToStructure(recvPtr, typeof(BranetoDef.SPS_RECV_RES_UNION));
            
            BranetoDef.SPS_RECV_RES_UNION data = (BranetoDef.SPS_RECV_RES_UNION)obdata;
            UInt16 ticketNo = 0;

            // Recorded for every response, before the command-specific checks, through the
            // AppCmdRes view.
            LastResCode = data.AppCmdRes.result;

            switch (recvInfo.cmdNo)
            {
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_JOIN_DISTRIBUTOR:
                    if (data.JoinCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        // Only a successful join sets distSPID and moves to Connection. A failed
                        // join sets Error, which Execute reports as Status.Error.
                        ticketNo = data.JoinCmdRes.ticketNo;

                        distSPID = recvInfo.srcSPID;
                        nextPhase = Phase.Connection;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_LEAVE_DISTRIBUTOR:
                    if (data.LeaveCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.LeaveCmdRes.ticketNo;

                        distSPID = 0;
                        // Terminate ends the session from the caller's side, because Execute then
                        // returns Status.Ok.
                        nextPhase = Phase.Terminate;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_CREATE_LOBBY:
                    if (data.CreateCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.CreateCmdRes.ticketNo;

                        // The new lobby's SPID is taken from the response's source SPID and not
                        // from the union.
                        lobbySPID = recvInfo.srcSPID;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_JOIN_LOBBY:
                    if (data.JoinCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.JoinCmdRes.ticketNo;

                        // The joined lobby's SPID is read from the native side. If that read
                        // fails, the response counts as an error even though the join itself
                        // succeeded.
                        result = Braneto.spGetLobbySPID(handle, ref lobbySPID);
                        if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                        {
                            nextPhase = Phase.Error;
                        }
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_LEAVE_LOBBY:
                    if (data.LeaveCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.LeaveCmdRes.ticketNo;

                        lobbySPID = 0;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_CREATE_ROOM:
                    if (data.CreateCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.CreateCmdRes.ticketNo;

                        roomSPID = recvInfo.srcSPID;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_JOIN_ROOM:
                    if (data.JoinCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.JoinCmdRes.ticketNo;

                        // Same as the lobby join: the room SPID comes from spGetRoomSPID, and a
                        // failed read turns the response into an error.
                        result = Braneto.spGetRoomSPID(handle, ref roomSPID);
                        if (result != BranetoDef.SPE_RETCODE.SPE_OK)
                        {
                            nextPhase = Phase.Error;
                        }
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_LEAVE_ROOM:
                    if (data.LeaveCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.LeaveCmdRes.ticketNo;

                        roomSPID = 0;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_CREATEJOIN:
                    if (data.CreateJoinCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.CreateJoinCmdRes.ticketNo;

                        // A create-join response carries both SPIDs, so both fields are
                        // overwritten together.
                        lobbySPID = data.CreateJoinCmdRes.lobbySPID;
                        roomSPID = data.CreateJoinCmdRes.roomSPID;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_GET_DISTRIBUTOR_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_GET_LOBBY_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_GET_ROOM_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_GET_USER_ATTR:
                    // For the four get-attribute commands, only the ticket is taken here, and any
                    // payload is left for onCmdResponse.
                    if (data.GetAttrCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.GetAttrCmdRes.ticketNo;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_SET_DISTRIBUTOR_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_SET_LOBBY_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_SET_ROOM_ATTR:
                case BranetoDef.SPE_SPCL_CMD.SPE_CMD_SET_USER_ATTR:
                    if (data.SetAttrCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.SetAttrCmdRes.ticketNo;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;

                default:
                    // Any other command number is checked through the generic AppCmdRes view.
                    if (data.AppCmdRes.result == (UInt32)BranetoDef.SPE_RETCODE.SPE_OK)
                    {
                        ticketNo = data.AppCmdRes.ticketNo;
                    }
                    else
                    {
                        nextPhase = Phase.Error;
                    }
                    break;
            }

            // The callback runs only for responses that did not produce Error. The pointer it gets
            // is recvPtr plus two UInt32s, so a buffer at 0x1000 gives 0x1008.
            if (nextPhase != Phase.Error)
            {
                IntPtr writePtr;
                if (IntPtr.Size == 8)
                {
                    writePtr = new IntPtr(recvPtr.ToInt64() + sizeof(UInt32) * 2);
                }
                else
                {
                    writePtr = new IntPtr(recvPtr.ToInt32() + sizeof(UInt32) * 2);
                }

                if (onCmdResponse != null)
                {
                    onCmdResponse(ticketNo, recvInfo.cmdNo, ref data, ref writePtr);
                }
            }
            else
            {
                // On error no callback runs. The command, the last native error and the current
                // SPIDs are logged instead.
                Utils.Log("CmdRecv Error :" + recvInfo.cmdNo + "," + Braneto.spcsGetLastErr());
                Utils.Log(string.Format("UserSPID :{0:X8}", UserSPID));
                Utils.Log(string.Format("RoomSPID :{0:X8}", RoomSPID));
                Utils.Log(string.Format("LobbySPID :{0:X8}", LobbySPID));
            }

            // Returning a phase different from the current one makes Execute skip the game-data
            // polls for this call.
            return nextPhase;
        }

        /// <summary>
        /// 受信したイベントの確認処理
        /// </summary>
        private Phase PollingEvent()
        {
            // Events cannot arrive before the handle exists, so the phase is kept as it is.
            if (handle == IntPtr.Zero)
            {
                return phase;
            }

            BranetoDef.SPS_RECV_INFO recvInfo = new BranetoDef.SPS_RECV_INFO();
            BranetoDef.SPE_RETCODE result = Braneto.spcsGetEvtInfo(handle, ref recvInfo);
            // The status codes are handled the same way as in PollingResponse:
            // SPE_DATA_NOT_RECEIVED is an error and SPE_AGAIN keeps the phase.
            if (result == BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED)
            {
                Utils.Log("Error : spcsGetEvtInfo() " + Braneto.spcsGetLastErr());
                return Phase.Error;
            }
            if (result == BranetoDef.SPE_RETCODE.SPE_AGAIN)
            {
                return phase;
            }

            // The event body overwrites the shared receive buffer.
            int recvSize = Braneto.spcsRecvEvent(handle, recvInfo.datasize, recvPtr);
            if (recvSize < 0)
            {
                Utils.Log("Error : spcsRecvEvent() " + Braneto.spcsGetLastErr());
                return Phase.Error;
            }

            Phase nextPhase = phase;
            object obdata = Marshal.PtrToStructure(recvPtr, typeof(BranetoDef.SPS_RECV_EVT_DATA));

            BranetoDef.SPS_RECV_EVT_DATA data = (BranetoDef.SPS_RECV_EVT_DATA)obdata;

            switch (recvInfo.cmdNo)
            {
                case Dorbetor.BranetoDef.SPE_SPCL_CMD.SPE_EVT_ABORT:
                    // Only SPE_EVT_ABORT changes the phase. Every other event keeps it.
                    nextPhase = Phase.Error;
                    break;
                default:
                    break;
            }

            // Every received event is logged, aborts included.
            Utils.Log("[Event] " + recvInfo.cmdNo);

            if (nextPhase != Phase.Error)
            {
                if (onEvtResponse != null)
                {
                    // The callback is skipped for an abort, and only the error log line is
                    // written.
                    onEvtResponse(recvInfo.cmdNo, ref data);
                }
            }
            else
            {
                Utils.Log("EvtRecv Error :" + recvInfo.cmdNo + "," + Braneto.spcsGetLastErr());
            }

            return nextPhase;
        }

        /// <summary>
        /// 受信したゲームデータの確認処理
        /// </summary>
        private Phase PollingGameData(int chno)
        {
            // Game data cannot arrive before the handle exists, so the phase is kept as it is.
            if (handle == IntPtr.Zero)
            {
                return phase;
            }

            BranetoDef.SPS_RECV_INFO recvInfo = new BranetoDef.SPS_RECV_INFO();
            // Asks for one pending message on this channel only. Execute calls this method once
            // per channel in Context.appUseChList.
            BranetoDef.SPE_RETCODE result = Braneto.spcsGetGameDataInfo(handle, chno, ref recvInfo);
            if (result == BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED)
            {
                Utils.Log("Error : spcsGetGameDataInfo() " + Braneto.spcsGetLastErr());
                return Phase.Error;
            }
            else if (result == BranetoDef.SPE_RETCODE.SPE_AGAIN)
            {
                return phase;
            }

            Phase nextPhase = phase;
            // Reads the data into the same receive buffer that responses and events use, so an
            // earlier message in it is replaced.
            int recvSize = Braneto.spcsRecvGameData(handle, chno, recvInfo.datasize, recvPtr);
            if (recvSize < 0)
            {
                Utils.Log("Error : spcsRecvGameData() " + Braneto.spcsGetLastErr());
                // A failed read skips all parsing and callbacks and returns Error.
                nextPhase = Phase.Error;
            }

            if (nextPhase != Phase.Error)
            {
                object obData;
                IntPtr dataPtr;
                // The channel number alone decides which header layout applies to the buffer.
                if (chno == systemDataCh)
                {
                    dataPtr = recvPtr;
                    obData = Marshal.PtrToStructure(dataPtr, typeof(SystemPacketHeader));
                    SystemPacketHeader header = (SystemPacketHeader)obData;

                    if (IntPtr.Size == 8)
                    {
                        // Moves past the 8-byte system header so that dataPtr points at the
                        // payload.
                        dataPtr = new IntPtr(dataPtr.ToInt64() + Marshal.SizeOf(typeof(SystemPacketHeader)));
                    }
                    else
                    {
                        dataPtr = new IntPtr(dataPtr.ToInt32() + Marshal.SizeOf(typeof(SystemPacketHeader)));
                    }

                    switch(header.cmdId)
                    {
                        // cmdId 0 is handled here before the callback: the first UInt32 of its
                        // payload becomes gsSPID, so the callback already sees the new GsSPID.
                        case 0:
                            gsSPID = (uint)Marshal.PtrToStructure(dataPtr, typeof(UInt32));
                            Utils.Log("Start GameServer : {0:X8}", gsSPID);
                            break;
                    }
                    if (onSystemDataResponse != null)
                    {
                        // Called for every system packet, including cmdId 0, after the built-in
                        // handling.
                        onSystemDataResponse(ref header, ref dataPtr);
                    }
                }
                else
                {
                    // Ordinary channels start with a PacketHeader whose id and dataSize were
                    // written by the sender's MakeSendPacket.
                    dataPtr = recvPtr;
                    obData = Marshal.PtrToStructure(dataPtr, typeof(PacketHeader));
                    PacketHeader header = (PacketHeader)obData;

                    if (IntPtr.Size == 8)
                    {

                        // Moves past the 8-byte header so that dataPtr points at the payload the
                        // sender placed there.
                        dataPtr = new IntPtr(dataPtr.ToInt64() + Marshal.SizeOf(typeof(PacketHeader)));
                    }
                    else
                    {
                        dataPtr = new IntPtr(dataPtr.ToInt32() + Marshal.SizeOf(typeof(PacketHeader)));
                    }

                    if (onDataResponse != null)
                    {
                        // The callback gets the header by ref and the payload pointer. The payload
                        // bytes stay in recvPtr only until the next receive.
                        onDataResponse(ref header, ref dataPtr);
                    }
                }
            }

            // Returns the current phase unless the read failed, so game data alone never moves the
            // state machine forward.
            return nextPhase;
        }

        #endregion
    }
}
