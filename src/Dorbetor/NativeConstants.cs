namespace Dorbetor
{
	/// <summary>
	/// Protocol constants for the client library: buffer limits, command, response and event codes,
	/// result codes, attribute bits, object kinds, SPID bases and property tags. Values must match
	/// what the server sends and expects, so changing one changes the wire format rather than a
	/// local setting.
	/// </summary>
	public class NativeConstants
	{
		#region Constants
		/// <summary>
		/// デバッグ用の文字列の最大長
		/// </summary>
		public const int SPD_SIF_MAX_ERRMSGLEN = 14;
		/// <summary>
		/// ログイン時のユーザーネームの最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_USERNAME_LEN = 32;
		/// <summary>
		/// ログイン時のパスワードの最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_PASSWORD_LEN = 16;
		/// <summary>
		/// ログイン時の拡張の最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_ATTRIBUTE_LEN = 16;
		/// <summary>
		/// ログインの認証ベクトル部の最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_AUTHVECTOR_LEN = 16;
		/// <summary>
		/// ユーザネームの最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_USERNAME_LEN2 = 48;
		/// <summary>
		/// パスワードの最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_PASSWORD_LEN2 = 48;
		/// <summary>
		/// ユーザデータ(BASE64文字列)の最大長
		/// </summary>
		public const int SPD_MAX_LOGIN_USERDATA_LEN2 = 512;
		/// <summary>
		/// ログインプロトコルのパディングの最大値 Blowfish方式の場合
		/// </summary>
		public const int SPD_MAX_LOGIN_PADDING2 = 11;
		/// <summary>
		/// 暗号化ブロックの最大数
		/// </summary>
		public const int SPD_MAX_LOGIN_CRYPT_BLOCK2 = 4;
		/// <summary>
		/// 暗号化ブロックの１ブロックの最大値 RSA(1024bit)方式の場合
		/// </summary>
		public const int SPD_MAX_LOGIN_ENCRYPT_BLK_LEN2 = 128;
		/// <summary>
		/// 復号ブロックの１ブロックの最大値 RSA(1024bit)方式の場合
		/// </summary>
		public const int SPD_MAX_LOGIN_DECRYPT_BLK_LEN2 = 117;
		/// <summary>
		/// SBUFI生成領域の最大数
		/// </summary>
		public const int SPD_ORDER_NUMTBLE = 256;
		/// <summary>
		/// EtherSCTP で利用するTSNの最大受取可能ギャップ数
		/// (バッファの__↑様な形状をBUF_NUM個数分だけ保持できる)
		/// </summary>
		public const int SPD_MAX_TSN_GAPS = 12;
		/// <summary>
		/// タイマ管理ライブラリが使用するヒープ単位量(32バイト単位)
		/// </summary>
		public const int SPD_TMRMNG_WORKSIZE = 32;
		/// <summary>
		/// システム予約コールバック数
		/// </summary>
		public const int SPD_NUM_SYS_CBKS = 3;
		/// <summary>
		/// SBUFハンドラのサイズ(64bit OSに対応するため)
		/// </summary>
		public const int sizeofSPS_SBUF_QUE = (3 * 8);
		/// <summary>
		/// UINT32型のサイズ(32bit OSに対応するため)
		/// </summary>
		public const int sizeofUint32 = (1 * 4);

		/// <summary>
		/// SPS_TMROBJのサイズ(64bit OSに対応するため)
		/// </summary>
		public const int sizeofSPS_TMROBJ = 32;
		/// <summary>
		/// SPS_ESCTP_TSN_GAPMANのサイズ
		/// </summary>
		public const int sizeofSPS_ESCTP_TSN_GAPMAN = 24;
		/// <summary>
		/// SPS_ESCTP_TSN_GAPのサイズ
		/// </summary>
		public const int sizeofSPS_ESCTP_TSN_GAP = (4 * 4);
		/// <summary>
		/// 暗号方式タイプ平文
		/// </summary>
		public const int SPD_CRYPT_PLANTEXT = 0;
		/// <summary>
		/// 暗号方式タイプ RSA 512方式
		/// </summary>
		public const int SPD_CRYPT_RSA512 = 1;
		/// <summary>
		/// 暗号方式タイプ RSA 1024方式
		/// </summary>
		public const int SPD_CRYPT_RSA1024 = 2;
		/// <summary>
		/// 暗号方式タイプ Blowfish方式
		/// </summary>
		public const int SPD_CRYPT_BLOWFISH = 3;
		/// <summary>
		/// 公開鍵フォーマットタイプ 標準形式
		/// </summary>
		public const int SPD_CRYPT_FORM_STANDARD = 0;
		/// <summary>
		/// 公開鍵フォーマットタイプ DER形式
		/// </summary>
		public const int SPD_CRYPT_FORM_DER = 1;
		/// <summary>
		/// ログインノードミス暗号化用ブロック長
		/// </summary>
		public const int SPD_LOGIN_CRYPT_LEN = 64;
		/// <summary>
		/// ログインノードミス RSA 512方式暗号化用ブロック長
		/// </summary>
		public const int SPD_LOGIN_CRYPT_LEN_512 = 64;
		/// <summary>
		/// ログインノードミス RSA 1024方式暗号化用ブロック長
		/// </summary>
		public const int SPD_LOGIN_CRYPT_LEN_1024 = 128;
		/// <summary>
		/// 暗号化/復号化に使用するワーク領域
		/// </summary>
		public const int SPD_CRYPT_WORKSIZE = 3268;

		/// <summary>
		/// Work size used by the port manager, in bytes; like the other work sizes here it must not
		/// be smaller than what the native side expects.
		/// </summary>
		public const int PORTMAN_WORK_SIZE = 86;

		/// <summary>
		/// 旧コマンド受信IFを起動するための指定ビット
		/// </summary>
		public const int SPD_BIT_OLD_IF = 0x01;
		/// <summary>
		/// 新コマンド受信IFを起動する事を示す値
		/// </summary>
		public const int SPD_NEW_IF = 0x00;
		/// <summary>
		/// 旧コマンド受信IFを起動する事を示す値
		/// </summary>
		public const int SPD_OLD_IF = (0x01 << 1);
		/// <summary>
		/// 受信通知IF種別を判定するためのマスク値
		/// </summary>
		public const int SPD_MASK_OLD_IF = (0x01 << 1);
		/// <summary>
		/// コマンドがレスポンスかどうかを判定するために利用される
		/// </summary>
		public const int SPD_RSP = 0x80;
		/// <summary>
		/// ゲームパケット
		/// </summary>
		public const int SPD_CMD_GAMEPACKET = 0;
		/// <summary>
		/// ユーザログインコマンド
		/// </summary>
		public const int SPD_CMD_LOGIN = 1;
        /// <summary>
        /// ロビー・ルーム ディストリビュータログインコマンド(認証あり版)
        /// </summary>
        public const int SPD_CMD_LOGIN2 = 18;
		/// <summary>
		/// ルームJOINコマンド
		/// </summary>
		public const int SPD_CMD_JOIN = 3;
		/// <summary>
		/// ルームLEAVEコマンド
		/// </summary>
		public const int SPD_CMD_LEAVE = 4;
        /// <summary>
        /// ロビー・ルーム LEAVE(認証あり版)
        /// </summary>
        public const int SPD_CMD_LEAVE2 = 20;
		/// <summary>
		/// ルーム生成コマンド
		/// </summary>
		public const int SPD_CMD_CREATE = 5;
		/// <summary>
		/// ルーム削除コマンド
		/// </summary>
		public const int SPD_CMD_DELETE = 6;
		/// <summary>
		/// オブジェクト存在問い合わせコマンド
		/// </summary>
		public const int SPD_CMD_QUERY = 7;
		/// <summary>
		/// オブジェクト属性取得コマンド
		/// </summary>
		public const int SPD_CMD_GETATTR = 8;
		/// <summary>
		/// オブジェクト属性設定コマンド
		/// </summary>
		public const int SPD_CMD_SETATTR = 9;
		/// <summary>
		/// オブジェクトプロパティ取得コマンド
		/// </summary>
		public const int SPD_CMD_GETPROP = 10;
		/// <summary>
		/// オブジェクトプロパティ設定コマンド
		/// </summary>
		public const int SPD_CMD_SETPROP = 11;
		/// <summary>
		/// 時刻取得コマンド
		/// </summary>
		public const int SPD_CMD_GETTIMEOFDAY = 12;
		/// <summary>
		/// 一括プロパティ設定取得コマンド
		/// </summary>
		public const int SPD_CMD_GATHERPROP = 16;
		/// <summary>
		/// ルーム生成JOIN融合コマンド
		/// </summary>
		public const int SPD_CMD_CREATEJOIN = 17;
		/// <summary>
		/// アプリケーション通信コマンド
		/// </summary>
		public const int SPD_CMD_APPLICATION = 0x1f;
        /// <summary>
        /// マッチング 入場コマンド
        /// </summary>
        public const int SPD_CMD_MATCHING = 0x22;
        /// <summary>
        /// マッチング2 入場コマンド(ディストリビュータ認証）
        /// </summary>
        public const int SPD_CMD_MATCHING2 = 0x23;
		/// <summary>
		/// ゲームパケットレスポンス
		/// </summary>
		public const int SPD_RSP_GAMEPACKET = (0x80 + 0x00);
		/// <summary>
		/// ユーザログインコマンドレスポンス
		/// </summary>
		public const int SPD_RSP_LOGIN = (0x80 + 0x01);
        /// <summary>
        /// ロビー・ルーム ディストリビュータログインコマンド(認証あり)レスポンス
        /// </summary>
        public const int SPD_RSP_LOGIN2 = (0x80 + 0x12);
		/// <summary>
		/// ルームJOINコマンドレスポンス
		/// </summary>
		public const int SPD_RSP_JOIN = (0x80 + 0x03);
		/// <summary>
		/// ルームLEAVEコマンドレスポンス
		/// </summary>
		public const int SPD_RSP_LEAVE = (0x80 + 0x04);
        /// <summary>
        /// ロビー・ルームLEAVE(認証あり)レスポンス
        /// </summary>
        public const int SPD_RSP_LEAVE2 = (0x80 + 0x14);
		/// <summary>
		/// ルーム生成コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_CREATE = (0x80 + 0x05);
		/// <summary>
		/// ルーム削除コマンドレスポンス（未サポート）
		/// </summary>
		public const int SPD_RSP_DELETE = (0x80 + 0x06);
		/// <summary>
		/// オブジェクト存在問い合わせコマンドレスポンス
		/// </summary>
		public const int SPD_RSP_QUERY = (0x80 + 0x07);
		/// <summary>
		/// オブジェクト属性取得コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_GETATTR = (0x80 + 0x08);
		/// <summary>
		/// オブジェクト属性設定コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_SETATTR = (0x80 + 0x09);
		/// <summary>
		/// 一括プロパティ設定取得コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_GATHERPROP = (0x80 + 0x10);
		/// <summary>
		/// オブジェクトプロパティ取得コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_GETPROP = (0x80 + 0x0a);
		/// <summary>
		/// オブジェクトプロパティ設定コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_SETPROP = (0x80 + 0x0b);
		/// <summary>
		/// ルーム生成JOIN融合コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_CREATEJOIN = (0x80 + 0x11);
		/// <summary>
		/// 時刻取得コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_GETTIMEOFDAY = (0x80 + 0x0c);
		/// <summary>
		/// アプリケーション通信コマンドレスポンス
		/// </summary>
		public const int SPD_RSP_APPLICATION = (0x80 + 0x1f);
        /// <summary>
        /// マッチング 入場コマンド レスポンス
        /// </summary>
        public const int SPD_RSP_MATCHING = (0x80 + 0x22);
        /// <summary>
        /// マッチング2 入場コマンド(ディストリビュータ認証） レスポンス
        /// </summary>
        public const int SPD_RSP_MATCHING2 = (0x80 + 0x23);

		/// <summary>
		/// ルームCREATEイベント
		/// </summary>
		public const int SPD_EVT_CREATE = (0xc0 + 0x00);
		/// <summary>
		/// ルームDELETEイベント
		/// </summary>
		public const int SPD_EVT_DELETE = (0xc0 + 0x01);
		/// <summary>
		/// コネクションJOINイベント
		/// </summary>
		public const int SPD_EVT_JOIN = (0xc0 + 0x02);
		/// <summary>
		/// コネクションLEAVEイベント
		/// </summary>
		public const int SPD_EVT_LEAVE = (0xc0 + 0x03);
		/// <summary>
		/// コネクション属性変更通知イベント
		/// </summary>
		public const int SPD_EVT_CHG_ATTR = (0xc0 + 0x05);
		/// <summary>
		/// コネクションプロパティ変更通知イベント
		/// </summary>
        public const int SPD_EVT_CHG_PROP = (0xc0 + 0x06);
		/// <summary>
		/// ゲームサーバ起動コマンドイベント
		/// </summary>
		public const int SPD_EVT_GAME_AUTO_START = (0xc0 + 0x07);
        /// <summary>
        /// マッチング 入場完了イベント
        /// </summary>
        public const int SPD_EVT_MATCHING = (0xc0 + 0x0C);
		/// <summary>
		/// アプリケーション通信通知イベント
		/// </summary>
		public const int SPD_EVT_APPLICATION = (0xc0 + 0x0e);
		/// <summary>
		/// 接続切断通知イベント
		/// </summary>
		public const int SPD_EVT_ABORT = (0xc0 + 0x0f);

        /// <summary>
        /// 処理成功
        /// </summary>
        public const int SPD_SUCCESS = 0;
        /// <summary>
        /// 指定されたオブジェクトはクローズ状態
        /// </summary>
        public const int SPD_CLOSED = 1;
        /// <summary>
        /// 指定されたオブジェクトへの新規ジョインは許可されていない
        /// </summary>
        public const int SPD_NOT_JOIN_PERMISSION = 2;
        /// <summary>
        /// 指定されたオブジェクトが最大ユーザ数まで収容している
        /// </summary>
        public const int SPD_MAX_USERS = 3;
        /// <summary>
        /// 指定されたオブジェクトが最大ウォッチャ数まで収容している
        /// </summary>
        public const int SPD_MAX_WATCHERS = 4;
        /// <summary>
        /// 指定されたオブジェクトへのジョインで指定されたパスワードが間違っている
        /// </summary>
        public const int SPD_WRONG_PASSWORD = 5;
        /// <summary>
        /// ログインコマンドにてUniqueIDを取得できなかった
        /// </summary>
        public const int SPD_NO_UNIQUE_ID = 6;
        /// <summary>
        /// 無制限ルームに対するウォッチャーのジョインが禁止されている
        /// </summary>
        public const int SPD_CANNOT_WATCH = 7;
        /// <summary>
        /// 指定されたオブジェクトでの認証に失敗した
        /// </summary>
        public const int SPD_NOT_PERMITED = 8;
        /// <summary>
        /// ロビー・ルームログイン時にディストリビュータに参加できなかった
        /// </summary>
        public const int SPD_NOT_JOIN_DISTRIBUTOR = 9;
        /// <summary>
        /// ルーム系操作コマンドにてロビーに参加していない
        /// </summary>
        public const int SPD_NOT_JOIN_LOBBY = 10;
        /// <summary>
        /// ルーム系操作コマンド等でルームへの参加が必要な場合に参加していない
        /// </summary>
        public const int SPD_NOT_JOIN_ROOM = 11;
        /// <summary>
        /// JOIN（CREATEJOIN）実施にてすでに参加可能なロビ－が存在する
        /// </summary>
        public const int SPD_JOIN_LOBBY = 12;
        /// <summary>
        /// JOIN（CREATEJOIN）実施にてすでに参加可能なルームが存在する
        /// </summary>
        public const int SPD_JOIN_ROOM = 13;
        /// <summary>
        /// 指定されたdistributorオブジェクトが見つからない
        /// </summary>
        public const int SPD_DISTRIBUTOR_NOT_FOUND = 14;
        /// <summary>
        /// 指定されたlobbyオブジェクトが見つからない
        /// </summary>
        public const int SPD_LOBBY_NOT_FOUND = 15;
        /// <summary>
        /// 指定されたroomオブジェクトが見つからない
        /// </summary>
        public const int SPD_ROOM_NOT_FOUND = 16;
        /// <summary>
        /// 指定されたuserオブジェクトが見つからない
        /// </summary>
        public const int SPD_USER_NOT_FOUND = 17;
        /// <summary>
        /// 指定されたdistributorにおける指定されたSPIDが正しくない
        /// </summary>
        public const int SPD_WRONG_DISTRIBUTOR_SPID = 18;
        /// <summary>
        /// 指定されたdistributorにおける指定されたlobbyのSPIDが正しくない
        /// </summary>
        public const int SPD_WRONG_LOBBY_SPID = 19;
        /// <summary>
        /// 指定されたdistributorにおける指定されたroomのSPIDが正しくない
        /// </summary>
        public const int SPD_WRONG_ROOM_SPID = 20;
        /// <summary>
        /// 指定されたgameserverのSPIDが正しくない
        /// </summary>
        public const int SPD_WRONG_GAMESERVER_SPID = 21;
        /// <summary>
        /// 指定されたdistributorにおける指定されたroomに所属するuserが存在する
        /// </summary>
        public const int SPD_EXIST_USER_IN_LOBBY = 22;
        /// <summary>
        /// 指定されたdistributorにおける指定されたlobbyにroomが存在する
        /// </summary>
        public const int SPD_EXIST_ROOM_IN_LOBBY = 23;
        /// <summary>
        /// 指定されたGameserverオブジェクトが見つからない
        /// </summary>
        public const int SPD_GAMESERVER_NOT_FOUND = 24;
        /// <summary>
        /// gameserverにjoinしていない状態でgameserver登録が実行された
        /// </summary>
        public const int SPD_GAMESERVER_NOT_JOIN = 25;
        /// <summary>
        /// ゲームサーバ起動にてゲームサーバの起動に失敗した
        /// </summary>
        public const int SPD_EXEC_GAMESERVER_ERR = 26;
        /// <summary>
        /// ゲームサーバ起動にて該当するHOSTが見つからない
        /// </summary>
        public const int SPD_GSHOST_NOT_FOUND = 27;
        /// <summary>
        /// コマンドでデータとして扱うべきデータ(T O Pやバイト数など)が不正
        /// </summary>
        public const int SPD_INVALID_COMMAND_DATA = 28;
        /// <summary>
        /// 指定された MatchingServer オブジェクトが見つからない
        /// </summary>
        public const int SPD_WRONG_MATCHINGSERVER_SPID = 29;
        /// <summary>
        /// Matching Server に入場していない状態で Matching コマンドを受信した
        /// </summary>
        public const int SPD_NOT_JOIN_MATCHINGSERVER = 30;
        /// <summary>
        /// 複数のオブジェクトと合致した Matching コマンドを受信した
        /// </summary>
        public const int SPD_MATCHED_PLURAL_OBJECTS = 31;
        /// <summary>
        /// アプリケーション制御コマンド 該当アプリケーション応答タイムアウト
        /// </summary>
        public const int SPD_APPCMD_TIMEOUT = 32;
        /// <summary>
        /// ロビー・ルームログイン時にTCP接続に対する認証情報チェックに失敗した
        /// </summary>
        public const int SPD_LOGIN_AUTH_INFO_ERR = 100;
        /// <summary>
        /// ロビー・ルームログイン時にログイン情報チェックに失敗した
        /// </summary>
        public const int SPD_LOGIN_AUTH_ERR = 101;
        /// <summary>
        /// ロビー・ルームログイン後にディストリビュータJOINに失敗した
        /// </summary>
        public const int SPD_LOGIN_JOIN_FAIL = 104;
        /// <summary>
        /// ロビー・ルームログインにて検証ロジック実行に失敗した
        /// </summary>
        public const int SPD_LOGIN_EXE_LOGIN_AGENT_ERR = 105;
        /// <summary>
        /// ロビー・ルームログイン JOIN 待ちタイムアウト
        /// </summary>
        public const int SPD_LOGIN_JOIN_TIMEOUT = 106;
        /// <summary>
        /// ロビー・ルームログイン 暗号形式変換モード不正
        /// </summary>
        public const int SPD_LOGIN_CRYPT_MODE_ERR = 107;
        /// <summary>
        /// 内部エラー
        /// </summary>
        public const int SPD_INTERNAL_ERR = 254;
        /// <summary>
        /// システムエラー
        /// </summary>
        public const int SPD_SYSTEM_ERR = 255;
		#endregion
		#region Attributes
		/// <summary>
		/// ディストリビュータに対して新規ジョインを許可する
		/// </summary>
		public const uint SPD_ATTR_DISTRIBUTOR_PERMIT_JOIN = 0x80000000;
		/// <summary>
		/// ロビーに対して新規ジョインを許可する
		/// </summary>
		public const uint SPD_ATTR_LOBBY_PERMIT_JOIN = 0x80000000;
		/// <summary>
		/// ルームに対して新規ジョインを許可する
		/// </summary>
		public const uint SPD_ATTR_ROOM_PERMIT_JOIN = 0x80000000;
		/// <summary>
		/// ルームにパスワードが設定されている／いない
		/// </summary>
		public const uint SPD_ATTR_ROOM_LOCKED_BY_PASSWD = 0x40000000;
		/// <summary>
		/// ルームにゲームサーバが存在する
		/// </summary>
		public const uint SPD_ATTR_ROOM_USE_GAMESERVER = 0x20000000;
		/// <summary>
		/// ルームにウォッチャー接続が可能
		/// </summary>
		public const uint SPD_ATTR_ROOM_WATCHABLE = 0x10000000;
		/// <summary>
		/// ルームに自動起動機構が存在する
		/// </summary>
		public const uint SPD_ATTR_ROOM_AUTO_START = 0x08000000;
		/// <summary>
		/// ユーザがシステムユーザである
		/// </summary>
		public const uint SPD_ATTR_USER_SYSTEM_USER = 0x80000000;
		/// <summary>
		/// ユーザがVISIBLE設定である
		/// </summary>
		public const uint SPD_ATTR_USER_VISIBLE = 0x20000000;
		/// <summary>
		/// ユーザがウォッチャーである
		/// </summary>
		public const uint SPD_ATTR_USER_WATCHER = 0x10000000;
		/// <summary>
		/// ユーザがチャットを許可している
		/// </summary>
		public const uint SPD_ATTR_USER_CHAT_OK = 0x08000000;
		/// <summary>
		/// ゲームサーバjoin/leaveイベントを通知する（未サポート）
		/// </summary>
		public const uint SPD_ATTR_EVT_GS_J_L = 0x00200000;
		/// <summary>
		/// ディストリビュータ内ロビーjoin/leaveイベントを通知する
		/// </summary>
		public const uint SPD_ATTR_EVT_J_L_LOBBY = 0x00100000;
		/// <summary>
		/// ディストリビュータ内ルームjoin/leaveイベントを通知する
		/// </summary>
		public const uint SPD_ATTR_EVT_J_L_ROOM = 0x00080000;
		/// <summary>
		/// ディストリビュータ内ロビー同士の生成/削除イベントを通知する（但しステルスモードの場合はステルスでないユーザに通知する）
		/// </summary>
		public const uint SPD_ATTR_EVT_C_D_LOBBY_ROOM = 0x00040000;
		/// <summary>
		/// ディストリビュータ内ロビー間での属性・プロパティ変更通知を受け取る
		/// </summary>
		public const uint SPD_ATTR_EVT_USER_A_P_IN_LOBBY = 0x00020000;
		/// <summary>
		/// ルーム内での属性・プロパティ変更を受け取る。
		/// </summary>
		public const uint SPD_ATTR_EVT_USER_A_P_IN_ROOM = 0x00010000;

		/// <summary>
		/// Transport selector written into the connection parameters; -1 means no transport has
		/// been chosen yet.
		/// </summary>
		public const int SPD_TRANSPORT_UNSET = (-1);
		public const int SPD_TRANSPORT_TCP = (0);
		public const int SPD_TRANSPORT_ESCTPOU = (1);

		/// <summary>
		/// Object kind numbers. They are separate from the SPID bases below, but for kinds 1 to 6
		/// the kind number equals the top nibble of the SPID base, so kind 3 pairs with 0x30000000.
		/// </summary>
		public const int SPD_OBJ_USER = 1;
		public const int SPD_OBJ_LOGINSERVER = 2;
		public const int SPD_OBJ_DISTRIBUTOR = 3;
		public const int SPD_OBJ_LOBBY = 4;
		public const int SPD_OBJ_ROOM = 5;
		public const int SPD_OBJ_GAMESERVER = 6;
        /// <summary>
        /// マッチングサーバ OBJID
        /// </summary>
        public const int SPD_OBJ_MATCHINGSERVER = 0x0B;

		/// <summary>
		/// SPID bases put the object kind in the top four bits and leave the lower 28 bits for the
		/// instance. For example a distributor SPID lies between 0x30000000 and 0x3FFFFFFF. Zero is
		/// kept as the null SPID.
		/// </summary>
		public const int SPD_NULL_SPID = 0;
		public const int SPD_SPID_USER = 0x10000000;
		public const int SPD_SPID_LOGINSERVER = 0x20000000;
		public const int SPD_SPID_DISTRIBUTOR = 0x30000000;
		public const int SPD_SPID_LOBBY = 0x40000000;
		public const int SPD_SPID_ROOM = 0x50000000;
		public const int SPD_SPID_GAMESERVER = 0x60000000;
        /// <summary>
        /// マッチングサーバ SPID
        /// (s0_splb_all_constants.hでは SPD_SPID_MATCHINGSERVER = 0xb0000000 となっているが符号付整数で記載することにする)
        /// </summary>
		public const int SPD_SPID_MATCHINGSERVER = unchecked((int)0xB0000000);

		/// <summary>
		/// Each property entry starts with a one-byte type and a one-byte size, followed by the
		/// value. This is why a property value can be at most 255 bytes.
		/// </summary>
		public const int SPD_PROP_PROPERTY_TYPE_LEN = 1;
		public const int SPD_PROP_PROPERTY_SIZE_LEN = 1;
		/// <summary>
		/// Property type tags are grouped by the high nibble: 0x2x for user counts, 0x3x for
		/// distributors, 0x4x for rooms and 0x5x for users.
		/// </summary>
		public const int SPD_PROP_PROPERTY = 0x10;
		public const int SPD_PROP_MAX_USERS = 0x20;
		public const int SPD_PROP_NUM_OF_USERS = 0x21;
		public const int SPD_PROP_NUM_OF_SYSUSERS = 0x22;
		public const int SPD_PROP_DISTRIBUTOR_HOSTNAME = 0x30;
		public const int SPD_PROP_DISTRIBUTOR_IPADDRESS = 0x31;
		public const int SPD_PROP_DISTRIBUTOR_UDP_PORT = 0x32;
		public const int SPD_PROP_ROOM_MAX_WATCHERS = 0x40;
		public const int SPD_PROP_ROOM_NUM_OF_WATCHERS = 0x41;
		public const int SPD_PROP_ROOM_LOCK_PASSWORD = 0x42;
		public const int SPD_PROP_ROOM_AUTO_START_MAX = 0x43;
		public const int SPD_PROP_ROOM_AUTO_START_MIN = 0x44;
		public const int SPD_PROP_ROOM_AUTO_START_TIMEOUT = 0x45;
		public const int SPD_PROP_USER_LOCAL_IPADDR = 0x50;
		public const int SPD_PROP_USER_EXTERNAL_IPADDR = 0x51;
		public const int SPD_PROP_USER_EXTERNAL_UDP_PORT = 0x52;

		/// <summary>
		/// Largest property value that fits the one-byte size field.
		/// </summary>
		public const int SPD_PROP_PROPERTY_MAX_SIZE = 255;

		/// <summary>
		/// Generic user-count properties are two-byte (16-bit) values.
		/// </summary>
		public const int SPD_PROP_MAX_USERS_SIZE_U16 = 2;
		public const int SPD_PROP_NUM_OF_USERS_SIZE_U16 = 2;
		public const int SPD_PROP_NUM_OF_SYSUSERS_SIZE_U16 = 2;

		/// <summary>
		/// On a distributor the user counts take four bytes, not the two used by lobbies and rooms.
		/// The value width depends on the object kind, so the same tag must not be read with a
		/// single fixed size.
		/// </summary>
		public const int SPD_PROP_DISTRIBUTOR_MAX_USERS_SIZE = 4;
		public const int SPD_PROP_DISTRIBUTOR_NUM_OF_USERS_SIZE = 4;
		public const int SPD_PROP_DISTRIBUTOR_NUM_OF_SYSUSERS_SIZE = 4;
		/// <summary>
		/// The hostname is variable-length up to this bound. The IPv4 address takes four bytes and
		/// the UDP port two.
		/// </summary>
		public const int SPD_PROP_DISTRIBUTOR_HOSTNAME_MAX_SIZE = 64;
		public const int SPD_PROP_DISTRIBUTOR_IPADDRESS_SIZE = 4;
		public const int SPD_PROP_DISTRIBUTOR_UDP_PORT_SIZE = 2;

		/// <summary>
		/// Lobby and room counts use the two-byte width.
		/// </summary>
		public const int SPD_PROP_LOBBY_MAX_USERS_SIZE = 2;
		public const int SPD_PROP_LOBBY_NUM_OF_USERS_SIZE = 2;
		public const int SPD_PROP_LOBBY_NUM_OF_SYSUSERS_SIZE = 2;

		public const int SPD_PROP_ROOM_MAX_USERS_SIZE = 2;
		public const int SPD_PROP_ROOM_NUM_OF_USERS_SIZE = 2;
		public const int SPD_PROP_ROOM_NUM_OF_SYSUSERS_SIZE = 2;
		public const int SPD_PROP_ROOM_MAX_WATCHERS_SIZE = 2;
		public const int SPD_PROP_ROOM_NUM_OF_WATCHERS_SIZE = 2;
		/// <summary>
		/// A room lock password is variable-length, up to 16 bytes.
		/// </summary>
		public const int SPD_PROP_ROOM_LOCK_PASSWORD_MAX_SIZE = 16;
		public const int SPD_PROP_ROOM_AUTO_START_MAX_SIZE = 2;
		public const int SPD_PROP_ROOM_AUTO_START_MIN_SIZE = 2;
		public const int SPD_PROP_ROOM_AUTO_START_TIMEOUT_SIZE = 2;
		/// <summary>
		/// A local IPv4 address takes four bytes.
		/// </summary>
		public const int SPD_PROP_USER_LOCAL_IPADDR_SIZE = 4;

		/// <summary>
		/// Flag bits reported with object information. They can be combined, so test them with a
		/// mask rather than by equality.
		/// </summary>
		public const int SPD_OBJINFOFLAG_CREATEJOIN = 0x80;
		public const int SPD_OBJINFOFLAG_GSJOINED = 0x01;
		public const int SPD_OBJINFOFLAG_AUTOSTARTED = 0x02;
		public const int SPD_OBJINFOFLAG_CREATED = 0x04;

		#endregion
	}
}
