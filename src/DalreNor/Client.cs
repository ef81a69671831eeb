/*
 * Wraps the native network library (the static Braneto calls) in a client that the caller polls.
 * Initialize sizes and allocates the library work area from the static Context settings, picks a
 * Matching or Login connector, and routes a Distributor's four response events to callback pools.
 * The caller then calls Dispatch repeatedly: each call runs receive processing and moves the Phase
 * state machine from Start through Connect and Distribution to Logout and Offline, or to Error.
 * Once a distributor is joined, the request methods forward to the Distributor and store the
 * caller's callback under the returned ticket, packet id or command id. The private On*Response
 * handlers look that callback up when the reply arrives, and Dispose tears everything down so
 * Initialize can run again.
 */
using System;
using System.Net;
using System.Collections.Generic;
using Dorbetor;
using Dorbetor.BranetoDef;
using DRAROTEC;

namespace DalreNor
{
	/// <summary>
	/// 接続情報一式
	/// </summary>
	public static class Context
	{
		#region Ｐｕｂｌｉｃ　Ｇｙｏｕｒｉ　＆　Ｌｏｃａｌ　ＦＩＲ
		/// <summary>接続先IPアドレス</summary>
		public static string matchAddr				= "127.0.0.1";
		/// <summary>MJに送信するイベントバッファのサイズ</summary>
		public static int	matchEvtBufSize			= 128;
		/// <summary>MJに送信する大データバッファのサイズ</summary>
		public static int	matchLargeBufNum		= 4;
		/// <summary>MJのヒープサイズ</summary>
		public static int	matchHeapSize			= 1024;
		/// <summary>MJの受信バッファサイズ</summary>
		public static int	matchRecvSize			= 128;
		/// <summary>接続先ポート番号</summary>
		public static ushort matchPort				= 5000;
		/// <summary>MJのタイムアウト時間(秒)</summary>
		public static ushort matchTimeOut			= 15;

		/// <summary>接続先IPアドレス</summary>
		public static string loginAddr				= "127.0.0.1";
		/// <summary>LSMに送信するイベントバッファのサイズ</summary>
		public static int	loginEvtBufSize			= 128;
		/// <summary>LSMに送信する大データバッファのサイズ</summary>
		public static int	loginLargeBufNum		= 4;
		/// <summary>LSMのヒープサイズ</summary>
		public static int	loginHeapSize			= 1024;
		/// <summary>LSMの受信バッファサイズ</summary>
		public static int	loginRecvSize			= 128;
		/// <summary>接続先ポート番号</summary>
		public static ushort loginPort				= 5000;
		/// <summary>LSMのタイムアウト時間(秒)</summary>
		public static ushort loginTimeOut			= 15;
		/// <summary>ユーザ名</summary>
		public static string loginName				= "branetouser";
		/// <summary>パスワード</summary>
		public static string loginPass				= "password";
		/// <summary>認証属性</summary>
		public static string loginAttr				= "";

		/// <summary>アプリ接続先IPアドレス</summary>
		public static string hostAddr				= "127.0.0.1";
		/// <summary>App送信時に使用するバッファのサイズ</summary>
		public static int	appSendSize				= 1024;
		/// <summary>App受信時に使用するバッファのサイズ</summary>
		public static int	appRecvSize				= 4096;
		/// <summary>URLにつなげるのに必要なサーバのリスト</summary>
		public static int[] appUseChList
			= {
				16,
				18,
			};
		/// <summary>Appのタイムアウト時間(秒)</summary>
		public static ushort joinTimeOut			= 30;
		/// <summary>Ａｐｐデータログ送信回数</summary>
		public static ushort totalSendNum			= 10;

		/// <summary>送信時に指定する平均ビットレート(bps)</summary>
		public static int	averageSBR				= 24000;
		/// <summary>送信時に指定する平均パケット頻度(pps)</summary>
		public static int	averageSPS				= 200;
		/// <summary>受信時に指定する平均ビットレート(bps)</summary>
		public static int	averageRBR				= 24000;
		/// <summary>受信時に指定する平均パケット頻度(pps)</summary>
		public static int	averageRPS				= 200;
		/// <summary>トランスポートプロトコル指定</summary>
		public static short	useTransport			= 0;

		/// <summary>空データを送信するリトライ回数</summary>
		public static int	keepAliveRetryCount		= 3;
		/// <summary>空データを送信する送信インターバル(秒)（０は無効）</summary>
		public static int	keepAliveSendInterval	= 3;
		/// <summary>空データを送信する受信インターバル(秒)（０は無効）</summary>
		public static int	keepAliveRecvInterval	= 3;
		/// <summary>Pingのタイムオーバー時間(ミリ秒)</summary>
		public static int	pingTimeOut				= 10000;
		/// <summary>Pingのリトライ回数</summary>
		public static ushort pingMaxRetryCount		= 3;
		/// <summary>Pingを送るポート番号</summary>
		public static ushort pingPort				= 6000;

		/// <summary>Pingを使用する時はtrueを指定する</summary>
		public static bool	usePing					= false;
		/// <summary>MJを使用する時はtrueを指定する</summary>
		public static bool	useMatchSrv				= true;
		/// <summary>暗号化を使用する時はtrueを指定する</summary>
		public static bool  useCrypt				= true;
		/// <summary>Nagleアルゴリズムを有効にする時はtrueを指定する</summary>
		public static bool  useNagle				= false;
		/// <summary>送信許可カウント（２以上では送信キューへ貯めない）</summary>
		public static int allowSendCount			= 1;
		/// <summary>ログ出力機能を有効にする時はtrueを指定する</summary>
		public static bool  isSendLog				= false;

		/// <summary>RSA512公開鍵（プレースホルダ）</summary>
		public static byte[] rsa512PubKey
			= new byte[80];
		#endregion
	}

	/// <summary>
	/// CS版クライアントクラス
	/// </summary>
	public class Client : IDisposable
	{
		#region Ｐｕｂｌｉｃ　Ｇｙｏｕｒｉ
		/// <summary>現在の通信フェーズ</summary>
		public Phase NowPhase									// 現在のフェーズ
		{
			// Starts as Error and becomes Start only when Initialize succeeds. While the client is
			// not initialized, Dispatch returns Offline instead of this value.
			get { return phase; }
		}
		/// <summary>配信サーバのスペシャルオブジェクトID</summary>
		public uint DistSPID									// 配信サーバのSPID
		{
			// Like the other SPID properties, this yields 0 when distributor is null, which is
			// before Initialize or after Dispose. IsJoinedDistributor treats a 0 here as not
			// joined.
			get { return distributor != null ? distributor.DistSPID : 0; }
		}
		/// <summary>ロビーオブジェクトのスペシャルオブジェクトID</summary>
		public uint LobbySPID									// ロビーオブジェクトのSPID
		{
			get { return distributor != null ? distributor.LobbySPID : 0; }
		}
		/// <summary>ルームオブジェクトのスペシャルオブジェクトID</summary>
		public uint RoomSPID									// ルームオブジェクトのSPID
		{
			get { return distributor != null ? distributor.RoomSPID : 0; }
		}
		/// <summary>ユーザオブジェクトのスペシャルオブジェクトID</summary>
		public uint UserSPID									// ユーザオブジェクトのSPID
		{
			get { return distributor != null ? distributor.UserSPID : 0; }
		}
		/// <summary>最後に発生したエラーＩＤ</summary>
		public SPE_ERRCODE LastError							// 最後に発生したエラー
		{
			// Queried from the static library call on each read, so the value is not kept per
			// Client instance.
			get { return Braneto.spcsGetLastErr(); }
		}
		/// <summary>最後に受信したコマンドの返却値</summary>
		public int LastResCode									// 最後に受信したコマンドの返却値
		{
			get { return distributor != null ? distributor.LastResCode : 0; }
		}
		/// <summary>ロビーと繋がっているかどうか</summary>
		public bool IsJoinedDistributor							// 配信サーバ参加中かどうか
		{
			// Every request method below checks this first and returns false while it is false.
			// None of them can send until the distributor reports a nonzero SPID.
			get { return DistSPID != 0; }
		}

		/// <summary>通信ライブラリーの初期化メソッド</summary>
		///! Contextクラスを設定してからこのメソッドをコールすること。
		public bool Initialize(uint distSPID = 0)
		{
			// A second call while already initialized does nothing and still returns true. Call
			// Dispose first to run setup again with changed Context values.
			if(!initialized)
			{
				int RecvLargeBufNumValue;
				int RecvHeapsValue;
				int sizeVal;
				
				// Ends any earlier library session before spcsInit runs again.
				Braneto.spcsExit();
				
				// The receive large-buffer count and heap count are derived from the expected
				// average receive bitrate and packet rate. The work-area size is then derived from
				// those two counts, so changing averageRBR or averageRPS changes the allocation.
				RecvLargeBufNumValue = Braneto.SPCSM_CALC_RECV_LBNUM(Context.averageRBR, Context.averageRPS);
				RecvHeapsValue = Braneto.SPCSM_CALC_RECV_HEAPS(Context.averageRBR, Context.averageRPS);
				sizeVal = Braneto.SPCSM_CALC_BWORK_SIZE(RecvLargeBufNumValue, RecvHeapsValue);
				// The work area belongs to this client and is released only in Dispose. The
				// failure returns below leave initialized false.
				workPtr = Utils.Malloc(sizeVal);
				if(workPtr == IntPtr.Zero)
				{
					phase = Phase.Error;
					return false;
				}
				SPE_RETCODE ret = Braneto.spcsInit(workPtr, sizeVal, RecvLargeBufNumValue, RecvHeapsValue, 0);
				// On failure the phase becomes Error and the library's last error is logged, so
				// Dispatch will not advance.
				if(ret != SPE_RETCODE.SPE_OK)
				{
					Utils.Log("Error : spcsInit() " + Braneto.spcsGetLastErr());
					phase = Phase.Error;
					return false;
				}

				// No-delay mode is requested only when useNagle is false. With useNagle true, the
				// library's default is left in place.
				if(!Context.useNagle && Braneto.spcsSetTcpNodelayMode() != SPE_RETCODE.SPE_OK)
				{
					Utils.Log("Error : spcsSetTcpNodelayMode() " + Braneto.spcsGetLastErr());
					phase = Phase.Error;
					return false;
				}

				// useMatchSrv chooses which IConnector implementation does the Connect phase. That
				// phase must deliver the user SPID and the distributor list to Dispatch.
				if(Context.useMatchSrv)
				{
					connector = new Matching();
				}
				else
				{
					connector = new Login();
				}

				distributor = new Distributor();		// distribute
				// The distributor's events go to the private On*Response methods, which look up
				// the pooled callbacks. They are attached here on each Initialize because Dispose
				// drops the distributor object.
				distributor.onCmdResponse += OnCmdResponse;
				distributor.onEvtResponse += OnEvtResponse;
				distributor.onDataResponse += OnDataResponse;
				distributor.onSystemDataResponse += OnSystemDataResponse;

				phase = Phase.Start;
				// Stored so GetSuitableDistributor can prefer the distributor with this SPID over
				// the least loaded one.
				matchSPID = distSPID;
				initialized = true;
			}
			return true;
		}

		/// <summary>通信フェーズ更新</summary>
		/// <remarks>何らかのメソッドをコールすることで送信を行い、このメソッドをコールすることで受信処理を行う。</remarks>
		public Phase Dispatch()
		{
			if(!initialized)
			{
				// Returns Offline without calling the library when Initialize has not succeeded.
				return Phase.Offline;
			}

			// Receive processing runs once per call, before the phase step, so replies and
			// callbacks only progress while the caller keeps calling Dispatch.
			Braneto.spcsExecRecvServer();

			switch(phase)
			{
			case Phase.Start:
							// The connector is disposed and then initialized again, so the Connect
							// phase always starts from a freshly set-up connector.
							connector.Dispose();
							if(!connector.Initialize())
							{
								phase = Phase.Error;
							}
							else
							{
								phase = Phase.Connect;
							}
							break;

			case Phase.Connect:
							// Execute returns -1 on failure and 1 when the distributor list is
							// ready. Any other value keeps the phase at Connect, so the next
							// Dispatch polls it again.
							int result = connector.Execute();
							if(result == -1)
							{
								phase = Phase.Error;
							}
							else if(result == 1)
							{
								// The distributor is reset, then joined to the chosen list entry
								// with the user SPID obtained during Connect. If no entry is
								// usable, for example when the list count is 0, the phase becomes
								// Error.
								distributor.Dispose();
								int index = GetSuitableDistributor(connector.DistInfos, connector.DistCount);
								if(index < 0)
								{
									phase = Phase.Error;
								}
								else if(!distributor.Initialize(connector.UserSPID, ref connector.DistInfos[index]))
								{
									phase = Phase.Error;
								}
								else
								{
									phase = Phase.Distribution;
								}
							}
							break;

			case Phase.Distribution:
							// Any status other than Error or Ok leaves the phase at Distribution,
							// so Execute is polled on every Dispatch until the session ends.
							switch(distributor.Execute())
							{
							case Distributor.Status.Error:	phase = Phase.Error;	break;
							case Distributor.Status.Ok:		phase = Phase.Logout;	break;
							}
							break;

			// Logout lasts exactly one Dispatch call before becoming Offline.
			case Phase.Logout:
							phase = Phase.Offline;
							break;

			// Offline and Error are final, since nothing here moves out of them. Recovering needs
			// Dispose followed by Initialize.
			case Phase.Offline:
			case Phase.Error:
							break;
			}
			return phase;
		}
		#endregion

		#region Ｐｒｉｖａｔｅ　ＦＩＲ
		/// <summary>通信フェーズ</summary>
		public enum Phase
		{
			Start,				// 開始
			Connect,			// 接続
			Distribution,		// 配信
			Logout,				// ログアウト
			Offline,			// オフライン成功
			Error,				// エラー
		}
		private Phase phase = Phase.Error;						// 現在のフェーズ
		private IntPtr workPtr;									// ワークエリアへのポインタ
		private IConnector connector;							// ConnectorインターフェイスのDI
		private Distributor distributor;						// Distributorクラスの参照
		// Distributorから受け取るレスポンス処理過程で使用予定のプロパティ一式。
		private CbPool<ushort, CbCmdResponse> cbCmdPool = new CbPool<ushort, CbCmdResponse>();
		/// <summary>
		/// Each pool's key matches what its response carries. cbCmdPool uses the request ticket,
		/// cbEvtPool the event command number, cbDataPool the packet header id and cbSystemDataPool
		/// the system header command id.
		/// </summary>
		private CbPool<SPE_SPCL_CMD, CbEvtResponse> cbEvtPool = new CbPool<SPE_SPCL_CMD, CbEvtResponse>();
		private CbPool<int, CbDataResponse> cbDataPool = new CbPool<int, CbDataResponse>();
		private CbPool<uint, CbSystemDataResponse> cbSystemDataPool = new CbPool<uint, CbSystemDataResponse>();
		private uint matchSPID;
		/// <summary>
		/// Set only after every Initialize step succeeds and cleared by Dispose. It gates both
		/// Initialize and Dispatch.
		/// </summary>
		private bool initialized;
		#endregion

		#region Ｐｕｂｌｉｃ　ＦＩＲ
		/// <summary>コマンドレスポンスのデリゲートの定義（エラーまたは目的値）</summary>
		public delegate void CbCmdResponse(SPE_SPCL_CMD cmdNo, ref SPS_RECV_RES_UNION response, ref IntPtr dataPtr);
		/// <summary>イベントレスポンスのデリゲートの定義</summary>
		public delegate void CbEvtResponse(SPE_SPCL_CMD cmdNo, ref SPS_RECV_EVT_DATA response);
		/// <summary>データレスポンスのデリゲートの定義</summary>
		public delegate void CbDataResponse(int dataSize, ref IntPtr dataPtr);
		/// <summary>システムデータレスポンスのデリゲートの定義</summary>
		public delegate void CbSystemDataResponse(
			uint version,
			ref IntPtr dataPtr);

		/// <summary>
		/// Uses Set rather than Add. Registering again for the same command replaces the existing
		/// handler and its isOnce flag instead of queuing a second one.
		/// </summary>
		public void SetEvtResponse(SPE_SPCL_CMD cmdNo, CbEvtResponse cbResponse, bool isOnce = true)
		{
			cbEvtPool.Set(cmdNo, cbResponse, isOnce);
		}

		/// <summary>
		/// Same replace-on-duplicate rule as SetEvtResponse, keyed by packet id. Pass isOnce false
		/// to keep the handler for every packet with this id.
		/// </summary>
		public void SetDataResponse(int id, CbDataResponse cbResponse, bool isOnce = true)
		{
			cbDataPool.Set(id, cbResponse, isOnce);
		}

		/// <summary>
		/// Same replace-on-duplicate rule, keyed by the system command id.
		/// </summary>
		public void SetSystemDataResponse(uint cmdId, CbSystemDataResponse cbResponse, bool isOnce = true)
		{
			cbSystemDataPool.Set(cmdId, cbResponse, isOnce);
		}

		/// <summary>
		/// Every ticket-based request follows this pattern. The Distributor call returns a nonzero
		/// ticket when the request was issued, and only then is the callback stored under that
		/// ticket. Add's default isOnce of true makes it fire once. A 0 ticket, or no joined
		/// distributor, returns false and drops the callback.
		/// </summary>
		public bool CreateLobby(CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.CreateLobby();
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool JoinLobby(uint lobbySPID, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.JoinLobby(lobbySPID);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}
		
		public bool LeaveLobby(CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.LeaveLobby();
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}
		
		public bool CreateRoom(uint roomAttr, byte gsType, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.CreateRoom(roomAttr, gsType);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool JoinRoom(uint roomSPID, string password, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.JoinRoom(roomSPID, password);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool LeaveRoom(CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.LeaveRoom();
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool CreateJoinRoom(ref SPS_QUERYPARAM qparam, ref SPS_CREATEPARAM cparam, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.CreateJoinRoom(ref qparam, ref cparam);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool QueryDistributorLobbies(uint maskAttr, uint compAttr, int maxNum, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.Query(
					(int)SPE_QUERYTARGET.DISTRIBUTOR_LOBBY,
					DistSPID,
					maxNum,
					maskAttr,
					compAttr);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool QueryRoomUsers(uint maskAttr, uint compAttr, int maxNum, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.Query(
					(int)SPE_QUERYTARGET.LOBBY_USER,
					RoomSPID,
					maxNum,
					maskAttr,
					compAttr);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Unlike the other requests, a callback is always registered here, even when cbResponse is
		/// null, because the wrapper must record the game server SPID.
		/// </summary>
		public bool QueryGameServer(uint roomSPID, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.QueryGameServer(roomSPID);
				if(ticket != 0)
				{
					cbCmdPool.Add(
						ticket, 
						delegate(SPE_SPCL_CMD cmdNo, ref SPS_RECV_RES_UNION response, ref System.IntPtr dataPtr)
						{
							// Only the first returned object is used, and with objnum 0 the stored
							// GsSPID is left unchanged. The SPID is saved before the caller's
							// callback runs, so that callback can already send system data to it.
							if(response.QueryCmdRes.objnum >= 1)
							{
								distributor.GsSPID = response.QueryCmdRes.data.objSPID;
							}

							if(cbResponse != null)
							{
								cbResponse(cmdNo, ref response, ref dataPtr);
							}
						},
						true);
					return true;
				}
			}
			return false;
		}

		public bool SetAttribute(uint destSPID, uint attr, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.SetAttribute(destSPID, attr);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool GetAttribute(uint destSPID, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.GetAttribute(destSPID);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool SetProperty32(uint destSPID, ref SPS_PROP_DATA32[] items, int count, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.SetProperty32(destSPID, ref items, count);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool SetProperty64(uint destSPID, ref SPS_PROP_DATA64[] items, int count, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.SetProperty64(destSPID, ref items, count);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool GetProperty(uint destSPID, ref byte items, int count, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.GetProperty(destSPID, ref items, count);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		public bool GatherProperty(int propType, ref uint[] spidList, CbCmdResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				ushort ticket = distributor.GatherProperty(propType, ref spidList);
				if(ticket != 0)
				{
					if(cbResponse != null)
					{
						cbCmdPool.Add(ticket, cbResponse);
					}					
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Data callbacks are keyed by packet id, not by a ticket, and are added rather than
		/// replaced. Sending the same id twice therefore queues two one-shot callbacks. A reply
		/// with that id consumes whichever one Find reaches first, which after removals is not
		/// necessarily the older one.
		/// </summary>
		public bool SendData(uint destSPID, int chno, int id, object data, int dataSize, SPE_MULTICAST_MODE mmode, CbDataResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				if(distributor.SendData(destSPID, chno, id, data, dataSize, mmode))
				{
					if(cbResponse != null)
					{
						cbDataPool.Add(id, cbResponse);
					}
					return true;
				}
			}
			return false;
		}

		public bool SendDataInLobby(int chno, int id, object data, int dataSize, SPE_MULTICAST_MODE mmode, CbDataResponse cbResponse = null)
		{
			return SendData(LobbySPID, chno, id, data, dataSize, mmode, cbResponse);
		}
		
		public bool SendDataInRoom(int chno, int id, object data, int dataSize, SPE_MULTICAST_MODE mmode, CbDataResponse cbResponse = null)
		{
			return SendData(RoomSPID, chno, id, data, dataSize, mmode, cbResponse);
		}
		
		public bool SendDataToUser(uint destSPID, uint targetSPID, int chno, int id, object data, int dataSize, CbDataResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				if(distributor.SendDataToUser(destSPID, targetSPID, chno, id, data, dataSize))
				{
					if(cbResponse != null)
					{
						cbDataPool.Add(id, cbResponse);
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sends to the game server SPID stored by QueryGameServer's response handler, so that
		/// query's reply must have arrived before this overload is used.
		/// </summary>
		public bool SendSystemData(uint cmdId, object data, int dataSize, SPE_MULTICAST_MODE mmode, CbSystemDataResponse cbResponse = null)
		{
			return SendSystemData(
				distributor.GsSPID,
				cmdId, 
				data, 
				dataSize, 
				mmode, 
				cbResponse);
		}

		/// <summary>
		/// System-data callbacks are keyed by cmdId and added, so repeated sends with one cmdId
		/// queue several one-shot callbacks.
		/// </summary>
		public bool SendSystemData(uint destSPID, uint cmdId, object data, int dataSize, SPE_MULTICAST_MODE mmode, CbSystemDataResponse cbResponse = null)
		{
			if(IsJoinedDistributor)
			{
				if(distributor.SendSystemData(destSPID, cmdId, data, dataSize, mmode))
				{
					if(cbResponse != null)
					{
						cbSystemDataPool.Add(cmdId, cbResponse);
					}
					return true;
				}
			}
			return false;
		}
		
		public bool StartPing()
		{
			if(IsJoinedDistributor)
			{
				return distributor.StartPing();
			}
			return false;
		}

		/// <summary>
		/// Steps run in this order: leave the distributor, end the library session, drop every
		/// pending callback, then free the work area, connector and distributor. On a client that
		/// was never initialized, it only calls spcsExit and resets the empty pools.
		/// </summary>
		public void Dispose()
		{
			if(DistSPID != 0)	// 配信サーバに参加中であればMJに接続されていないためMatching.LeaveDistributor は使えない
			{
				distributor.LeaveDistributor();
			}
			Braneto.spcsExit();

			cbCmdPool.Clear();
			cbEvtPool.Clear();
			cbDataPool.Clear();
			cbSystemDataPool.Clear();
			if(workPtr != IntPtr.Zero)
			{
				Utils.Free(workPtr);
				workPtr = IntPtr.Zero;
			}

			if(connector != null)
			{
				connector.Dispose();
				connector = null;
			}
		
			if(distributor != null)
			{
				distributor.Dispose();
				distributor = null;
			}

			initialized = false;
		}
		#endregion

		#region Ｐｒｉｖａｔｅ　Ｇｙｏｕｒｉ
		/// <summary>接続先の配信サーバを選択（指定SPID優先、なければ最も空いているもの）</summary>
		private int GetSuitableDistributor(SPS_RECV_LOGIN_DIST_RES[] distInfos, int count)
		{
			// Returns the first entry whose SPID equals matchSPID at once. Otherwise it returns
			// the entry with the lowest numofusers/maxusers ratio, the earliest on ties. For
			// example, ratios 0.1 (10/100), 0.25 (5/20) and 0.05 (10/200) give index 2. A count of
			// 0 returns -1.
			int index = -1;
			float minRate = 1f;
			for(int i = 0; i < count; ++i)
			{
				if(distInfos[i].distributorSPID == matchSPID)
				{
					return i;
				}

				// The index < 0 test makes the first entry a candidate even when its ratio is 1 or
				// more. A full server can therefore still be chosen when no other entry is
				// emptier.
				float rate = (float)distInfos[i].numofusers / (float)distInfos[i].maxusers;
				if(index < 0 || rate < minRate)
				{
					minRate = rate;
					index = i;
				}
			}
			return index;
		}

		/// <summary>配信サーバ情報のダンプ</summary>
		[System.Diagnostics.Conditional("DRAROTEC_DEBUG")]
		private void DumpDistributorInfo(int index, ref SPS_RECV_LOGIN_DIST_RES info)
		{
			// Calls to this method are removed at compile time unless DRAROTEC_DEBUG is defined.
			Utils.Log("------------------");
			Utils.Log("Index [{0}]", index);
			Utils.Log("Distributor SPID : {0:X8}", info.distributorSPID);
			// The raw address value is passed to IPAddress as a long, and both ports are converted
			// from network byte order before printing.
			Utils.Log("Distributor Addr : {0}", new IPAddress((long)info.distributorIPAddr).ToString());
			Utils.Log("Distributor Attr : {0:X8}", info.distributorAttr);
			Utils.Log("UDP Port : {0}", Utils.NetworkToHost(info.udpPort));
			Utils.Log("TCP Port : {0}", Utils.NetworkToHost(info.tcpPort));
			Utils.Log("Num of Users : {0}", info.numofusers);
			Utils.Log("Max Users : {0}", info.maxusers);
		}

		private bool OnCmdResponse(ushort ticket, SPE_SPCL_CMD cmdNo, ref SPS_RECV_RES_UNION response, ref IntPtr dataPtr)
		{
			// Returns false when no callback is pooled for this ticket.
			int index = cbCmdPool.Find(ticket);
			if(index >= 0)
			{
				// The action is read into a local before Back, because Back nulls the entry's
				// action and may move another entry into this index. Removing before invoking also
				// lets the callback register new entries without finding its own spent one.
				CbCmdResponse action = cbCmdPool[index].action;
				if(cbCmdPool[index].isOnce)
				{
					cbCmdPool.Back(index);
				}
				action(cmdNo, ref response, ref dataPtr);
				return true;
			}
			return false;
		}

		private bool OnEvtResponse(SPE_SPCL_CMD cmdNo, ref SPS_RECV_EVT_DATA response)
		{
			// Event handlers are found by command number. Entries with isOnce false stay for later
			// events of the same command.
			int index = cbEvtPool.Find(cmdNo);
			if(index >= 0)
			{
				CbEvtResponse action = cbEvtPool[index].action;
				if(cbEvtPool[index].isOnce)
				{
					cbEvtPool.Back(index);
				}
				action(cmdNo, ref response);
				return true;
			}
			return false;
		}

		private bool OnDataResponse(ref Distributor.PacketHeader header, ref IntPtr dataPtr)
		{
			// Only the header's dataSize reaches the callback; the id that selected it is not
			// passed on.
			int index = cbDataPool.Find(header.id);
			if(index >= 0)
			{
				CbDataResponse action = cbDataPool[index].action;
				if(cbDataPool[index].isOnce)
				{
					cbDataPool.Back(index);
				}
				action(header.dataSize, ref dataPtr);
				return true;
			}
			return false;
		}

		private bool OnSystemDataResponse(ref Distributor.SystemPacketHeader header, ref IntPtr dataPtr)
		{
			// The callback receives the header's version, not its cmdId.
			int index = cbSystemDataPool.Find(header.cmdId);
			if(index >= 0)
			{
				CbSystemDataResponse action = cbSystemDataPool[index].action;
				if(cbSystemDataPool[index].isOnce)
				{
					cbSystemDataPool.Back(index);
				}
				action(header.version, ref dataPtr);
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Entries in [0, useCount) are live, and entries past useCount are spare CbInfo objects
		/// kept for reuse. Repeated add and remove cycles therefore reuse objects instead of
		/// creating new ones.
		/// </summary>
		private class CbPool<S, T>
			where S : struct
			where T : class
		{
			/// <summary>配信結果アクション処理（エラーまたは目的値）</summary>
			public class CbInfo
			{
				public S id;
				public T action;
				public bool isOnce;

				public CbInfo(S id, T action, bool isOnce)
				{
					this.id = id;
					this.action = action;
					this.isOnce = isOnce;
				}
			}

			private int useCount;
			private List<CbInfo> queue = new List<CbInfo>();

			/// <summary>
			/// Does not check the live range, so callers pass an index returned by Find.
			/// </summary>
			public CbInfo this[int index]
			{
				get
				{
					return queue[index];
				}
			}

			public void Add(S id, T action, bool isOnce = true)
			{
				// A new CbInfo is created only when every stored object is live. Otherwise the
				// first spare object is overwritten.
				if(queue.Count == useCount)
				{
					queue.Add(new CbInfo(id, action, isOnce));
				}
				else
				{
					// 未使用メモリの再利用
					CbInfo info = queue[useCount];
					info.id = id;
					info.action = action;
					info.isOnce = isOnce;
				}

				++useCount;
			}

			public void Set(S id, T action, bool isOnce = true)
			{
				int index = Find(id);
				if(index >= 0)
				{
					CbInfo info = queue[index];
					info.action = action;
					info.isOnce = isOnce;
				}
				else
				{
					Add(id, action, isOnce);
				}
			}

			/// <summary>
			/// Example: with live entries [A,B,C] and useCount 3, Back(0) leaves useCount 2 and
			/// queue [C,B,A]. C fills the hole and A becomes a spare, so the order of live entries
			/// changes.
			/// </summary>
			public void Back(int index)
			{
				CbInfo info = queue[index];
				// The action is nulled so a spare slot does not keep the delegate reachable.
				info.action = null;
				--useCount;
				// 未使用メモリを末尾に入れる
				queue[index] = queue[useCount];
				queue[useCount] = info;
			}

			public void Clear()
			{
				// Every action is nulled, but the objects and their ids stay in the list as
				// spares. Resetting useCount alone hides them from Find.
				for(int i = 0; i < queue.Count; ++i)
				{
					queue[i].action = null;
				}
				useCount = 0;
			}

			public int Find(S id)
			{
				// Searches only the live range, comparing struct keys with Equals, and returns the
				// lowest matching index or -1.
				return queue.FindIndex(
					0,
					useCount,
					(CbInfo _info) => id.Equals(_info.id));
			}
		}
	}
}
