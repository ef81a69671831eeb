/*
 * Drives a multiplayer quest session over the client held in spClient. One Connect overload
 * creates a lobby and room as host, the other joins an existing lobby and room, and each stores a
 * phase-driven joinAction that FixedUpdate steps after pumping the client with Dispatch. Replies
 * come back as callbacks registered by command or data id; they update shared state such as
 * roomUserList, metricsList, HostSPID and the sync and continue fields, and coroutines poll that
 * state. After Close dispatches the room, SurveyMetrics measures round trips and shares ping
 * metrics, which TransferHost uses to hand the host role to a better-connected member. Disconnect
 * stops the coroutines, frees the password buffer and drops every stored callback.
 */
namespace Rpg
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using DalreNor;
    using DRAROTEC;
    using UnityEngine;
    using SPE_ERRCODE = Dorbetor.BranetoDef.SPE_ERRCODE;
    using SPE_MULTICAST_MODE = Dorbetor.BranetoDef.SPE_MULTICAST_MODE;
    using SPE_SPCL_CMD = Dorbetor.BranetoDef.SPE_SPCL_CMD;
    using SPS_PROP_DATA32 = Dorbetor.BranetoDef.SPS_PROP_DATA32;
    using SPS_PROP_DATA64 = Dorbetor.BranetoDef.SPS_PROP_DATA64;
    using SPS_RECV_EVT_DATA = Dorbetor.BranetoDef.SPS_RECV_EVT_DATA;
    using SPS_RECV_RES_UNION = Dorbetor.BranetoDef.SPS_RECV_RES_UNION;
    using SPS_RES_QUERY_DATA = Dorbetor.BranetoDef.SPS_RES_QUERY_DATA;

    /// <summary>
    /// Singleton component whose spClient is created in Start through HotStart, so Connect needs
    /// Start to have run first. Only one session exists at a time: a later Connect reuses the same
    /// client and overwrites joinAction, closeAction and leaveAction.
    /// </summary>
    public class RpgNegotiator : SysSingletonBase<RpgNegotiator>
    {
        public const int gameServerType = 1;
        /// <summary>
        /// 1000 in decimal; the host writes it into the lobby's max-users property in phase 4 of
        /// its join sequence.
        /// </summary>
        public const int maxLobbyUserCount = 0x3e8;
        /// <summary>
        /// Matches the size of userProps, the four slots read from each user-list event and the
        /// count requested by QueryRoomUsers.
        /// </summary>
        public const int maxRoomUserCount = 4;
        /// <summary>
        /// Size in bytes of the fixed name buffer; UpdateMemberInfo also caps the decoded length at
        /// this value.
        /// </summary>
        public const int maxUserNameSize = 40;
        public const int MAX_KEYWORD_SIZE = 4;
        /// <summary>
        /// Size in bytes of the fixed degree-name buffer and the cap UpdateMemberInfo applies when
        /// decoding it.
        /// </summary>
        public const int maxDegreeNameSize = 80;
        public Action onDismissHost;
        /// <summary>
        /// Called by OnChangeHostResponse with the previous and the new host SPID, only when the
        /// host really changes.
        /// </summary>
        public Action<uint, uint> onTransferHost;
        /// <summary>
        /// Called by OnLeaveUserResponse with the departed user and the member chosen to take over
        /// its share, whether or not the departed user was host.
        /// </summary>
        public Action<uint, uint> onTransferResponsibility;
        /// <summary>
        /// One-shot: OnError clears the field before calling it, so it fires at most once per
        /// assignment and a handler can register a new one while running.
        /// </summary>
        public Action<int, int> onError;
        /// <summary>
        /// Same one-shot rule as onError, but also receives the game-server result code, which is 0
        /// when the failure came from the client itself. Connect, Close and Disconnect replace or
        /// clear it.
        /// </summary>
        public Action<int, int, uint> onTmpError;
        private Client spClient;
        /// <summary>
        /// Connection state machine built by Connect; FixedUpdate calls it on every step and it
        /// branches on phase.
        /// </summary>
        private Action joinAction;
        /// <summary>
        /// Set by Connect; Close runs it once and then nulls it, so a second Close does nothing.
        /// </summary>
        private Action closeAction;
        /// <summary>
        /// Sends the leave notice. Disconnect runs it, and a successful dispatch in Close clears
        /// it, so no leave is sent after the room has been dispatched.
        /// </summary>
        private Action leaveAction;
        private Action errorAction;
        /// <summary>
        /// Receives the room's user properties on every user-list event until Close or Disconnect
        /// clears it.
        /// </summary>
        private UpdateActionDelegate updateAction;
        private long roomId;
        /// <summary>
        /// One shared array overwritten by each user-list event and handed to updateAction as the
        /// same instance, so a receiver that keeps the reference sees later overwrites.
        /// </summary>
        private PacketUserProperty[] userProps = new PacketUserProperty[4];
        /// <summary>
        /// Step of joinAction. 1 is the first step, and 0 means a request is in flight whose
        /// callback will set the next step. The host ends on 10 and a guest on 6, values with no
        /// case in their switch, so joinAction then does nothing.
        /// </summary>
        private int phase = 1;
        /// <summary>
        /// SPIDs of the room's members, refilled and sorted ascending by UpdateRoomUsers;
        /// OnLeaveUserResponse relies on that order to pick a successor.
        /// </summary>
        private List<uint> roomUserList = new List<uint>(4);
        /// <summary>
        /// Users who have reported the current sync key to this player as host; WaitForSync empties
        /// it at the start of each wait.
        /// </summary>
        private List<uint> syncUserList = new List<uint>(4);
        /// <summary>
        /// Users seen announcing exit from continue; the IsExitContinue setter and Disconnect empty
        /// it.
        /// </summary>
        private List<uint> exitUserList = new List<uint>(4);
        /// <summary>
        /// Pending host to announce, with 0 meaning none. FixedUpdate retries ChangeHost with it on
        /// every step until a send succeeds, then resets it to 0.
        /// </summary>
        private uint nextHostSpid;
        /// <summary>
        /// Two slots: slot 0 holds the max-user count and slot 1 the password when the room is
        /// locked. The 32- or 64-bit variant is picked from IntPtr.Size at the point of use.
        /// </summary>
        private SPS_PROP_DATA32[] propData32 = new SPS_PROP_DATA32[2];
        private SPS_PROP_DATA64[] propData64 = new SPS_PROP_DATA64[2];
        /// <summary>
        /// Highest continue serial accepted so far; Setup resets it to 0 and SendMultiContinue
        /// proposes the next one.
        /// </summary>
        private int continueId;
        /// <summary>
        /// Key of the sync round in progress; reports carrying another key are ignored.
        /// </summary>
        private int syncKeyCode;
        private float syncValue;
        /// <summary>
        /// Largest value reported in the current sync round; the host publishes it as the agreed
        /// value.
        /// </summary>
        private float maxSyncValue;
        private bool isExitContinue;
        /// <summary>
        /// Set once UpdateRoomUsers has filled roomUserList. WaitForSync blocks until it is true,
        /// and Setup resets it.
        /// </summary>
        private bool isUpdateUserList;
        /// <summary>
        /// Latest ping metrics per user, at most one entry per SPID, kept sorted by ascending
        /// aveTime by OnPingMetricsResponse.
        /// </summary>
        private List<PingMetrics> metricsList = new List<PingMetrics>(4);
        /// <summary>
        /// Unmanaged ANSI copy of the room password. It has to outlive the property request, so it
        /// is freed only in that request's callback, in MakePasswordBuffer before a new copy or in
        /// Disconnect.
        /// </summary>
        private IntPtr passwdBuf = IntPtr.Zero;
        /// <summary>
        /// This player's own running ping statistics, filled by SurveyMetrics and broadcast to the
        /// room.
        /// </summary>
        private PingMetrics myPingMetrics = new PingMetrics();
        /// <summary>
        /// Seconds between ping rounds; the Interval property keeps it at least 1.
        /// </summary>
        private float interval = 3f;
        /// <summary>
        /// Round-trip time in seconds above which a sample counts as over; the OverTime property
        /// keeps it at least 0.01.
        /// </summary>
        private float overTime = 1f;
        /// <summary>
        /// Number of newest samples looked at when judging a connection; the AllowOverCount
        /// property keeps it at least 1.
        /// </summary>
        private int allowOverCount = 3;

        public delegate void UpdateActionDelegate(PacketUserProperty[] userProps);

        /// <summary>
        /// AbortType takes these values; SendSoloContinue sets ABORT_RANKING when the server
        /// reports the ranking event as finished.
        /// </summary>
        public enum AbortTypeEnum
        {
            ABORT_NONE = 0,
            ABORT_RANKING = 1
        }

        /// <summary>
        /// Command ids for system data. The code passes the raw numbers, and they match these
        /// values: for example 2 is CMD_ROOM_CREATE, 3 is RSP_ROOM_CREATE and 15 is EVT_CONTINUE.
        /// </summary>
        public enum CmdType
        {
            EVT_GS_EXEC = 0,
            EVT_USER_LIST = 1,
            CMD_ROOM_CREATE = 2,
            RSP_ROOM_CREATE = 3,
            EVT_ROOM_DESTROY = 4,
            CMD_ROOM_JOIN = 5,
            RSP_ROOM_JOIN = 6,
            EVT_ROOM_LEAVE = 7,
            EVT_ROOM_EXIT = 8,
            CMD_ACT_DISPATCH = 9,
            RSP_ACT_DISPATCH = 10,
            EVT_ACT_ROUND_RESULT = 11,
            CMD_ACT_END = 12,
            RSP_ACT_END = 13,
            CMD_CONTINUE = 14,
            EVT_CONTINUE = 15,
            EVT_RETIRE = 16,
            EVT_USER_ABORT = 17,
            CMD_GET_SIMHOST = 18,
            RSP_GET_SIMHOST = 19,
            CMDTYPE_MAX = 20
        }

        /// <summary>
        /// Ids of data messages between room members, written in hex at the call sites: 0x64 to
        /// 0x69 are 100 to 105, so 0x67 is ChangeHost and 0x69 is PingMetrics.
        /// </summary>
        public enum NegotiateCmdId
        {
            WaitForSync = 100,
            ReadyForSync = 101,
            ExitContinue = 102,
            ChangeHost = 103,
            Ping = 104,
            PingMetrics = 105
        }

        /// <summary>
        /// Sent with command 14 (CMD_CONTINUE) by SendMultiContinue; serialId is one past the last
        /// accepted continue.
        /// </summary>
        public struct PacketContinue
        {
            public int serialId;
            public uint dummy;
        }

        /// <summary>
        /// Payload of command 15 (EVT_CONTINUE); serialId must exceed continueId to be accepted,
        /// and userSpid names who asked for the continue.
        /// </summary>
        public struct PacketContinueResponse
        {
            public int serialId;
            public uint userSpid;
        }

        /// <summary>
        /// Reply to room creation (command 3); a resCode of 0 means success, and any other code
        /// goes to OnError.
        /// </summary>
        public struct PacketCreateResponse
        {
            public uint resCode;
            public uint dummy;
            public long roomId;
        }

        /// <summary>
        /// Reply to the dispatch sent by Close (command 10); resCode 0 means the room was
        /// dispatched.
        /// </summary>
        public struct PacketDispatchResponse
        {
            public uint resCode;
            public uint dummy;
        }

        /// <summary>
        /// Reply to a guest's join request (command 6); a nonzero resCode goes to OnError.
        /// </summary>
        public struct PacketJoinResponse
        {
            public uint resCode;
            public uint dummy;
        }

        /// <summary>
        /// Sent with command 12 (CMD_ACT_END) by SendResult.
        /// </summary>
        public struct PacketResult
        {
            public int result;
            public int score;
            public int clearTime;
        }

        /// <summary>
        /// Reply to the result (command 13); resultAction runs only when resCode is 0.
        /// </summary>
        public struct PacketResultResponse
        {
            public uint resCode;
            public uint dummy;
        }

        /// <summary>
        /// Built in host phase 9. keyword is -1 when roomInfo.keywordStr does not parse as an int.
        /// </summary>
        public struct PacketRoomCreate
        {
            public int userId;
            public int questId;
            public ushort needPassword;
            public ushort roomType;
            public uint deckNo;
            public uint playStyle;
            public uint minTotal;
            public uint minLevel;
            public uint questGenreId;
            public int keyword;
        }

        /// <summary>
        /// Sent by a guest with command 5 once the game server has been queried.
        /// </summary>
        public struct PacketRoomJoin
        {
            public int userId;
            public uint deckNo;
        }

        /// <summary>
        /// Fields are ushort, so SendRoundResult truncates its int arguments into them.
        /// </summary>
        public struct PacketRoundResult
        {
            public ushort roundNo;
            public ushort result;
            public ushort startTime;
            public ushort endTime;
        }

        /// <summary>
        /// Sent to the host during WaitForSync each second; keyCode ties it to one sync round.
        /// </summary>
        public struct PacketSyncWait
        {
            public int keyCode;
            public float syncValue;
            public uint userSpid;
        }

        /// <summary>
        /// Fixed-size layout read straight from unmanaged memory; nameLen is a byte count that
        /// UpdateMemberInfo caps at maxDegreeNameSize.
        /// </summary>
        public unsafe struct PacketUserDegree
        {
            public fixed sbyte degreeName[maxDegreeNameSize];
            public ushort nameLen;
            public ushort rarity;
            public ushort category;
            public ushort dummy;
        }

        /// <summary>
        /// One room slot as sent in the user-list event; four of them lie back to back in the event
        /// data, and a userId of 0 marks an empty slot.
        /// </summary>
        public unsafe struct PacketUserProperty
        {
            public int userId;
            public uint userSPID;
            public fixed sbyte userName[maxUserNameSize];
            public ushort nameLen;
            public ushort gender;
            public ushort hunterRank;
            public ushort status;
            public uint level;
            public uint totalPower;
            public uint attack;
            public uint hp;
            public int gearWeapon;
            public int gearHead;
            public int gearBody;
            public int gearArm;
            public int face;
            public PacketUserDegree degree;
        }

        /// <summary>
        /// overFlag is a shift register: bit 0 is the newest sample and is set when that round trip
        /// exceeded OverTime, bit 1 is the one before, and so on.
        /// </summary>
        public struct PingMetrics
        {
            public uint userSpid;
            public float minTime;
            public float maxTime;
            public float aveTime;
            public uint overFlag;
        }

        public Client SpClient
        {
            get { return this.spClient; }
        }

        public uint LobbySPID
        {
            get { return this.spClient.LobbySPID; }
        }

        public uint RoomSPID
        {
            get { return this.spClient.RoomSPID; }
        }

        public uint UserSPID
        {
            get { return this.spClient.UserSPID; }
        }

        /// <summary>
        /// 0 until a ChangeHost message arrives; WaitForSync waits for it to become nonzero.
        /// </summary>
        public uint HostSPID { get; private set; }

        /// <summary>
        /// First entry of Context.appUseChList, or 0x10 when that list is empty; every room data
        /// message uses it.
        /// </summary>
        public int DataChannel { get; private set; }

        /// <summary>
        /// True from Setup until Disconnect; most send paths do nothing or take a solo branch when
        /// it is false.
        /// </summary>
        public bool IsMultiPlay { get; private set; }

        public bool IsHostPlayer { get; private set; }

        /// <summary>
        /// Set true by the first user-list event; Close does nothing until then.
        /// </summary>
        public bool IsEnableClose { get; private set; }

        /// <summary>
        /// Set true by the first user-list event or by any OnError.
        /// </summary>
        public bool IsEnableCancel { get; private set; }

        /// <summary>
        /// Who triggered the last accepted continue: another player through OnContinueResponse, or
        /// this player in a successful solo continue.
        /// </summary>
        public uint InvokeContinueSPID { get; private set; }

        /// <summary>
        /// Set true when a continue is accepted; Setup resets it and callers may clear it after
        /// handling.
        /// </summary>
        public bool IsInvokeContinue { get; set; }

        public bool IsAbortContinue
        {
            get { return this.AbortType != AbortTypeEnum.ABORT_NONE; }
        }

        public AbortTypeEnum AbortType { get; set; }

        public bool IsAppFocus { get; set; }

        /// <summary>
        /// Set only when focus is lost while IsAppFocus was still true; only HotStart clears it
        /// here, so the reader resets it.
        /// </summary>
        public bool NeedAppPause { get; set; }

        /// <summary>
        /// Setting it in multiplayer restarts the exit broadcast. True starts SendExitContinue,
        /// which repeats the announcement each second; false sends a single ExitContinue message
        /// right away. Outside multiplayer only the field changes.
        /// </summary>
        public bool IsExitContinue
        {
            get
            {
                return this.isExitContinue;
            }
            set
            {
                this.isExitContinue = value;
                if (this.IsMultiPlay)
                {
                    // Stop first so a repeated true never runs two broadcast coroutines at once.
                    base.StopCoroutine("SendExitContinue");
                    // Each change starts a fresh count of who has exited.
                    this.exitUserList.Clear();
                    if (this.isExitContinue)
                    {
                        base.StartCoroutine("SendExitContinue");
                    }
                    else
                    {
                        this.SpClient.SendDataInRoom(this.DataChannel, 0x66, this.UserSPID, Marshal.SizeOf(this.UserSPID), SPE_MULTICAST_MODE.SPE_MULTICAST_ALL, null);
                    }
                }
            }
        }

        /// <summary>
        /// True when every user in roomUserList has announced exit; with an empty roomUserList it
        /// is true at once.
        /// </summary>
        public bool IsExitContinueAll
        {
            get
            {
                foreach (uint item in this.roomUserList)
                {
                    if (!this.exitUserList.Contains(item))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public float SyncValue
        {
            get { return this.syncValue; }
        }

        public IEnumerable<PingMetrics> MetricsList
        {
            get { return this.metricsList; }
        }

        public float Interval
        {
            get { return this.interval; }
            // Clamped to at least one second between ping rounds.
            set { this.interval = Mathf.Max(1f, value); }
        }

        public float OverTime
        {
            get { return this.overTime; }
            // Clamped to at least 0.01 seconds.
            set { this.overTime = Mathf.Max(0.01f, value); }
        }

        public int AllowOverCount
        {
            get { return this.allowOverCount; }
            // Clamped to at least 1, so the bit mask in EvalMetrics always covers at least the
            // newest sample.
            set { this.allowOverCount = Mathf.Max(1, value); }
        }

        /// <summary>
        /// Judges this player's connection: false only when every one of the newest AllowOverCount
        /// samples was over OverTime. Outside multiplayer, or before SurveyMetrics has set
        /// userSpid, it returns true.
        /// </summary>
        public bool EvalMetrics()
        {
            if (this.IsMultiPlay && (this.myPingMetrics.userSpid != 0))
            {
                // Mask of the low AllowOverCount bits. With 3 the mask is 7: overFlag 0b0111 gives
                // 7 == 7 and so false, while 0b0110 gives 6 and so true.
                uint num = (((uint) 1) << this.AllowOverCount) - 1;
                return ((this.myPingMetrics.overFlag & num) != num);
            }
            return true;
        }

        private void Start()
        {
            this.HotStart();
        }

        /// <summary>
        /// Pumps the client once per physics step, then advances the join state machine and any
        /// pending host announcement.
        /// </summary>
        private void FixedUpdate()
        {
            if (this.spClient != null)
            {
                // Dispatch delivers the queued responses, so the callbacks registered elsewhere
                // run inside this call.
                Client.Phase phase = this.spClient.Dispatch();
                if (phase == Client.Phase.Error)
                {
                    // On error the join step and the host retry are skipped for this step.
                    this.OnError(0);
                }
                else
                {
                    if (this.joinAction != null)
                    {
                        this.joinAction();
                    }
                    // nextHostSpid stays set while the send fails, so the announcement is retried
                    // on the next step.
                    if ((this.nextHostSpid != 0) && this.ChangeHost(this.nextHostSpid))
                    {
                        this.nextHostSpid = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the client and sets the defaults that Disconnect later restores in part: host
        /// role true, focus true.
        /// </summary>
        private void HotStart()
        {
            this.spClient = new Client();
            this.IsHostPlayer = true;
            this.DataChannel = (Context.appUseChList.Length > 0) ? Context.appUseChList[0] : 0x10;
            this.IsAppFocus = true;
            this.NeedAppPause = false;
        }

        /// <summary>
        /// True when every member of roomUserList is in list; with an empty room list it is true.
        /// WaitForSync uses it to know all members reported.
        /// </summary>
        public bool IsContainAllUser(List<uint> list)
        {
            foreach (uint item in this.roomUserList)
            {
                if (!list.Contains(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Losing focus forces the host role onto another member and flags a pause once per focus
        /// loss; regaining focus only records the state.
        /// </summary>
        private void OnApplicationFocus(bool focus)
        {
            if (!focus)
            {
                // Forced transfer picks the lowest-average peer rather than the best by
                // over-count, so the host is handed off even if every peer looks slow.
                this.TransferHost(true);
                if (this.IsAppFocus)
                {
                    this.NeedAppPause = true;
                }
            }
            this.IsAppFocus = focus;
        }

        /// <summary>
        /// Pausing is treated as losing focus and resuming as regaining it.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            this.OnApplicationFocus(!pause);
        }

        /// <summary>
        /// Handles a ChangeHost message whose payload is the new host SPID; payloads shorter than a
        /// uint are ignored.
        /// </summary>
        private void OnChangeHostResponse(int dataSize, ref IntPtr dataPtr)
        {
            if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(uint))))
            {
                return;
            }
            uint objpid = (uint) Marshal.PtrToStructure(dataPtr, typeof(uint));
            Utils.Log(string.Format("OnChangeHostResponse : {0:X8}", objpid), new object[0]);
            // A repeat of the current host does nothing, so the retries from FixedUpdate do not
            // fire onTransferHost twice.
            if (this.HostSPID != objpid)
            {
                uint hostSPID = this.HostSPID;
                this.HostSPID = objpid;
                // Only becoming host is set here; giving the role up is recorded by TransferHost
                // when it sends the change.
                if (this.HostSPID == this.UserSPID)
                {
                    this.IsHostPlayer = true;
                }
                if (this.onTransferHost != null)
                {
                    this.onTransferHost(hostSPID, this.HostSPID);
                }
            }
        }

        /// <summary>
        /// Handles the continue event (command 15) from the game server.
        /// </summary>
        private void OnContinueResponse(uint version, ref IntPtr dataPtr)
        {
            PacketContinueResponse response = (PacketContinueResponse) Marshal.PtrToStructure(dataPtr, typeof(PacketContinueResponse));
            Utils.Log(string.Format("OnContinueResponse : {0}, {1:X8}", response.serialId, response.userSpid), new object[0]);
            // Only serials above the last accepted one count. For example, with continueId 2 a
            // reply with serial 3 is taken and a repeat of 2 is ignored.
            if (response.serialId > this.continueId)
            {
                this.continueId = response.serialId;
                this.InvokeContinueSPID = response.userSpid;
                this.IsInvokeContinue = true;
            }
        }

        /// <summary>
        /// Reports the client's last error and result code to both error callbacks, each at most
        /// once, and then allows cancelling.
        /// </summary>
        private void OnError(uint gsResCode = 0)
        {
            // The code passed in only goes to onTmpError; onError gets the client's error and
            // result code alone.
            SPE_ERRCODE lastError = this.spClient.LastError;
            int lastResCode = this.spClient.LastResCode;
            Utils.Log("Error : {0} ({1})", new object[] { lastError, lastResCode });
            if (this.onError != null)
            {
                // Copy then clear so the callback runs once even if it triggers another error.
                Action<int, int> action = this.onError;
                this.onError = null;
                action((int) lastError, lastResCode);
            }
            if (this.onTmpError != null)
            {
                Action<int, int, uint> action2 = this.onTmpError;
                this.onTmpError = null;
                action2((int) lastError, lastResCode, gsResCode);
            }
            this.IsEnableCancel = true;
        }

        /// <summary>
        /// Records a member announcing exit from continue; short payloads are ignored and repeated
        /// announcements are not added twice.
        /// </summary>
        private void OnExitContinueResponse(int dataSize, ref IntPtr dataPtr)
        {
            if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(uint))))
            {
                return;
            }
            uint item = (uint) Marshal.PtrToStructure(dataPtr, typeof(uint));
            Utils.Log(string.Format("OnExitContinueResponse : {0:X8}", item), new object[0]);
            if (!this.exitUserList.Contains(item))
            {
                this.exitUserList.Add(item);
            }
        }

        /// <summary>
        /// Handles a member leaving the dispatched room. It drops that member's metrics and list
        /// entry and picks a successor, which becomes host when the departed member was host and
        /// the successor is this player.
        /// </summary>
        private void OnLeaveUserResponse(SPE_SPCL_CMD cmdNo, ref SPS_RECV_EVT_DATA response)
        {
            // Leave events for other objects, such as the lobby, are ignored.
            if (response.LeaveEvt.objSPID == this.RoomSPID)
            {
                uint userSPID = response.LeaveEvt.userSPID;
                // Removes the departed member's ping metrics so TransferHost can no longer pick
                // it.
                int index = this.metricsList.FindIndex(delegate (PingMetrics p) {
                    return p.userSpid == userSPID;
                });
                if (index >= 0)
                {
                    this.metricsList.RemoveAt(index);
                }
                // Index must be read before removal: the successor is the member just before the
                // departed one in the sorted list, wrapping to the last.
                index = this.roomUserList.IndexOf(userSPID);
                this.roomUserList.Remove(userSPID);
                if (this.roomUserList.Count > 0)
                {
                    // Example with [A, B, C]: B leaves at index 1, leaving [A, C], and index 0
                    // names A. A leaves at index 0, leaving [B, C], and index -1 wraps to C. A
                    // user missing from the list gives -2 and also wraps to the last.
                    if (--index < 0)
                    {
                        index = this.roomUserList.Count - 1;
                    }
                    uint nextUser = this.roomUserList[index];
                    // Only the successor claims the host role, through nextHostSpid, which
                    // FixedUpdate then announces to the room.
                    if ((userSPID == this.HostSPID) && (nextUser == this.UserSPID))
                    {
                        this.nextHostSpid = this.UserSPID;
                    }
                    if (this.onTransferResponsibility != null)
                    {
                        this.onTransferResponsibility(userSPID, nextUser);
                    }
                }
                Utils.Log(string.Format("Leave User : {0:X8}", userSPID), new object[0]);
            }
        }

        /// <summary>
        /// Stores one member's broadcast ping metrics, replacing its previous entry, then re-sorts
        /// the list.
        /// </summary>
        private void OnPingMetricsResponse(int dataSize, ref IntPtr dataPtr)
        {
            if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(PingMetrics))))
            {
                return;
            }
            PingMetrics metrics = (PingMetrics) Marshal.PtrToStructure(dataPtr, typeof(PingMetrics));
            int index = this.metricsList.FindIndex(delegate (PingMetrics p) {
                return p.userSpid == metrics.userSpid;
            });
            if (index >= 0)
            {
                this.metricsList[index] = metrics;
            }
            else
            {
                this.metricsList.Add(metrics);
            }
            // Ascending aveTime keeps the fastest member first; the forced branch of TransferHost
            // relies on this order.
            this.metricsList.Sort(delegate (PingMetrics s, PingMetrics t) {
                if (s.aveTime < t.aveTime)
                {
                    return -1;
                }
                if (s.aveTime > t.aveTime)
                {
                    return 1;
                }
                return 0;
            });
        }

        /// <summary>
        /// Non-hosts end their WaitForSync here: a nonzero value written to syncValue ends that
        /// loop.
        /// </summary>
        private void OnReadyForSyncResponse(int dataSize, ref IntPtr dataPtr)
        {
            if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(float))))
            {
                return;
            }
            this.syncValue = (float) Marshal.PtrToStructure(dataPtr, typeof(float));
            Utils.Log(string.Format("OnReadyForSyncResponse : {0}", this.syncValue), new object[0]);
        }

        private void OnUpdateRoom(PacketUserProperty[] userProps)
        {
            if (this.updateAction != null)
            {
                this.updateAction(userProps);
            }
        }

        /// <summary>
        /// Collects a member's sync report on the host side; reports for another key or from a
        /// member already counted are ignored.
        /// </summary>
        private void OnWaitForSyncResponse(int dataSize, ref IntPtr dataPtr)
        {
            if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(PacketSyncWait))))
            {
                return;
            }
            PacketSyncWait wait = (PacketSyncWait) Marshal.PtrToStructure(dataPtr, typeof(PacketSyncWait));
            Utils.Log(string.Format("OnWaitForSyncResponse : {0:X8}", wait.userSpid), new object[0]);
            if ((this.syncKeyCode == wait.keyCode) && !this.syncUserList.Contains(wait.userSpid))
            {
                this.syncUserList.Add(wait.userSpid);
                // The agreed value is the largest any member reported in this round.
                if (this.maxSyncValue < wait.syncValue)
                {
                    this.maxSyncValue = wait.syncValue;
                }
            }
        }

        /// <summary>
        /// Leaves the room and releases the client before the base class finishes tearing down the
        /// singleton.
        /// </summary>
        protected override void OnSingletonDestroy()
        {
            this.Disconnect();
            base.OnSingletonDestroy();
        }

        /// <summary>
        /// Host flow. Initialises the client, builds a join state machine that finds or creates a
        /// lobby, creates and opens a room and sends the room-create command, and stores the close
        /// and leave actions. Returns false only when the client fails to initialise, after
        /// disposing it.
        /// </summary>
        public bool Connect(Simulation.SimQuestRoomInfo roomInfo, UpdateActionDelegate updateAction = null, Action<int, int, uint> errorAction = null)
        {
            uint msPort = (uint) roomInfo.msPort;
            this.SetContext(roomInfo.msHost, (ushort) msPort);
            this.updateAction = updateAction;
            // Port 0 is passed to Initialize here, while the guest overload passes the distributor
            // SPID.
            uint spPort = 0;
            if (!this.spClient.Initialize(spPort))
            {
                this.spClient.Dispose();
                return false;
            }
            if (errorAction != null)
            {
                this.onTmpError = errorAction;
            }
            // A maxPlayer of 0 or less falls back to 4 members.
            ushort allowMaxUser = (ushort) ((roomInfo.maxPlayer > 0) ? roomInfo.maxPlayer : 4);
            this.joinAction = delegate {
                switch (this.phase)
                {
                    // Waits, without sending anything, until the client has joined the
                    // distributor.
                    case 1:
                        if (this.spClient.IsJoinedDistributor)
                        {
                            this.phase = 2;
                        }
                        break;

                    // Queries for one lobby; if one exists it is joined and the sequence skips to
                    // room creation at phase 6, otherwise phase 3 creates a lobby.
                    case 2:
                        if (this.spClient.QueryDistributorLobbies(0x80000000, 0x80000000, 1, new Client.CbCmdResponse(delegate (SPE_SPCL_CMD cmdNo, ref SPS_RECV_RES_UNION response, ref IntPtr dataPtr) {
                            if (response.QueryCmdRes.objnum > 0)
                            {
                                // JoinLobby returning true only means the request was sent; the
                                // callback moves on to phase 6.
                                if (this.spClient.JoinLobby(response.QueryCmdRes.data.objSPID, new Client.CbCmdResponse(delegate {
                                    this.phase = 6;
                                })))
                                {
                                    this.phase = 0;
                                }
                                else
                                {
                                    this.OnError(0);
                                }
                            }
                            else
                            {
                                // No lobby found: create one in phase 3.
                                this.phase = 3;
                            }
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    // Creates a lobby and, in its callback, joins it; phase 4 then configures it.
                    case 3:
                        if (this.spClient.CreateLobby(new Client.CbCmdResponse(delegate {
                            if (this.spClient.JoinLobby(this.spClient.LobbySPID, new Client.CbCmdResponse(delegate {
                                this.phase = 4;
                            })))
                            {
                                this.phase = 0;
                            }
                            else
                            {
                                this.OnError(0);
                            }
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    // Sets the lobby's max-users property to maxLobbyUserCount with the struct
                    // variant that matches the pointer size.
                    case 4:
                        if (IntPtr.Size == 4)
                        {
                            this.propData32[0].type = 32;
                            this.propData32[0].length = 2;
                            this.propData32[0].data.LobbyMaxUsers = maxLobbyUserCount;
                            if (this.spClient.SetProperty32(this.spClient.LobbySPID, ref this.propData32, 1, new Client.CbCmdResponse(delegate {
                                this.phase = 5;
                            })))
                            {
                                this.phase = 0;
                            }
                            else
                            {
                                this.OnError(0);
                            }
                        }
                        else if (IntPtr.Size == 8)
                        {
                            this.propData64[0].type = 32;
                            this.propData64[0].length = 2;
                            this.propData64[0].data.LobbyMaxUsers = maxLobbyUserCount;
                            if (this.spClient.SetProperty64(this.spClient.LobbySPID, ref this.propData64, 1, new Client.CbCmdResponse(delegate {
                                this.phase = 5;
                            })))
                            {
                                this.phase = 0;
                            }
                            else
                            {
                                this.OnError(0);
                            }
                        }
                        break;

                    // Sets the new lobby's attribute, then goes on to room creation.
                    case 5:
                        if (this.spClient.SetAttribute(this.spClient.LobbySPID, 0x80000000, new Client.CbCmdResponse(delegate {
                            this.phase = 6;
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    // The handler for system data 0 (EVT_GS_EXEC) is registered before the room is
                    // created; that event, not the CreateRoom callback, moves the sequence to
                    // phase 7.
                    case 6:
                        this.spClient.SetSystemDataResponse(0, new Client.CbSystemDataResponse(delegate {
                            this.phase = 7;
                        }), true);
                        if (this.spClient.CreateRoom(0x20000000, 1, new Client.CbCmdResponse(delegate {
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    // Configures the room: slot 0 carries the max-users value and, for a locked
                    // room, slot 1 carries the password, and the count sent is 2 or 1.
                    case 7:
                        if (IntPtr.Size == 4)
                        {
                            this.propData32[0].type = 32;
                            this.propData32[0].length = 2;
                            this.propData32[0].data.LobbyMaxUsers = allowMaxUser;
                            if (roomInfo.isLocked)
                            {
                                // The password comes from roomInfo.keyword, while packet.keyword
                                // in phase 9 comes from keywordStr.
                                string password = roomInfo.keyword.ToString();
                                this.propData32[1].type = 66;
                                this.propData32[1].length = this.MakePasswordBuffer(password);
                                this.propData32[1].data.RoomPassword = this.passwdBuf;
                            }
                            if (this.spClient.SetProperty32(this.spClient.RoomSPID, ref this.propData32, roomInfo.isLocked ? 2 : 1, new Client.CbCmdResponse(delegate {
                                // Frees the unmanaged password only after the server has
                                // acknowledged the property, since the request points into that
                                // buffer.
                                this.ClearPasswordBuffer();
                                this.phase = 8;
                            })))
                            {
                                this.phase = 0;
                            }
                            else
                            {
                                this.OnError(0);
                            }
                        }
                        else if (IntPtr.Size == 8)
                        {
                            this.propData64[0].type = 32;
                            this.propData64[0].length = 2;
                            this.propData64[0].data.LobbyMaxUsers = allowMaxUser;
                            if (roomInfo.isLocked)
                            {
                                string password = roomInfo.keyword.ToString();
                                this.propData64[1].type = 66;
                                this.propData64[1].length = this.MakePasswordBuffer(password);
                                this.propData64[1].data.RoomPassword = this.passwdBuf;
                            }
                            if (this.spClient.SetProperty64(this.spClient.RoomSPID, ref this.propData64, roomInfo.isLocked ? 2 : 1, new Client.CbCmdResponse(delegate {
                                this.ClearPasswordBuffer();
                                this.phase = 8;
                            })))
                            {
                                this.phase = 0;
                            }
                            else
                            {
                                this.OnError(0);
                            }
                        }
                        break;

                    // Sets the room's attribute; when acknowledged the room is open and phase 9
                    // sends the create command.
                    case 8:
                        if (this.spClient.SetAttribute(this.spClient.RoomSPID, 0xC0000000, new Client.CbCmdResponse(delegate {
                            Utils.Log("Room Open !", new object[0]);
                            this.phase = 9;
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    case 9:
                    {
                        // Registers the reply to room creation (command 3): success stores roomId,
                        // any other code goes to OnError with that code.
                        this.spClient.SetSystemDataResponse(3, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                            PacketCreateResponse createResponse = (PacketCreateResponse) Marshal.PtrToStructure(dataPtr, typeof(PacketCreateResponse));
                            if (createResponse.resCode == 0)
                            {
                                this.roomId = createResponse.roomId;
                                Utils.Log("Create Room Success ! RoomID[{0}]", new object[] { this.roomId });
                            }
                            else
                            {
                                this.OnError(createResponse.resCode);
                            }
                        }), true);
                        // User-list handler (command 1): copies four consecutive
                        // PacketUserProperty records from the event data into userProps, passes
                        // them on and enables Close and Cancel.
                        this.spClient.SetSystemDataResponse(1, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                            Type propType = typeof(PacketUserProperty);
                            int propSize = Marshal.SizeOf(propType);
                            for (int i = 0; i < 4; i++)
                            {
                                IntPtr ptr;
                                // The address is computed in 64- or 32-bit arithmetic to match the
                                // pointer size; with a record size S, slot i starts at dataPtr
                                // plus S times i.
                                if (IntPtr.Size == 8)
                                {
                                    ptr = new IntPtr(dataPtr.ToInt64() + (propSize * i));
                                }
                                else
                                {
                                    ptr = new IntPtr(dataPtr.ToInt32() + (propSize * i));
                                }
                                this.userProps[i] = (PacketUserProperty) Marshal.PtrToStructure(ptr, propType);
                            }
                            this.OnUpdateRoom(this.userProps);
                            this.IsEnableClose = true;
                            this.IsEnableCancel = true;
                        }), false);
                        // The packet is filled from roomInfo and the local player's userId, then
                        // sent as command 2 (CMD_ROOM_CREATE).
                        PacketRoomCreate packet = new PacketRoomCreate();
                        packet.userId = Simulation.SimParamManager.jsonPlayerData.userId;
                        packet.questId = roomInfo.questId;
                        packet.needPassword = (ushort) (roomInfo.isLocked ? 1 : 0);
                        packet.roomType = (ushort) (roomInfo.friendOnly ? 1 : 0);
                        packet.deckNo = (uint) roomInfo.deckId;
                        packet.playStyle = (uint) roomInfo.playStyle;
                        packet.minLevel = (uint) roomInfo.minLevel;
                        packet.minTotal = (uint) roomInfo.minTotal;
                        packet.questGenreId = (uint) roomInfo.questGenreId;
                        int keywordValue = 0;
                        packet.keyword = int.TryParse(roomInfo.keywordStr, out keywordValue) ? keywordValue : -1;
                        if (!this.spClient.SendSystemData(2, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                        {
                            this.OnError(0);
                        }
                        // Phase 10 has no case, so joinAction idles from here and the registered
                        // handlers take over.
                        this.phase = 10;
                        break;
                    }
                }
            };
            // Host close: set the room attribute to 0, then read property 33, then send command 9
            // (CMD_ACT_DISPATCH); each step runs in the previous step's callback, and any failed
            // send goes to OnError.
            this.closeAction = delegate {
                if (!this.spClient.SetAttribute(this.spClient.RoomSPID, 0, new Client.CbCmdResponse(delegate {
                    byte propType = 33;
                    if (!this.spClient.GetProperty(this.spClient.RoomSPID, ref propType, 1, new Client.CbCmdResponse(delegate {
                        if (!this.spClient.SendSystemData(9, null, 0, SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                        {
                            this.OnError(0);
                        }
                    })))
                    {
                        this.OnError(0);
                    }
                })))
                {
                    this.OnError(0);
                }
            };
            // Host leave sends command 4, the value of EVT_ROOM_DESTROY, addressed to the room.
            this.leaveAction = delegate {
                if (!this.spClient.SendSystemData(this.RoomSPID, 4, null, 0, SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                {
                    this.OnError(0);
                }
            };
            // Setup runs last, so phase is 1 before the next FixedUpdate calls joinAction.
            this.Setup(true);
            return true;
        }

        /// <summary>
        /// Guest flow. Joins the given lobby and room, with the keyword as password when the room
        /// needs one, queries the game server and sends the join command, then waits for the room's
        /// user list. destroyRoomAction runs when the room is destroyed.
        /// </summary>
        public bool Connect(Simulation.SimJsonQuestRoomData roomInfo, int deckId, int keyword = 0, UpdateActionDelegate updateAction = null, Action destroyRoomAction = null, Action<int, int, uint> errorAction = null)
        {
            uint msPort = (uint) roomInfo.msPort;
            this.SetContext(roomInfo.msHost, (ushort) msPort);
            this.updateAction = updateAction;
            // The guest passes the distributor SPID from roomInfo to Initialize.
            uint distSpid = (uint) roomInfo.distSpid;
            if (!this.spClient.Initialize(distSpid))
            {
                this.spClient.Dispose();
                return false;
            }
            if (errorAction != null)
            {
                this.onTmpError = errorAction;
            }
            this.joinAction = delegate {
                switch (this.phase)
                {
                    case 1:
                        if (this.spClient.IsJoinedDistributor)
                        {
                            this.phase = 2;
                        }
                        break;

                    case 2:
                        // Joins the lobby named in roomInfo; the callback moves to phase 3.
                        if (this.spClient.JoinLobby((uint) roomInfo.lobbySpid, new Client.CbCmdResponse(delegate {
                            Utils.Log("Join Lobby!", new object[0]);
                            this.phase = 3;
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    case 3:
                        // The keyword is sent as a password only when roomInfo.isPassword is set,
                        // otherwise null.
                        if (this.spClient.JoinRoom((uint) roomInfo.roomSpid, roomInfo.isPassword ? keyword.ToString() : null, new Client.CbCmdResponse(delegate {
                            Utils.Log("Join Room!", new object[0]);
                            this.phase = 4;
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    case 4:
                        // After the game server answers, phase 5 is set and the join command 5
                        // (CMD_ROOM_JOIN) is sent from inside the callback.
                        if (this.spClient.QueryGameServer(this.RoomSPID, new Client.CbCmdResponse(delegate {
                            Utils.Log("Query Game Server!", new object[0]);
                            this.phase = 5;
                            PacketRoomJoin packet = new PacketRoomJoin();
                            packet.userId = Simulation.SimParamManager.jsonPlayerData.userId;
                            packet.deckNo = (uint) deckId;
                            if (!this.spClient.SendSystemData(5, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                            {
                                Utils.Log("CMD_JOIN_ROOM Error! :" + Dorbetor.Braneto.spcsGetLastErr(), new object[0]);
                                this.OnError(0);
                            }
                        })))
                        {
                            this.phase = 0;
                        }
                        else
                        {
                            this.OnError(0);
                        }
                        break;

                    case 5:
                        // Registers the join reply (command 6): a nonzero resCode goes to OnError
                        // with that code, success is only logged.
                        this.spClient.SetSystemDataResponse(6, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                            PacketJoinResponse joinResponse = (PacketJoinResponse) Marshal.PtrToStructure(dataPtr, typeof(PacketJoinResponse));
                            if (joinResponse.resCode == 0)
                            {
                                Utils.Log("Join Room Success !", new object[0]);
                            }
                            else
                            {
                                this.OnError(joinResponse.resCode);
                            }
                        }), true);
                        // Same user-list handler as the host's: four records copied into
                        // userProps, then Close and Cancel are enabled.
                        this.spClient.SetSystemDataResponse(1, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                            Type propType = typeof(PacketUserProperty);
                            int propSize = Marshal.SizeOf(propType);
                            for (int i = 0; i < 4; i++)
                            {
                                IntPtr ptr;
                                if (IntPtr.Size == 8)
                                {
                                    ptr = new IntPtr(dataPtr.ToInt64() + (propSize * i));
                                }
                                else
                                {
                                    ptr = new IntPtr(dataPtr.ToInt32() + (propSize * i));
                                }
                                this.userProps[i] = (PacketUserProperty) Marshal.PtrToStructure(ptr, propType);
                            }
                            this.OnUpdateRoom(this.userProps);
                            this.IsEnableClose = true;
                            this.IsEnableCancel = true;
                        }), false);
                        // Phase 6 has no case in the guest switch, so joinAction idles from here.
                        this.phase = 6;
                        break;
                }
            };
            // A guest has nothing to send on close; Close still registers the dispatch reply and
            // clears this action.
            this.closeAction = delegate {
            };
            // Guest leave sends command 7, the value of EVT_ROOM_LEAVE.
            this.leaveAction = delegate {
                if (!this.spClient.SendSystemData(7, null, 0, SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                {
                    this.OnError(0);
                }
            };
            // Registered at connect time, so room destruction (command 4) is noticed at any point
            // in the session.
            this.spClient.SetSystemDataResponse(4, new Client.CbSystemDataResponse(delegate {
                Utils.Log("Room Destroy!!!", new object[0]);
                if (destroyRoomAction != null)
                {
                    destroyRoomAction();
                }
            }), true);
            // false keeps IsHostPlayer off until a ChangeHost message names this player.
            this.Setup(false);
            return true;
        }

        /// <summary>
        /// Ends the session: frees the password, stops every coroutine, clears the shared lists,
        /// sends the leave notice if one is still set, disposes the client and drops all callbacks.
        /// </summary>
        public void Disconnect()
        {
            this.ClearPasswordBuffer();
            base.StopCoroutine("SendSoloContinue");
            base.StopCoroutine("SendExitContinue");
            base.StopCoroutine("SurveyMetrics");
            this.roomUserList.Clear();
            this.exitUserList.Clear();
            this.metricsList.Clear();
            if (this.spClient != null)
            {
                Utils.Log("Disconnect!", new object[0]);
                if (this.leaveAction != null)
                {
                    // Runs before Dispose, since the leave notice needs a live client; after a
                    // successful Close leaveAction is already null.
                    this.leaveAction();
                }
                this.spClient.Dispose();
                // Only joinAction is cleared inside this block; spClient itself stays assigned.
                this.joinAction = null;
            }
            this.updateAction = null;
            this.leaveAction = null;
            this.closeAction = null;
            this.onDismissHost = null;
            this.onTransferHost = null;
            this.onTransferResponsibility = null;
            this.onError = null;
            this.onTmpError = null;
            this.IsMultiPlay = false;
            // Back to the default from HotStart, so a solo session counts as its own host.
            this.IsHostPlayer = true;
        }

        /// <summary>
        /// Broadcasts hostSpid as the new host on data id 0x67 and returns whether the send was
        /// accepted; HostSPID changes only when the message comes back through
        /// OnChangeHostResponse.
        /// </summary>
        private bool ChangeHost(uint hostSpid)
        {
            return this.SpClient.SendDataInRoom(this.DataChannel, 0x67, hostSpid, Marshal.SizeOf(hostSpid), SPE_MULTICAST_MODE.SPE_MULTICAST_ALL, null);
        }

        /// <summary>
        /// Frees the unmanaged password copy if one exists and marks it gone, so a second call is
        /// harmless.
        /// </summary>
        private void ClearPasswordBuffer()
        {
            if (this.passwdBuf != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this.passwdBuf);
                this.passwdBuf = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Dispatches the room to start play. It runs only once closeAction exists and the first
        /// user list has arrived, and errorAction becomes the one-shot onTmpError for this step.
        /// </summary>
        public void Close(Action closedAction = null, Action<int, int, uint> errorAction = null)
        {
            if ((this.closeAction != null) && this.IsEnableClose)
            {
                this.onTmpError = errorAction;
                // The dispatch reply (command 10) is registered before closeAction sends anything,
                // so the reply cannot be missed.
                this.spClient.SetSystemDataResponse(10, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                    PacketDispatchResponse dispatchResponse = (PacketDispatchResponse) Marshal.PtrToStructure(dataPtr, typeof(PacketDispatchResponse));
                    if (dispatchResponse.resCode == 0)
                    {
                        // The host queues itself as host so FixedUpdate announces it and every
                        // member learns HostSPID.
                        if (this.IsHostPlayer)
                        {
                            this.nextHostSpid = this.UserSPID;
                        }
                        // Adds this player at once; QueryRoomUsers then replaces the list with the
                        // server's answer.
                        this.roomUserList.Add(this.UserSPID);
                        this.QueryRoomUsers();
                        // Leave events are only handled after dispatch; from here on leaving
                        // members hand their share to a successor.
                        this.spClient.SetEvtResponse(SPE_SPCL_CMD.SPE_EVT_LEAVE_ROOM, new Client.CbEvtResponse(this.OnLeaveUserResponse), false);
                        if (closedAction != null)
                        {
                            closedAction();
                        }
                        Utils.Log("Action Dispatch!", new object[0]);
                    }
                    else
                    {
                        this.OnError(dispatchResponse.resCode);
                    }
                    // Runs on success and on failure: the room-screen callbacks are dropped and
                    // ping monitoring starts in both cases.
                    this.updateAction = null;
                    this.leaveAction = null;
                    this.onTmpError = null;
                    this.StopCoroutine("SurveyMetrics");
                    this.StartCoroutine("SurveyMetrics");
                }), true);
                // Nulled right after running, so Close has effect only once per Connect.
                this.closeAction();
                this.closeAction = null;
            }
        }

        /// <summary>
        /// Sends one round's result (command 11) in multiplayer only; a failed send goes to
        /// OnError.
        /// </summary>
        public void SendRoundResult(int roundNo, int resultCode, int startTime, int endTime)
        {
            if (this.IsMultiPlay)
            {
                PacketRoundResult packet = new PacketRoundResult();
                // Each value is truncated to 16 bits: 70000 becomes 4464 and -1 becomes 65535.
                packet.roundNo = (ushort) roundNo;
                packet.result = (ushort) resultCode;
                packet.startTime = (ushort) startTime;
                packet.endTime = (ushort) endTime;
                if (!this.spClient.SendSystemData(11, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                {
                    this.OnError(0);
                }
            }
        }

        /// <summary>
        /// Sends the quest result (command 12) in multiplayer only. resultAction runs when the
        /// reply (command 13) has resCode 0; a nonzero reply calls nothing.
        /// </summary>
        public void SendResult(int score, int clearTime, int resultCode, Action resultAction = null)
        {
            if (this.IsMultiPlay)
            {
                this.spClient.SetSystemDataResponse(13, new Client.CbSystemDataResponse(delegate (uint version, ref IntPtr dataPtr) {
                    PacketResultResponse resultResponse = (PacketResultResponse) Marshal.PtrToStructure(dataPtr, typeof(PacketResultResponse));
                    if (resultResponse.resCode == 0)
                    {
                        if (resultAction != null)
                        {
                            resultAction();
                        }
                        Utils.Log("Received Result!", new object[0]);
                    }
                }), true);
                PacketResult packet = new PacketResult();
                packet.score = score;
                packet.clearTime = clearTime;
                packet.result = resultCode;
                if (!this.spClient.SendSystemData(12, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
                {
                    this.OnError(0);
                }
            }
        }

        /// <summary>
        /// Multiplayer asks the game server for a continue; solo restarts the HTTP continue
        /// coroutine so only one runs at a time.
        /// </summary>
        public void SendContinue()
        {
            if (this.IsMultiPlay)
            {
                this.SendMultiContinue();
            }
            else
            {
                base.StopCoroutine("SendSoloContinue");
                base.StartCoroutine("SendSoloContinue");
            }
        }

        /// <summary>
        /// Coroutine that agrees on a shared value across the room. Solo sets syncValue to value at
        /// once. In multiplayer each member reports value to the host every second; the host waits
        /// for all members, then broadcasts the largest value, and the loop ends when syncValue
        /// becomes nonzero.
        /// </summary>
        public IEnumerator WaitForSync(int keyCode, float value = 1f, float maxWaitTime = 5f)
        {
            if (!this.IsMultiPlay)
            {
                this.syncValue = value;
                yield break;
            }
            // Needs a known host and a filled member list, which appear only after Close has
            // dispatched the room.
            while ((this.HostSPID == 0) || !this.isUpdateUserList)
            {
                yield return null;
            }
            this.syncKeyCode = keyCode;
            // 0 marks "not agreed yet", so a round whose largest reported value is 0 never ends.
            this.syncValue = 0f;
            this.maxSyncValue = 0f;
            this.syncUserList.Clear();
            float prevSendTime = 0f;
            float hostWaitTime = Time.realtimeSinceStartup;
            while (this.syncValue == 0f)
            {
                float nowTime = Time.realtimeSinceStartup;
                // Reports are resent at most once per real-time second until the agreed value
                // arrives.
                if ((nowTime - prevSendTime) >= 1f)
                {
                    PacketSyncWait packet = new PacketSyncWait();
                    packet.keyCode = keyCode;
                    packet.syncValue = value;
                    packet.userSpid = this.UserSPID;
                    this.SpClient.SendData(this.HostSPID, this.DataChannel, 0x64, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS, null);
                    prevSendTime = nowTime;
                }
                if (this.IsHostPlayer)
                {
                    // All members have reported: the largest value is taken locally and broadcast
                    // on 0x65 so the others leave their loops.
                    if (this.IsContainAllUser(this.syncUserList))
                    {
                        this.syncValue = this.maxSyncValue;
                        this.SpClient.SendDataInRoom(this.DataChannel, 0x65, this.syncValue, Marshal.SizeOf(this.syncValue), SPE_MULTICAST_MODE.SPE_MULTICAST_ALL, null);
                    }
                    else if ((nowTime - hostWaitTime) >= maxWaitTime)
                    {
                        // After maxWaitTime without all reports the member list is queried again,
                        // since someone may have left, and the timer restarts.
                        this.QueryRoomUsers();
                        hostWaitTime = nowTime;
                    }
                }
                yield return null;
            }
        }

        /// <summary>
        /// Hands the host role to another member when this player is host in multiplayer. isForce
        /// picks the fastest member other than the host; otherwise the member with the fewest
        /// recent over-limit samples wins, ties going to the lower average.
        /// </summary>
        public void TransferHost(bool isForce = false)
        {
            if (this.IsMultiPlay && this.IsHostPlayer)
            {
                uint nextHost = this.HostSPID;
                if (isForce)
                {
                    // metricsList is sorted by aveTime, so the first entry not equal to the host
                    // is the fastest other member.
                    for (int i = 0; i < this.metricsList.Count; i++)
                    {
                        if (this.HostSPID != this.metricsList[i].userSpid)
                        {
                            nextHost = this.metricsList[i].userSpid;
                            break;
                        }
                    }
                }
                else
                {
                    // Starting at AllowOverCount and OverTime, a candidate with every recent
                    // sample over the limit is taken only if its average is below OverTime.
                    float bestTime = this.OverTime;
                    int bestOverCount = this.AllowOverCount;
                    for (int i = 0; i < this.metricsList.Count; i++)
                    {
                        PingMetrics metrics = this.metricsList[i];
                        int overCount = 0;
                        // Counts over-limit samples among the newest AllowOverCount bits; with
                        // AllowOverCount 3 and overFlag 0b1010, bits 0 to 2 give a count of 1.
                        for (int j = 0; j < this.AllowOverCount; j++)
                        {
                            if ((metrics.overFlag & (((uint) 1) << j)) != 0)
                            {
                                overCount++;
                            }
                        }
                        // Example with AllowOverCount 3: A has count 1 and average 0.5 and beats
                        // the start (3, OverTime); B has count 0 and average 0.8 and beats A, so B
                        // is chosen.
                        if ((overCount < bestOverCount) || ((overCount == bestOverCount) && (metrics.aveTime < bestTime)))
                        {
                            nextHost = metrics.userSpid;
                            bestTime = metrics.aveTime;
                            bestOverCount = overCount;
                        }
                    }
                }
                // No change is sent when the best candidate is the current host; the role is given
                // up only once the announcement was accepted.
                if ((this.HostSPID != nextHost) && this.ChangeHost(nextHost))
                {
                    if (this.onDismissHost != null)
                    {
                        this.onDismissHost();
                    }
                    this.IsHostPlayer = false;
                }
            }
        }

        /// <summary>
        /// Points the client context at the match server and copies the debug-log settings from
        /// home data when present; without home data logging is turned off and allowSendCount keeps
        /// its old value.
        /// </summary>
        private void SetContext(string host, ushort port)
        {
            Context.matchAddr = host;
            Context.matchPort = port;
            if (Simulation.SimParamManager.jsonHome != null)
            {
                Context.isSendLog = Simulation.SimParamManager.jsonHome.sendDebugLog;
                Context.allowSendCount = Simulation.SimParamManager.jsonHome.sendDebugNum;
            }
            else
            {
                Context.isSendLog = false;
            }
        }

        /// <summary>
        /// Registers the handlers both flows share (continue, sync, exit, host change, ping
        /// metrics) and resets the session state; isHostPlayer chooses the starting role.
        /// </summary>
        private void Setup(bool isHostPlayer)
        {
            this.spClient.SetSystemDataResponse(15, new Client.CbSystemDataResponse(this.OnContinueResponse), false);
            this.spClient.SetDataResponse(0x64, new Client.CbDataResponse(this.OnWaitForSyncResponse), false);
            this.spClient.SetDataResponse(0x65, new Client.CbDataResponse(this.OnReadyForSyncResponse), false);
            this.spClient.SetDataResponse(0x66, new Client.CbDataResponse(this.OnExitContinueResponse), false);
            this.spClient.SetDataResponse(0x67, new Client.CbDataResponse(this.OnChangeHostResponse), false);
            this.spClient.SetDataResponse(0x69, new Client.CbDataResponse(this.OnPingMetricsResponse), false);
            this.IsMultiPlay = true;
            this.IsHostPlayer = isHostPlayer;
            this.IsEnableClose = false;
            this.IsEnableCancel = false;
            // Restarts joinAction from its first step.
            this.phase = 1;
            this.IsInvokeContinue = false;
            this.continueId = 0;
            this.isUpdateUserList = false;
        }

        /// <summary>
        /// Replaces any previous buffer with an ANSI copy of password and returns the character
        /// count as the property length.
        /// </summary>
        private short MakePasswordBuffer(string password)
        {
            this.ClearPasswordBuffer();
            short length = (short) password.Length;
            this.passwdBuf = Marshal.StringToHGlobalAnsi(password);
            return length;
        }

        /// <summary>
        /// Asks for up to four room members; UpdateRoomUsers handles the answer.
        /// </summary>
        private void QueryRoomUsers()
        {
            this.spClient.QueryRoomUsers(0, 0, 4, new Client.CbCmdResponse(this.UpdateRoomUsers));
        }

        /// <summary>
        /// Rebuilds roomUserList from the query answer: objnum consecutive SPS_RES_QUERY_DATA
        /// records, each read at dataPtr plus its index times the record size.
        /// </summary>
        private void UpdateRoomUsers(SPE_SPCL_CMD cmdNo, ref SPS_RECV_RES_UNION response, ref IntPtr dataPtr)
        {
            this.roomUserList.Clear();
            int dataSize = Marshal.SizeOf(typeof(SPS_RES_QUERY_DATA));
            for (int i = 0; i < response.QueryCmdRes.objnum; i++)
            {
                IntPtr ptr;
                if (IntPtr.Size == 8)
                {
                    ptr = new IntPtr(dataPtr.ToInt64() + (dataSize * i));
                }
                else
                {
                    ptr = new IntPtr(dataPtr.ToInt32() + (dataSize * i));
                }
                SPS_RES_QUERY_DATA data = (SPS_RES_QUERY_DATA) Marshal.PtrToStructure(ptr, typeof(SPS_RES_QUERY_DATA));
                SysDebug.Log(string.Format("Usr : {0:X8}", data.objSPID), new object[0]);
                this.roomUserList.Add(data.objSPID);
            }
            // Sorted so that the successor choice in OnLeaveUserResponse is the same on every
            // member.
            this.roomUserList.Sort();
            // Releases any WaitForSync waiting for the member list.
            this.isUpdateUserList = true;
        }

        /// <summary>
        /// Coroutine that pings every Interval seconds while the client is present and not in
        /// error. Each answered ping updates myPingMetrics and broadcasts it on 0x69 so every
        /// member can rank connections.
        /// </summary>
        private IEnumerator SurveyMetrics()
        {
            Utils.Log("SurveyMetrics Start.", new object[0]);
            this.myPingMetrics.userSpid = this.UserSPID;
            int metricsSize = Marshal.SizeOf(this.myPingMetrics);
            int metricsLoop = 0;
            bool metricsed = false;
            while ((this.spClient != null) && (this.spClient.NowPhase != Client.Phase.Error))
            {
                float sendTime = Time.realtimeSinceStartup;
                // Sends the current real time on 0x68 with a response callback; the callback reads
                // the echoed time back, and now minus that time is the round trip.
                if (this.spClient.SendData(this.UserSPID, this.DataChannel, 0x68, sendTime, Marshal.SizeOf(sendTime), SPE_MULTICAST_MODE.SPE_MULTICAST_ALL, new Client.CbDataResponse(delegate (int dataSize, ref IntPtr dataPtr) {
                    if ((dataPtr == IntPtr.Zero) || (dataSize < Marshal.SizeOf(typeof(float))))
                    {
                        // A missing or short echo still releases the wait below, without touching
                        // the statistics.
                        metricsed = true;
                        return;
                    }
                    float echoedSendTime = (float) Marshal.PtrToStructure(dataPtr, typeof(float));
                    float pingTime = Time.realtimeSinceStartup - echoedSendTime;
                    metricsLoop++;
                    // Running mean: with samples 0.2 and 0.4, the first gives 0.2 and the second
                    // gives 0.2 + (0.4 - 0.2) / 2 = 0.3.
                    this.myPingMetrics.aveTime += (pingTime - this.myPingMetrics.aveTime) / ((float) metricsLoop);
                    // 0 stands for "no sample yet", so the first sample sets both minTime and
                    // maxTime.
                    if ((this.myPingMetrics.minTime == 0f) || (this.myPingMetrics.minTime > pingTime))
                    {
                        this.myPingMetrics.minTime = pingTime;
                    }
                    if ((this.myPingMetrics.maxTime == 0f) || (this.myPingMetrics.maxTime < pingTime))
                    {
                        this.myPingMetrics.maxTime = pingTime;
                    }
                    // Shifts the history left and records whether this sample was over OverTime in
                    // bit 0; bits older than 32 samples drop out.
                    this.myPingMetrics.overFlag = (this.myPingMetrics.overFlag << 1) | ((pingTime > this.OverTime) ? 1u : 0u);
                    Utils.Log("MyPingMetrics Ping : {0} OverFlag : {1:X8}", new object[] { pingTime, this.myPingMetrics.overFlag });
                    this.spClient.SendDataInRoom(this.DataChannel, 0x69, this.myPingMetrics, metricsSize, SPE_MULTICAST_MODE.SPE_MULTICAST_ALL_GS, null);
                    metricsed = true;
                })))
                {
                    // Waits for the echo only when the send was accepted; a failed send skips
                    // straight to the interval wait.
                    metricsed = false;
                    while (!metricsed)
                    {
                        yield return null;
                    }
                }
                yield return new WaitForSeconds(this.Interval);
            }
            Utils.Log("SurveyMetrics Done.", new object[0]);
        }

        /// <summary>
        /// Solo continue over HTTP, with the request type picked by the competition flag. Success
        /// records this player as having continued; a finished ranking event sets AbortType
        /// instead, and without battle parameters nothing happens.
        /// </summary>
        private IEnumerator SendSoloContinue()
        {
            if (Simulation.SimParamManager.battleParameter != null)
            {
                Simulation.SimSeqHttpRequestBase request;
                if (Simulation.SimParamManager.battleParameter.isCompe)
                {
                    request = new Simulation.SimSeqHttpRequestCompeContinue();
                }
                else
                {
                    request = new Simulation.SimSeqHttpRequestQuestContinue();
                }
                // Polls each frame until the inner request reports done.
                while (!request.request.isDone)
                {
                    yield return null;
                }
                if (request.isSuccess)
                {
                    this.InvokeContinueSPID = this.UserSPID;
                    this.IsInvokeContinue = true;
                }
                else if (request.resCode == ResCode.RANKING_EVENT_QUEST_FINISH)
                {
                    this.AbortType = AbortTypeEnum.ABORT_RANKING;
                }
            }
        }

        /// <summary>
        /// Proposes serial continueId + 1 to the game server; continueId itself changes only when
        /// OnContinueResponse accepts a higher serial.
        /// </summary>
        private void SendMultiContinue()
        {
            PacketContinue packet = new PacketContinue();
            packet.serialId = this.continueId + 1;
            if (!this.spClient.SendSystemData(14, packet, Marshal.SizeOf(packet), SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS_GS, null))
            {
                this.OnError(0);
            }
        }

        /// <summary>
        /// Repeats this player's exit announcement every second while IsExitContinue stays true, so
        /// late or lost messages are covered.
        /// </summary>
        private IEnumerator SendExitContinue()
        {
            while (this.IsExitContinue)
            {
                this.SpClient.SendDataInRoom(this.DataChannel, 0x66, this.UserSPID, Marshal.SizeOf(this.UserSPID), SPE_MULTICAST_MODE.SPE_MULTICAST_ALL, null);
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Shows one room slot from the room's user property: an empty slot (userId 0) waits, a
        /// taken one shows the member's name, figures, degree and hunter. True when the slot is taken.
        /// </summary>
        public static unsafe bool UpdateMemberInfo(PacketUserProperty prop, Simulation.SimUIQuestRoomMember member)
        {
            if (prop.userId == 0)
            {
                member.waiting = true;
                member.showParameter = false;
                member.playerName = string.Empty;
                member.hunterModel.Clear();
                return false;
            }
            member.waiting = false;
            member.showParameter = true;
            // nameLen is capped at the buffer size, so a nameLen of 50 decodes only the 40 bytes
            // the buffer holds.
            member.playerName = System.Text.Encoding.UTF8.GetString((byte*) prop.userName, Math.Min((int) prop.nameLen, maxUserNameSize));
            member.level = (int) prop.level;
            member.totalPower = (int) prop.totalPower;
            member.power = (int) prop.attack;
            member.hp = (int) prop.hp;
            member.rank = prop.hunterRank;
            Simulation.SimJsonDegreeData degree = new Simulation.SimJsonDegreeData();
            // Same cap for the degree name: at most maxDegreeNameSize bytes are decoded.
            degree.name = System.Text.Encoding.UTF8.GetString((byte*) prop.degree.degreeName, Math.Min((int) prop.degree.nameLen, maxDegreeNameSize));
            degree.rarity = prop.degree.rarity;
            degree.category = prop.degree.category;
            member.degree.Setup(degree);
            member.hunterModel.Setup(prop.gearWeapon, prop.gearHead, prop.gearBody, prop.gearArm, prop.gender, prop.face);
            return true;
        }
    }
}
