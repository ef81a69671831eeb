// Make sure this is synchronized with siege.common.proto
public class CommonResCode
{
	// common
	public const int SUCCESS = 0; // 処理成功
	/// <summary>
	/// Generic failures are negative, while the feature-specific codes below are positive and
	/// grouped by hundreds.
	/// </summary>
	public const int ERROR = -1; // 処理失敗(Generic)
	public const int FATAL_ERROR = -2; // 処理失敗(Fatal)
	public const int SESSION_TIMEOUT = -3; // セッション切れ
	public const int MAINTENANCE_NOW = -4; // メンテナンス中
	public const int CONNECTION_ERROR = -5; // 通信エラー
	public const int DOUBLE_LOGIN = -6; // 多重ログイン
	public const int DATA_VERSION_UPDATE = -7; // DBデータバージョン更新
	public const int ASSET_BUNDLE_UPDATE = -8; // アセットバンドル更新情報

	// その他
	public const int ACCESS_RESTRICTION = 10; // アクセス制限
	
	// ログイン
	public const int JSON_ERROR = 100; // JSONパースエラー
	public const int AUTH_ERROR = 200; // 認証エラー
	public const int LOGIN_ERROR = 201; // ログインエラー
	/// <summary>
	/// Kept separate from the check failures at 205 so that an absent uuid can be told apart from a
	/// rejected one.
	/// </summary>
	public const int UUID_EMPTY = 202; // uuidがnull
	public const int ACCOUNT_ID_EMPTY = 203; // accountIdがnull
	public const int SECURE_ID_CHECK_FAILURE = 204; // セキュアＩＤチェック失敗
	public const int UUID_CHECK_FAILURE = 205; // UUIDチェック失敗
	public const int BAN_USER = 206; // BAN ユーザー
	public const int UUID_ALREADY_REGISTERED = 207; // 多重登録
	public const int ACCOUNT_ID_ALREADY_REGISTERED = 208; // 多重登録
	public const int CB_USERHASH_NOTFOUND_WHITELIST = 209; // ホワイトリストにない
	/// <summary>
	/// The short and long length codes are separate, so each limit can be reported on its own.
	/// </summary>
	public const int TRANSFER_PASSWORD_LENGTH_SHORT = 210; // 引継パスワードが短すぎる
	public const int TRANSFER_PASSWORD_LENGTH_LONG = 211; // 引継パスワードが長すぎる
	public const int TRANSFER_PASSWORD_COOLTIME = 212; // 引継パスワードロック
	public const int TRANSFER_PASSWORD_NOT_EXIST = 213; // 引継パスワードがDBに存在しない
	public const int TRANSFER_PASSWORD_DIFFER = 214; // 引継パスワードが異なる
	public const int TRANSFER_PASSWORD_OTHER_PLATFORM = 215; // 引継元のプラットフォームが異なる
	public const int LOGIN_LIMIT_FOR_TRAFFIC = 216; // トラフィック制限中
	public const int TRANSFER_FB_USER_ID_NOT_EXIST = 217; // 引継FacebookユーザーIDがDBに存在しない
	public const int TRANSFER_FB_USER_ID_NOT_MISMATCH = 218; // 引継FacebookユーザーIDが異なる

	// IAP認証
	public const int IAP_PLATFORM_MISMATCH = 300; // プラットフォームが異なる
	public const int IAP_VERIFY_FAILURE = 301; // 認証失敗
	/// <summary>
	/// The IAP block skips 302 to 310, so 311 does not follow on from 301.
	/// </summary>
	public const int IAP_BIRTHDATE_NOT_REGISTERED = 311; // Birthdateが登録されていない
	
	// 招待コードチェック
	public const int INVITE_CODE_NOT_EXIST = 400; // 招待コードが存在しない
}
