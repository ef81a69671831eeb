/*
 * Stands in for the native network library braneto_android (libbraneto_android.so), which the
 * game reaches through P/Invoke in Dorbetor.Braneto. Only the entry points the game calls are here.
 * It answers as the library would with no peer to reach: settings are taken, but no connection is
 * ever made (login, matching login and distributor join fail in the socket layer), and every call
 * on a session handle fails because no handle was ever issued. Nothing is sent anywhere.
 * Values are those of Dorbetor.BranetoDef (SPE_RETCODE, SPE_ERRCODE).
 */
#include <stdint.h>

#define SPE_ERR (-1)
#define SPE_OK 0
#define SPE_ERR_ILLEGAL_HANDLE (-391)
#define SPE_ERR_IN_LOWER_LAYER (-380)

/* Sizes the stand-in gives its work areas: one large buffer holds one packet. */
#define LBUF_SIZE 1536
#define HEAP_PER_PACKET 16
#define CH_WORK_SIZE 256
#define REGISTCBK_ENTRY_SIZE (2 * sizeof(void *) + sizeof(int32_t))

static int32_t last_err = SPE_OK;

static int32_t fail(int32_t err)
{
	last_err = err;
	return SPE_ERR;
}

/* Work area sizes, worked out from bit rate (bps) and packet rate (pps). */
int32_t SPCM_CALC_RECV_LBNUM(int32_t br, int32_t ps) { return (br / 8 + LBUF_SIZE - 1) / LBUF_SIZE + 1; }
int32_t SPCM_CALC_RECV_HEAPS(int32_t br, int32_t ps) { return ps * HEAP_PER_PACKET; }
int32_t SPCM_CALC_SEND_LBNUM(int32_t br, int32_t ps) { return SPCM_CALC_RECV_LBNUM(br, ps); }
int32_t SPCM_CALC_SEND_HEAPS(int32_t br, int32_t ps) { return SPCM_CALC_RECV_HEAPS(br, ps); }
int32_t SPCM_CALC_BWORK_SIZE(int32_t RLBNUM, int32_t HEAPS) { return RLBNUM * LBUF_SIZE + HEAPS; }
int32_t SPCM_CALC_AWORK_SIZE(int32_t RLBNUM, int32_t HEAPS, int32_t numUch) { return RLBNUM * LBUF_SIZE + HEAPS + numUch * CH_WORK_SIZE; }
int32_t SPCM_CALC_REGISTCBK_SIZE(int32_t num) { return num * (int32_t)REGISTCBK_ENTRY_SIZE; }

int32_t spGetLastErr(void) { return last_err; }

/* Local setup: taken as given, nothing to reach. */
int32_t spInit(void *work, int32_t worksize, int32_t LBufNum, int32_t Heapsize, int32_t fundamental) { last_err = SPE_OK; return SPE_OK; }
void spExit(void) { }
void spExecRecvServer(void) { }
int32_t spSetWorkInfo(void *Work, int32_t Worksize, int32_t LBufNum, int32_t Heapsize, void *initptr) { return SPE_OK; }
int32_t spSetRsaPublicKey(void *work, int32_t worksize, uint8_t *pubkey) { return SPE_OK; }
int32_t spSetLoginTimeout(uint16_t timeout) { return SPE_OK; }
int32_t spSetJoinDistTimeout(uint16_t timeout) { return SPE_OK; }
int32_t spMcSetTimeout(uint16_t timeout) { return SPE_OK; }
int32_t spSetKeepAliveParam(int32_t RetryCounter, int32_t SendInterval, int32_t RecvInterval) { return SPE_OK; }
int32_t spSetTcpNodelayMode(void) { return SPE_OK; }
int32_t spSetLoginInfo(uint32_t RemoteAddr, uint16_t RemotePortNo, uint32_t LocalAddr, void *UserAttr, int32_t attrlen,
	const char *username, const char *passwd, void *initptr, void *infoptr) { return SPE_OK; }
int32_t spSetUserInfo(uint32_t addr, uint32_t userSPID, uint32_t userAttr, void *initptr) { return SPE_OK; }
int32_t spSetDistributorInfo(uint32_t addr, uint16_t portNo, uint32_t destSPID, void *initptr) { return SPE_OK; }
int32_t spSetUsrCallback(void *Work, int32_t num, void *cbks) { return SPE_OK; }
int32_t spSetCmdCallback(void *p, void *userdata) { return SPE_OK; }
int32_t spSetEvtCallback(void *p, void *userdata) { return SPE_OK; }

/* Connecting: no peer answers, so no handle is issued. */
int32_t spLogin(void *infoptr, void **hdl, void **ticket) { return fail(SPE_ERR_IN_LOWER_LAYER); }
int32_t spMcLogin(void *initptr, void **hdl) { return fail(SPE_ERR_IN_LOWER_LAYER); }
int32_t spJoinToDistributor(void *initptr, void **hdl, uint16_t *ticket) { return fail(SPE_ERR_IN_LOWER_LAYER); }
int32_t spPingStart(void) { return fail(SPE_ERR_IN_LOWER_LAYER); }
int32_t spPingExit(void) { return SPE_OK; }

/* Calls on a session: no handle was ever issued, so each one is illegal. */
int32_t spGetLoginResponse(void *hdl, void *destptr) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetLoginDistInfo(void *hdl, int32_t distNo, void *data) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spFreeLoginResponse(void *hdl) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spMcGetLoginRsp(void *hdl, void *pOut) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spMcGetDistInfo(void *hdl, int32_t number, void *pOut) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spMcGetLeaveRsp(void *hdl, void *pOut) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spMcFreeLoginRsp(void *hdl) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spMcLeave(void *hdl) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spLeaveFromDistributor(void *hdl, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spCreateLobby(void *hdl, uint32_t LobbyAttr, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spCreateRoom(void *hdl, uint32_t RoomAttr, uint8_t GStype, const char *argment, uint8_t arg_size, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spCreateJoinRoom(void *hdl, void *qparam, void *cparam, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spJoinToLobby(void *hdl, uint32_t destSPID, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spJoinToRoom(void *hdl, uint32_t destSPID, const char *passwd, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spLeaveFromLobby(void *hdl, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spLeaveFromRoom(void *hdl, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spQuery(void *hdl, int32_t objtype, uint32_t depSPID, int32_t MaxDimands, uint32_t attr_mask, uint32_t attr_cmp, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spQueryGameServer(void *hdl, uint32_t destSPID, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetAttribute(void *hdl, uint32_t destSPID, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spSetAttribute(void *hdl, uint32_t destSPID, uint32_t attr, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetProperty(void *hdl, uint32_t destSPID, int32_t numItem, uint8_t *items, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spSetProperty(void *hdl, uint32_t destSPID, int32_t numItem, void *items, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGatherProperty(void *hdl, int32_t propType, uint32_t *spidList, int32_t numSpid, uint16_t *ticket) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetLobbySPID(void *hdl, uint32_t *SPIDptr) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetRoomSPID(void *hdl, uint32_t *SPIDptr) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetCmdInfo(void *hdl, void *info) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetEvtInfo(void *hdl, void *info) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spGetGameDataInfo(void *hdl, int32_t chno, void *info) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spRecvCmdRsp(void *hdl, int32_t size, void *buf) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spRecvEvent(void *hdl, int32_t size, void *buf) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spRecvGameData(void *hdl, int32_t chno, int32_t bufsize, void *buf) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spSendGameData(void *hdl, uint32_t destSPID, int32_t chno, void *data, int32_t length, int32_t mmode) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
int32_t spSendGameDataToUsers(void *hdl, uint32_t destSPID, int32_t chno, uint32_t userSPIDs, int32_t numUsers, void *data, int32_t length) { return fail(SPE_ERR_ILLEGAL_HANDLE); }
