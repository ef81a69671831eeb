/*
 * Runs a non-blocking login through the Braneto native library as a phase machine. The caller
 * calls Initialize once, then calls Execute on each tick until it returns 1 or -1. Initialize
 * allocates the receive, work and optional crypt buffers and configures the library. The Start
 * phase of Execute then issues spcsLogin, which sets the native handle. While the handle is set,
 * each Execute polls events first, and an abort there ends in Error; only if the phase is
 * unchanged does it poll the login response, which on success copies distributor entries into
 * distInfos and releases the handle.
 */
using System;
using System.Runtime.InteropServices;
using Dorbetor;
using BranetoDef = Dorbetor.BranetoDef;

namespace DalreNor
{
	/// <summary>
	/// BranetoLibを使用したログインクラス。
	/// ゲームの運営に応じて変更してください。
	/// </summary>
	public class Login : IDisposable, IConnector
	{
		#region constants
		/// <summary>
		/// Start sends the login on the next Execute and Negotiation waits for the reply. Success
		/// and Error are final because Execute takes no action in them.
		/// </summary>
		public enum Phase
		{
			Start,			// 接続開始
			Negotiation,	// 接続試行中
			Success,		// 接続成功
			Error,			// 接続失敗
		}
		#endregion

		#region privates
		/// <summary>
		/// workPtr is sized by SPCSM_CALC_AWORK_SIZE and handed to spcsSetWorkInfo. recvPtr
		/// receives event payloads in PollingEvent. cryptPtr is allocated only when
		/// Context.useCrypt is true, so it may stay zero.
		/// </summary>
		private IntPtr workPtr = IntPtr.Zero;
		private IntPtr recvPtr = IntPtr.Zero;
		private IntPtr cryptPtr = IntPtr.Zero;
		/// <summary>
		/// Set only when every step of Initialize succeeds and cleared by Dispose; Execute returns
		/// -1 while it is false.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Fixed at 64 entries, and PollingResponse clamps the server's distributor count to this
		/// length. A reply listing 70 distributors fills indices 0 to 63, and DistCount then
		/// reports 64.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		private Dorbetor.BranetoDef.SPS_RECV_LOGIN_DIST_RES[] distInfos = new Dorbetor.BranetoDef.SPS_RECV_LOGIN_DIST_RES[64];
		/// <summary>
		/// Native login handle. It is set by spcsLogin and cleared to zero once the response is
		/// freed or an abort event arrives. The polling methods do nothing while it is zero.
		/// </summary>
		private IntPtr handle = IntPtr.Zero;
		/// <summary>
		/// Filled by spcsGetLoginResponse. UserSPID and DistCount read it, so they hold default
		/// values until a response has been read.
		/// </summary>
		private Dorbetor.BranetoDef.SPS_RECV_LOGIN_RES response = new Dorbetor.BranetoDef.SPS_RECV_LOGIN_RES();
		/// <summary>
		/// Populated by spcsSetWorkInfo during Initialize and later passed to spcsSetLoginInfo, so
		/// Initialize must succeed before the Start phase runs.
		/// </summary>
		private Dorbetor.BranetoDef.SPS_INIT_CONNECTION param = new Dorbetor.BranetoDef.SPS_INIT_CONNECTION();
		/// <summary>
		/// Starts as Error, so NowPhase reads Error until Initialize succeeds and sets Start.
		/// </summary>
		private Login.Phase phase = Phase.Error;
		#endregion

		///	<summary>
		///	コンストラクタ
		///	</summary>
		public Login()
		{
		}

		/// <summary>
		/// 現在のフェーズを取得する
		/// </summary>
		public Phase NowPhase { get { return phase; } }

		/// <summary>
		/// 自身のユーザーSPIDを取得する
		/// </summary>
		public uint UserSPID { get { return response.userSPID; } }

		/// <summary>
		/// ディストリビュータの総数を取得する
		/// </summary>
		public int DistCount { get { return response.numDistributor; } }

		/// <summary>
		/// ディストリビュータ情報を取得する
		/// </summary>
		public Dorbetor.BranetoDef.SPS_RECV_LOGIN_DIST_RES[] DistInfos { get { return distInfos; } }

		///	<summary>
		///	初期化(1回だけ呼ばれる)
		///	</summary>
		///	<returns>true:成功、false:失敗</returns>
		public bool Initialize()
		{
			int awSize;

			if (initialized)
			{
				// 初期化済み
				return true;
			}

			// 受信用のバッファを確保する
			recvPtr = Utils.Malloc(Context.loginRecvSize);

			// ワーク領域の確保
			awSize = Dorbetor.Braneto.SPCSM_CALC_AWORK_SIZE(
				Context.loginLargeBufNum, Context.loginHeapSize, 0);
			workPtr = Utils.Malloc(awSize);

			// BRANETOライブラリ初期化情報の設定
			var retcode = Dorbetor.Braneto.spcsSetWorkInfo(workPtr, awSize,
				Context.loginLargeBufNum, Context.loginHeapSize, ref param);
			// On any setup failure the phase becomes Error and initialized stays false, so Execute
			// keeps returning -1.
			if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                Utils.Log("Error : spcsSetWorkInfo() " + Dorbetor.Braneto.spcsGetLastErr());
				phase = Phase.Error;
				return false;
			}

			if (Context.useCrypt == true) {
				// 暗号ワーク領域の確保
				cryptPtr = Utils.Malloc(Dorbetor.NativeConstants.SPD_CRYPT_WORKSIZE);

				// RSA公開鍵登録
				retcode = Dorbetor.Braneto.spcsSetRsaPublicKey(cryptPtr,
					Dorbetor.NativeConstants.SPD_CRYPT_WORKSIZE, ref Context.rsa512PubKey);
				if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsSetRsaPublicKey() " + Dorbetor.Braneto.spcsGetLastErr());
					phase = Phase.Error;
					return false;
				}
			}

			// ログインタイムアウト時間設定
			retcode = Dorbetor.Braneto.spcsSetLoginTimeout(Context.loginTimeOut);
			if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                Utils.Log("Error : spcsSetLoginTimeout() " + Dorbetor.Braneto.spcsGetLastErr());
				phase = Phase.Error;
				return false;
			}

			// Reached only when every library call succeeded. Start makes the next Execute send
			// the login.
			phase = Phase.Start;
			initialized = true;

			return true;
		}


		///	<summary>
		///	一定時間毎に呼ばれます。
		///	一回処理を進めると1以上(成功)または-1(エラーまたは失敗)を返します。
		///	待ち状態では0を返します。
		///	</summary>
		/// <returns>成功:1, 待ち:0, 失敗:-1</returns>
		public int Execute()
		{
			if (initialized == false)
			{
				return -1;
			}

			// イベント処理
			Login.Phase newPhase = PollingEvent();
			// Response polling is skipped when the event step already changed the phase, for
			// example to Error after an abort cleared the handle.
			if (phase == newPhase)
			{
				// レスポンス処理
				newPhase = PollingResponse();
			}
			phase = newPhase;

			// info is filled by spcsSetLoginInfo and then passed to spcsLogin. It is only used in
			// the Start phase.
			BranetoDef.SPS_LOGIN_INFO info = new BranetoDef.SPS_LOGIN_INFO();
			IntPtr pt = IntPtr.Zero;

			switch (phase)
			{
				#region Start
				case Login.Phase.Start:	// 開始

				// The attribute length is Length + 1 to cover the terminating null that
				// StringToHGlobalAnsi appends. The port goes through Utils.HostToNetwork before
				// the call.
				Dorbetor.BranetoDef.SPE_RETCODE retcode = Dorbetor.Braneto.spcsSetLoginInfo(
					Utils.ParseInetAddr(Context.loginAddr), Utils.HostToNetwork(Context.loginPort),
					Utils.ParseInetAddr(Context.hostAddr),
					Marshal.StringToHGlobalAnsi(Context.loginAttr),
					Context.loginAttr.Length + 1, Context.loginName, Context.loginPass,
					ref param, ref info);
				if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsSetLoginInfo() " + Dorbetor.Braneto.spcsGetLastErr());
					phase = Login.Phase.Error;
				} else {
					// 接続開始
					retcode = Dorbetor.Braneto.spcsLogin(ref info, ref handle, ref pt);
					// On success spcsLogin stores the native handle, which enables both polling
					// methods from the next Execute on.
					if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                        Utils.Log("Error : spcsLogin() " + Dorbetor.Braneto.spcsGetLastErr());
						phase = Login.Phase.Error;
					} else {
						// 成功
						phase = Login.Phase.Negotiation;
					}
				}
				break;
				#endregion
				#region Negotiation
				// No work is done here; progress out of Negotiation comes only from the polling
				// above.
				case Login.Phase.Negotiation:	// ネゴシエーション中
				break;
				#endregion
				#region Success
				case Login.Phase.Success:	// 成功
				break;
				#endregion
				#region Error
				case Login.Phase.Error:	// 失敗
				break;
				#endregion
			}

			// Error gives -1, Success gives 1, and Start or Negotiation gives 0.
			return phase == Login.Phase.Error ? -1 :
				(phase == Login.Phase.Success ? 1 : 0);
		}


		/// <summary>
		/// このクラスが使用したリソースを全て解放する
		/// </summary>
		public void Dispose()
		{
			// ログイン解放
			if (handle != IntPtr.Zero) {
				Dorbetor.Braneto.spcsFreeLoginResponse(handle);
				// Zeroing each pointer after release lets Dispose run again without releasing
				// twice.
				handle = IntPtr.Zero;
			}

			// ワークバッファ解放
			if (workPtr != IntPtr.Zero) {
				Utils.Free(workPtr);
				workPtr = IntPtr.Zero;
			}
			// 受信用のバッファ解放
			if (recvPtr != IntPtr.Zero) {
				Utils.Free(recvPtr);
				recvPtr = IntPtr.Zero;
			}
			// 暗号用ワークバッファ解放
			if (cryptPtr != IntPtr.Zero) {
				Utils.Free(cryptPtr);
				cryptPtr = IntPtr.Zero;
			}

			initialized = false;
		}


		#region privates
		/// <summary>
		/// 受信したレスポンスをポーリングする
		/// </summary>
		/// <returns>ログインフェーズ</returns>
		private Phase PollingResponse()
		{
			// Before spcsLogin, or after the handle is released, nothing is polled and the phase
			// is kept.
			if (handle == IntPtr.Zero) {
				return phase;
			}

			var retcode = Dorbetor.Braneto.spcsGetLoginResponse(handle, ref response);
			// SPE_DATA_NOT_RECEIVED counts as failure and SPE_AGAIN as still waiting. Any other
			// code, SPE_OK included, goes on to read the result field.
			switch (retcode) {
				case BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED:
                    Utils.Log("Error : spcsGetLoginResponse() " + Dorbetor.Braneto.spcsGetLastErr());
					return Phase.Error;

				case BranetoDef.SPE_RETCODE.SPE_AGAIN:
					return phase;

				default:
					break;
			}
			// A non-zero result is a rejected login. The response is freed and the handle zeroed,
			// so later polls do nothing.
			if (response.result != 0) {
                Utils.Log("Login Failure !");
				Dorbetor.Braneto.spcsFreeLoginResponse(handle);
				handle = IntPtr.Zero;
				return Phase.Error;
			}

			// ディストリビュータ情報の受け取り
			if (distInfos.Length < response.numDistributor) {
				response.numDistributor = (Int16)distInfos.Length;
			}
			// Reads each distributor by index into the same slot of distInfos, and the first
			// failure returns Error.
			for (int i = 0; i < (int)response.numDistributor; ++i) {
				retcode = Dorbetor.Braneto.spcsGetLoginDistInfo(handle, i, ref distInfos[i]);
				if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsGetLoginDistInfo() " + Dorbetor.Braneto.spcsGetLastErr());
					return Phase.Error;
				}
			}

			// レスポンス解放
			Dorbetor.Braneto.spcsFreeLoginResponse(handle);
			// With the handle zero both polling methods stop, so Success stays the final phase.
			handle = IntPtr.Zero;

			return Phase.Success;
		}


		/// <summary>
		/// 受信したイベントをポーリングする
		/// </summary>
		/// <returns>ログインフェーズ</returns>
		private Phase PollingEvent()
		{
			if (handle == IntPtr.Zero) {
				return phase;
			}

			var recvInfo = new Dorbetor.BranetoDef.SPS_RECV_INFO();
			var retcode = Dorbetor.Braneto.spcsGetEvtInfo(handle, ref recvInfo);
			switch (retcode) {
				case BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED:
                    Utils.Log("Error : spcsGetEventInfo() " + Dorbetor.Braneto.spcsGetLastErr());
					return Phase.Error;

				case BranetoDef.SPE_RETCODE.SPE_AGAIN:
					return phase;

				default:
					break;
			}

			// Copies datasize bytes of the event into recvPtr; a negative read size is an error.
			int readSize = Dorbetor.Braneto.spcsRecvEvent(handle, recvInfo.datasize, recvPtr);
			if (readSize < 0) {
                Utils.Log("Error : spcsGetRecvEvent() " + Dorbetor.Braneto.spcsGetLastErr());
				return Phase.Error;
			}

			var cmd = recvInfo.cmdNo;
			switch (cmd) {
				// Abort zeroes the handle without freeing the response, so polling stops and Error
				// is final.
				case BranetoDef.SPE_SPCL_CMD.SPE_EVT_ABORT:
                    Utils.Log("[Event] Abort");
					handle = IntPtr.Zero;
					return Phase.Error;

				default:
					break;
			}

			// Any other event command leaves the phase unchanged.
			return phase;
		}

		#endregion
	}
}
