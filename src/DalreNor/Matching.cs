/*
 * Logs in to a matching server through the Braneto native library and then leaves it again, as a
 * phase machine driven by one Initialize and repeated Execute calls. The phases run Start
 * (spcsMcLogin sets the handle), StartNegotiation (read the reply and distributors, free the
 * reply), Leave (spcsMcLeave), LeaveNegotiation and Success. Each Execute polls events first, and
 * an abort zeroes the handle and forces Error. The handle outlives the freed login reply because
 * the leave uses it, so loginRspFreed tells Dispose whether the reply still needs freeing.
 */
using System;
using System.Runtime.InteropServices;
using Dorbetor;
using BranetoDef = Dorbetor.BranetoDef;

namespace DalreNor
{
    /// <summary>
    /// BranetoLibを使用したマッチングクラス。
    /// ゲームの運営に応じて変更してください。
    /// </summary>
    public class Matching : IDisposable, IConnector
    {
        #region constants
        /// <summary>
        /// Success is reached only after the leave completes, not after the login. Each of Start,
        /// Leave and the two negotiation phases performs or polls one step per Execute.
        /// </summary>
        public enum Phase
        {
            Start,                      // 接続開始
            StartNegotiation,           // 接続試行中
            Leave,                      // ログアウト開始
            LeaveNegotiation,           // ログアウト交渉中
            Success,                    // 接続成功
            Error,                      // 接続失敗
        }
        #endregion

        #region privates
        /// <summary>
        /// workPtr is passed to spcsSetWorkInfo. recvPtr, sized by Context.matchRecvSize, receives
        /// event payloads. cryptPtr is allocated only when Context.useCrypt is true.
        /// </summary>
        private IntPtr workPtr = IntPtr.Zero;
        private IntPtr recvPtr = IntPtr.Zero;
        private IntPtr cryptPtr = IntPtr.Zero;
        /// <summary>
        /// Set only after every Initialize step succeeds and cleared by Dispose; Execute returns -1
        /// while it is false.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Fixed at 64 entries, and PollingLoginResponse clamps the distributor count to this
        /// length. A count of 70 becomes 64, and only indices 0 to 63 are filled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        private Dorbetor.BranetoDef.SPS_RECV_LOGIN_DIST_RES[] distInfos = new Dorbetor.BranetoDef.SPS_RECV_LOGIN_DIST_RES[64];
        /// <summary>
        /// Set by spcsMcLogin. It is not cleared when the login reply is freed, because spcsMcLeave
        /// and the leave poll still need it. It is zeroed by an abort event or by Dispose.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        // Set once PollingLoginResponse has freed the login response, so Dispose does not free it again.
        private bool loginRspFreed = false;
        /// <summary>
        /// Filled by spcsMcGetLoginRsp; UserSPID and DistCount return default values until then.
        /// </summary>
        private Dorbetor.BranetoDef.SPS_RECV_LOGIN_RES response = new Dorbetor.BranetoDef.SPS_RECV_LOGIN_RES();
        /// <summary>
        /// Filled by spcsSetWorkInfo in Initialize. The Start phase then writes the protocol and
        /// addresses into it before passing it to spcsMcLogin.
        /// </summary>
        private Dorbetor.BranetoDef.SPS_INIT_CONNECTION param = new Dorbetor.BranetoDef.SPS_INIT_CONNECTION();
        /// <summary>
        /// Starts as Error, so NowPhase reads Error until Initialize sets Start.
        /// </summary>
        private Matching.Phase phase = Phase.Error;
        #endregion

        ///	<summary>
        ///	コンストラクタ
        ///	</summary>
        public Matching()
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

            // A repeated call returns true without touching the buffers or the library.
            if (initialized)
            {
                // 初期化済み
                return true;
            }

            // 受信用のバッファを確保する
            recvPtr = Utils.Malloc(Context.matchRecvSize);

            // ワーク領域の確保
            awSize = Dorbetor.Braneto.SPCSM_CALC_AWORK_SIZE(
                Context.matchLargeBufNum, Context.matchHeapSize, 0);
            workPtr = Utils.Malloc(awSize);

            // BRANETOライブラリ初期化情報の設定
            var retcode = Dorbetor.Braneto.spcsSetWorkInfo(workPtr, awSize,
                Context.matchLargeBufNum, Context.matchHeapSize, ref param);
            // On any setup failure the phase becomes Error and initialized stays false, so Execute
            // returns -1.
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

            // マッチングタイムアウト時間設定
            retcode = Dorbetor.Braneto.spcsMcSetTimeout(Context.matchTimeOut);
            if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                Utils.Log("Error : spcsMcSetTimeout() " + Dorbetor.Braneto.spcsGetLastErr());
                phase = Phase.Error;
                return false;
            }

            // Start makes the next Execute send the matching login.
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
            if (initialized == false) {
                return -1;
            }

            // The event poll runs first on every call, and its result becomes the current phase.
            // After an abort the switch below does nothing and the call returns -1.
            Matching.Phase newPhase = PollingEvent();
            phase = newPhase;
            switch (newPhase) {
                #region Start
                case Phase.Start:        // 開始
                // The transport, local address, remote address and port are set here; the port
                // passes through Utils.HostToNetwork.
                param.protocol = Context.useTransport;
                param.LocalAddr = Utils.ParseInetAddr(Context.hostAddr);
                param.RemoteAddr.TranspAddr = Utils.ParseInetAddr(Context.matchAddr);
                param.RemoteAddr.portNo = Utils.HostToNetwork(Context.matchPort);

                // 接続開始
                var retcode = Dorbetor.Braneto.spcsMcLogin(ref param, ref handle);
                if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsMcLogin() " + Dorbetor.Braneto.spcsGetLastErr());
                    phase = Phase.Error;
                } else {
                    // 成功
                    phase = Phase.StartNegotiation;
                }
                break;
                #endregion
                #region StartNegotiation
                case Phase.StartNegotiation:        // ネゴシエーション中
                // Stays in StartNegotiation while the reply is pending. A good reply moves to
                // Leave rather than Success.
                phase = PollingLoginResponse();
                break;
                #endregion
                #region Leave
                case Phase.Leave:       // ログアウト開始
                // Uses the handle that was kept after the login reply was freed.
                retcode = Dorbetor.Braneto.spcsMcLeave(handle);
                if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsMcLeave() " + Dorbetor.Braneto.spcsGetLastErr());
                    phase = Phase.Error;
                } else {
                    // 成功
                    phase = Phase.LeaveNegotiation;
                }
                break;
                #endregion
                #region LeaveNegotiation
                case Phase.LeaveNegotiation:        // ログアウト交渉中
                // Waits here while the leave reply is pending, and moves to Success only when its
                // result is zero.
                phase = PollingLeaveResponse();
                break;
                #endregion
                #region Success
                // The final phases take no action.
                case Phase.Success:        // 成功
                break;
                #endregion
                #region Error
                case Phase.Error:        // 失敗
                break;
                #endregion
            }

            // Error gives -1, Success gives 1, and every other phase gives 0.
            return phase == Phase.Error ? -1 :
                (phase == Phase.Success ? 1 : 0);
        }


        /// <summary>
        /// このクラスが使用したリソースを全て解放する
        /// </summary>
        public void Dispose()
        {
            // マッチング解放
            if (handle != IntPtr.Zero && !loginRspFreed) {
                // Frees the login reply only if PollingLoginResponse has not already done so.
                Dorbetor.Braneto.spcsMcFreeLoginRsp(handle);
            }
            // The handle and flag are reset in every case, so a second Dispose or a new Initialize
            // starts clean.
            handle = IntPtr.Zero;
            loginRspFreed = false;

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

            // Execute returns -1 from now on until Initialize succeeds again.
            initialized = false;
        }


        #region privates
        /// <summary>
        /// 受信したレスポンスをポーリングする
        /// </summary>
        /// <returns>ログインフェーズ</returns>
        private Phase PollingLoginResponse()
        {
            // Before spcsMcLogin, or after an abort, there is nothing to poll and the phase is
            // kept.
            if (handle == IntPtr.Zero) {
                return phase;
            }

            var retcode = Dorbetor.Braneto.spcsMcGetLoginRsp(handle, ref response);
            // SPE_DATA_NOT_RECEIVED is a failure and SPE_AGAIN means keep waiting. Any other code,
            // SPE_OK included, falls through to check the result.
            switch (retcode) {
                case BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED:
                    Utils.Log("Error : spcsMcGetLoginRsp() " + Dorbetor.Braneto.spcsGetLastErr());
                    return Phase.Error;

                case BranetoDef.SPE_RETCODE.SPE_AGAIN:
                    return phase;

                default:
                    break;
            }
            // A rejected login frees the reply and marks it freed but keeps the handle, and the
            // phase becomes Error.
            if (response.result != 0) {
                Utils.Log("Login Failure !");
                Dorbetor.Braneto.spcsMcFreeLoginRsp(handle);
                loginRspFreed = true;
                return Phase.Error;
            }

            // ディストリビュータ情報の受け取り
            if (distInfos.Length < response.numDistributor) {
                response.numDistributor = (Int16)distInfos.Length;
            }
            // Copies each distributor by index into the same slot of distInfos, and the first
            // failure returns Error.
            for (int i = 0; i < (int)response.numDistributor; ++i) {
                retcode = Dorbetor.Braneto.spcsMcGetDistInfo(handle, i, ref distInfos[i]);
                if (retcode != Dorbetor.BranetoDef.SPE_RETCODE.SPE_OK) {
                    Utils.Log("Error : spcsMcGetDistInfo() " + Dorbetor.Braneto.spcsGetLastErr());
                    return Phase.Error;
                }
            }

            // レスポンス解放
            Dorbetor.Braneto.spcsMcFreeLoginRsp(handle);
            loginRspFreed = true;

            // Returning Leave makes the next Execute send spcsMcLeave on the same handle.
            return Phase.Leave;
        }


        /// <summary>
        /// 受信したリーブレスポンスをポーリングする
        /// </summary>
        /// <returns>ログインフェーズ</returns>
        private Phase PollingLeaveResponse()
        {
            // With no handle there is no leave reply to poll, so the phase is kept.
            if (handle == IntPtr.Zero) {
                return phase;
            }

            var recvInfo = new Dorbetor.BranetoDef.SPS_RECV_LEAVE_RES();
            var retcode = Dorbetor.Braneto.spcsMcGetLeaveRsp(handle, ref recvInfo);
            // Return codes are handled as in the other polls: SPE_DATA_NOT_RECEIVED fails,
            // SPE_AGAIN waits, and anything else reads the result.
            switch (retcode) {
                case BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED:
                    Utils.Log("Error : spcsMcGetLeaveRsp() " + Dorbetor.Braneto.spcsGetLastErr());
                    return Phase.Error;

                case BranetoDef.SPE_RETCODE.SPE_AGAIN:
                    return phase;

                default:
                    break;
            }
            // A non-zero result is a rejection of the leave.
            if (recvInfo.result != 0) {
                Utils.Log("Leave Failure !");
                return Phase.Error;
            }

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
            var retcode = Dorbetor.Braneto.spcsMcGetEvtInfo(handle, ref recvInfo);
            switch (retcode) {
                case BranetoDef.SPE_RETCODE.SPE_DATA_NOT_RECEIVED:
                    Utils.Log("Error : spcsMcGetEvtInfo() " + Dorbetor.Braneto.spcsGetLastErr());
                    return Phase.Error;

                case BranetoDef.SPE_RETCODE.SPE_AGAIN:
                    return phase;

                default:
                    break;
            }

            // Copies datasize bytes of the event into recvPtr; a negative size is an error.
            int readSize = Dorbetor.Braneto.spcsMcRecvEvent(handle, recvInfo.datasize, recvPtr);
            if (readSize < 0) {
                Utils.Log("Error : spcsMcGetRecvEvent() " + Dorbetor.Braneto.spcsGetLastErr());
                return Phase.Error;
            }

            var cmd = recvInfo.cmdNo;
            switch (cmd) {
                // マッチング ここから
                case BranetoDef.SPE_SPCL_CMD.SPE_EVT_ABORT:
                    // Abort zeroes the handle without logging and without freeing the login reply.
                    // Later polls then keep the phase as Error.
                    handle = IntPtr.Zero;
                    return Phase.Error;
                // マッチング ここまで
                default:
                    break;
            }

            // Every event other than an abort is logged by its command number and leaves the phase
            // unchanged.
            Utils.Log("[Event] " + recvInfo.cmdNo.ToString());

            return phase;
        }

        #endregion
    }
}
