using UnityEngine;
using DRAROTEC;

/// <summary>
/// Pnote初期化処理.
/// </summary>
public class PnoteInitializer : MonoBehaviour
{
	// Pnote APPID
	static readonly string APP_ID = "YOUR_PNOTE_APP_ID";
	// Pnote SECREY_KEY
	static readonly string SECRET_KEY = "YOUR_PNOTE_SECRET_KEY";
	// Pnote SENDERS_ID
	static readonly string SENDER_ID = "YOUR_PNOTE_SENDER_ID";

	private SysProcedure m_Proc;

	/// <summary>
	/// Awake.
	/// </summary>
	void Awake()
	{
		
	}
	
	/// <summary>
	/// Start.
	/// </summary>
	void Start()
	{
		// Runs Init on the first Update, then WaitAccount each frame until Func is cleared.
		m_Proc = new SysProcedure(Init);
	}
	
	/// <summary>
	/// Update.
	/// </summary>
	void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// 最後に呼ばれる
	/// </summary>
	void OnDestroy()
	{
	}

	// Pnote初期化
	void Init()
	{
		// Pnote APPIDの設定
		AppPreference.PnoteDefinition_setAappid(APP_ID);
		// Pnote SECRET_KEYの設定
		AppPreference.PnoteDefinition_setSecretkey(SECRET_KEY);
		// Pnote SENDER_IDの設定
		AppPreference.PnoteDefinition_setSenderid(SENDER_ID);
		// UUIDの取得待ち
		m_Proc.Func = WaitAccount;
	}

	// UUID取得待ち
	void WaitAccount()
	{
		// Waits for the build setting singleton before reading the account id, retrying every
		// frame through the procedure.
		if(SysSingletonBase<SysBuildSetting>.instance == null) {
			return;
		}
		if ( ! string.IsNullOrEmpty(SysAccount.accountId))
		{
			// Pnoteの初期化
			PnoteHandler.InitGUID(SysAccount.accountId);
			// 処理終了
			m_Proc.Func = null;
		}
	}
}
