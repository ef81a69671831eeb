/*
 * Implements the purchase backend for the ポテト path by relaying each purchase stage to the game
 * server over HTTP and turning the replies into callbacks. FetchProductList, StartPurchase and
 * CompletePurchase each store the caller's callbacks in fields, then run WaitHttpRequest as a
 * coroutine. That coroutine polls until the request finishes and calls the matching _dlgt or
 * _ErrHandler method. The callbacks live in single fields, so a new call of the same stage
 * replaces the callbacks of one still waiting. Server outcomes then reach PurchaseSuccessDelegate
 * or PurchaseFailureDelegate, which Awake wires to OnPurchaseSuccess and OnPurchaseFailure; these
 * update the shop state and show dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
/// <summary>
///課金APIのポテト版実装
/// </summary>
public class InAppPurchaseControlPotato : InAppPurchaseControl
{
	/// <summary>
	/// Request parameters shared by every purchase call; GetPurchaseConfig builds it once and
	/// PurchaseConfigInfo caches it.
	/// </summary>
	public class PurchaseConfig {
		public int language;
		public int platform_id;
		public int store_id;
		public string bundle_id;
	}
	public delegate void ConfirmAcceptDelegate(string uniq_id);
	public delegate void ConfirmDenyDelegate(string uniq_id);
	/// <summary>
	/// Shows a parental confirmation for pinfo and must finish by calling acceptDlgt or denyDlgt
	/// with the same uniq_id. Accept continues the start stage through the server, and deny ends it
	/// as rejected.
	/// </summary>
	public delegate void ConfirmDelegate(InAppPurchase.ProductInfo pinfo, string uniq_id, ConfirmAcceptDelegate acceptDlgt, ConfirmDenyDelegate denyDlgt);

	public delegate void SuccessDelegate(InAppPurchase.TransactionInfo? tinfo, Simulation.SimJsonCpPurchaseResult cpResult, int destination);
	public delegate void ErrorDelegate(InAppPurchase.TransactionInfo? tinfo, int error_code, Exception exception);

	#region MemberVariables

	/// <summary>
	/// Callbacks of the stage in progress, set when each stage starts and invoked by the HTTP
	/// handlers; each stage keeps only the latest pair.
	/// </summary>
	private Action<ProductInfoBase[]>	FetchProductListSuccessCallback;
	private Action						FetchProductListFailureCallback;
	private Func<string,string, bool>		StartPurchaseSuccessCallback;
	private Action<PURCHASE_START_RESULT>	StartPurchaseFailureCallback;
	private Action						CompletePurchaseSuccessCallback;
	private Action<PURCHASE_COMPLETE_RESULT>	CompletePurchaseFailureCallback;

	/// 課金の問い合わせ用初期設定.
	protected PurchaseConfig m_purchaseConfig;
	public PurchaseConfig PurchaseConfigInfo {
		get {
			// Created on first read, so the bundle identifier is only looked up when the first
			// request is built.
			if (m_purchaseConfig == null) {
				m_purchaseConfig = GetPurchaseConfig();
			}
			return m_purchaseConfig;
		}
	}

	/// 課金確認ダイアログ用デリゲート.
	protected ConfirmDelegate m_confirmDlgt;
	public ConfirmDelegate ConfirmPurchaseDelegate {
		get { return m_confirmDlgt; }
		set { m_confirmDlgt = value; }
	}

	/// 課金成功後の実績取得.
	protected SuccessDelegate m_successDlgt;
	public SuccessDelegate PurchaseSuccessDelegate {
		get { return m_successDlgt; }
		set { m_successDlgt = value; }
	}

	/// 課金失敗時.
	protected ErrorDelegate m_errorDlgt;
	public ErrorDelegate PurchaseFailureDelegate {
		get { return m_errorDlgt; }
		set { m_errorDlgt = value; }
	}

	#endregion

	#region MonobehaviourMethods
	/// <summary>
	/// Awake
	/// </summary>
	protected override void OnSingletonAwake()
	{
		base.OnSingletonAwake();
		// Registered with +=, so any other listeners on the same delegates stay attached;
		// OnSingletonDestroy removes these three again.
		PurchaseSuccessDelegate += OnPurchaseSuccess;
		PurchaseFailureDelegate += OnPurchaseFailure;
		// Start-stage aborts reported by the base class go through OnPurchaseAborted into the same
		// failure handling as server errors.
		this.PurchaseAbortedCallback += this.OnPurchaseAborted;
	}

	/// <summary>
	/// OnDestroy
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		base.OnSingletonDestroy();
		PurchaseSuccessDelegate -= OnPurchaseSuccess;
		PurchaseFailureDelegate -= OnPurchaseFailure;
		this.PurchaseAbortedCallback -= this.OnPurchaseAborted;
	}
	#endregion

	#region LocalCallbacks
	/// ポテト課金成功時の独自処理.
	void OnPurchaseSuccess(InAppPurchase.TransactionInfo? tinfo, Simulation.SimJsonCpPurchaseResult cpResult, int destination)
	{
		// Looks up the purchased product in the list cached from the product fetch. When no entry
		// matches, the tracking and the CP update are skipped, but the shop flags are still set
		// and the success dialog is still shown.
		ProductInfoBase baseInfo = Array.Find(m_productBaseList, (t) => { return t.productID == tinfo.Value.productID; });
		if (baseInfo != null) {
			// Android IAP Tracking in Chartboost
			SysDebug.Log(">>> 1 Chartboost Android IAP Tracking");
			// The price is sent as the plain price number with a fixed USD currency code.
			ChartboostSDK.Chartboost.trackInAppGooglePlayPurchaseEvent(baseInfo.name, "NULL", baseInfo.priceNumber.ToString(), "USD", baseInfo.productID, "NULL", "NULL");

			// APPFLYER.IAP.Tracking
			SysDebug.Log(">>> AppsFlyer IAP Tracking");
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("af_currency", "USD");
			parameters.Add("af_revenue", baseInfo.priceNumber.ToString());
			parameters.Add("af_quantity", "1");
			AppsFlyer.trackEvent("af_purchase", parameters.ToString());

			// GA IAP Tracking
			string prizepack_id = "None";
			// Finds the bonus whose price equals the product price. If several match, the last one
			// in list order wins, and with no match the ID stays "None".
			foreach (Simulation.SimJsonCpShopBonus bonus in Simulation.SimParamManager.jsonShopList.cpBonusList) {
				if (baseInfo.priceNumber == bonus.price) { prizepack_id = bonus.prizepackId.ToString(); }
			}
			GAUtil.LogTransaction(baseInfo.productID.ToString(), prizepack_id, baseInfo.priceNumber);

			// Update CP Info
			Simulation.SimParamManager.jsonHome.userParam.cp = cpResult.total_cp;
			// The server's total_cp replaces the local CP value before the UI refresh, so the
			// shown balance follows the server instead of being added to locally.
			Simulation.SimUserParamUtil.ApplyToUI();
		}
		Simulation.SimParamManager.isShopReload = true;
		Simulation.SimParamManager.isBuy = false;

		SimLoading.Hide();
		// The dialog reports paid plus free CP granted; for example, add_cp_buy 100 and
		// add_cp_free 20 show 120.
		int buy_cp = cpResult.add_cp_buy + cpResult.add_cp_free;
		string title_str = SysTextData.GetText("shop_rainbow_success_title");
		string desc_str = SysTextData.GetText ("shop_rainbow_success", new string[]{ buy_cp.ToString () });
		Simulation.SimSeqMessageDialog.CreateConfirm(title_str, desc_str, SysUIPanelId.System);
	}

	/// ポテト課金失敗時の独自処理.
	void OnPurchaseFailure(InAppPurchase.TransactionInfo? tinfo, int error_code, Exception exception)
	{
		string msg_str = SysTextData.GetText("shop_rainbow_failure");
		if (exception != null) {
			InAppPurchaseException exc = exception as InAppPurchaseException;
			if (exc != null) {
				switch (exc.ErrorCode) {
				// These three codes keep the generic failure text.
				case InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT: break;
				case InAppPurchaseException.ERRCODE_IAP_STARTPURCHASE: break;
				case InAppPurchaseException.ERRCODE_IAP_FAILEDMESSAGE: break;
				// Only a deferred purchase swaps in text showing the product's addCp. The text
				// shows "-" when the transaction or its product is unknown.
				case InAppPurchaseException.ERRCODE_IAP_DEFERREDMESSAGE:
					string addCp_str = "-";
					if (tinfo != null) {
						ProductInfoBase baseInfo = Array.Find(m_productBaseList, (t) => { return t.productID == tinfo.Value.productID; });
						if (baseInfo != null) {
							addCp_str = baseInfo.addCp.ToString();
						}
					}
					msg_str = SysTextData.GetText("shop_rainbow_deferred", new string[]{ addCp_str });
					break;
				}
			}
		}
		Simulation.SimParamManager.isShopFail = true;
		Simulation.SimParamManager.isBuy = false;

		SimLoading.Hide();

		// Result code 50208 opens the age dialog instead of the message dialog.
		// startPurchaseGoogle_ErrHandler and completePurchaseGoogle_ErrHandler forward the
		// server's res here, while the other callers pass 0.
		if( error_code == 50208 )
		{
			Simulation.SimSeqAgeDialog.Create();
		}
		else
		{
			Simulation.SimSeqMessageDialog.CreateConfirm(msg_str, SysUIPanelId.System);
		}
	}

	/// IAPのPurchase処理において、ポテトに渡された情報以外を参照した際に発生した例外を通知するコールバック.
	void OnPurchaseAborted(InAppPurchase.TransactionInfo? tinfo, PURCHASE_START_RESULT result_status)
	{
		if (PurchaseFailureDelegate != null) {
			int errcode = 0;
			// ABORTED maps to the failed-message code and DEFERRED to the deferred code. Any other
			// status keeps errcode 0 and so gets the generic failure message.
			switch (result_status) {
			case PURCHASE_START_RESULT.ABORTED:  { errcode = InAppPurchaseException.ERRCODE_IAP_FAILEDMESSAGE;   } break;
			case PURCHASE_START_RESULT.DEFERRED: { errcode = InAppPurchaseException.ERRCODE_IAP_DEFERREDMESSAGE; } break;
			}
			// Passing error_code 0 keeps this path out of the age dialog branch.
			PurchaseFailureDelegate(tinfo, 0, new InAppPurchaseException(errcode, string.Empty));
		}
	}
	#endregion

	#region VirtualImplements
	public override bool FetchProductList(Action<ProductInfoBase[]> successCallback, Action failureCallback)
	{
		// Store Callbacks
		this.FetchProductListSuccessCallback	= successCallback;
		this.FetchProductListFailureCallback	= failureCallback;

		// HTTP通信実行
		PurchaseConfig cfg = PurchaseConfigInfo;
		// The request takes its platform and store from the cached config.
		StartCoroutine(WaitHttpRequest<SimSeqHttpRequestCpProductList>
			(
				new SimSeqHttpRequestCpProductList() {
					platform	= cfg.platform_id,
					store	= cfg.store_id
				},
				productList_dlgt, productList_ErrHandler));
		// Returns true as soon as the request is queued; the real outcome arrives later through
		// the stored callbacks.
		return true;
	}

	public override bool StartPurchase(string productID, Func<string,string, bool> successCallback, Action<PURCHASE_START_RESULT> failureCallback)
	{
		// Store Callbacks
		this.StartPurchaseSuccessCallback	= successCallback;
		this.StartPurchaseFailureCallback	= failureCallback;

		// HTTP通信実行
		PurchaseConfig cfg = PurchaseConfigInfo;
		// Sends the product ID with the cached language, platform, store and bundle settings; a
		// successful reply goes on to startPurchaseCommon.
		StartCoroutine(WaitHttpRequest<SimSeqHttpRequestStartIapPurchaseGoogle>
			(
				new SimSeqHttpRequestStartIapPurchaseGoogle() {
					lang		= cfg.language,
					platform	= cfg.platform_id,
					store	= cfg.store_id,
					bundle_id	= cfg.bundle_id,
					product_id	= productID
				},
				startPurchaseGoogle_dlgt, startPurchaseGoogle_ErrHandler));
		return true;
	}

	public override bool CompletePurchase(string transactionID, string receiptEncoded, bool isLeftoverTransaction, Action successCallback, Action<PURCHASE_COMPLETE_RESULT> failureCallback)
	{
		// Store Callbacks
		this.CompletePurchaseSuccessCallback	= successCallback;
		this.CompletePurchaseFailureCallback	= failureCallback;

		// HTTP通信実行
		PurchaseConfig cfg = PurchaseConfigInfo;
		// isLeftoverTransaction is sent as presentbox 1, otherwise 0.
		StartCoroutine(WaitHttpRequest<SimSeqHttpRequestCompleteIapPurchaseGoogle>
			(
				new SimSeqHttpRequestCompleteIapPurchaseGoogle() {
					lang			= cfg.language,
					platform		= cfg.platform_id,
					store			= cfg.store_id,
					bundle_id		= cfg.bundle_id,
					transaction_id	= transactionID,
					receipt_data	= receiptEncoded,
					presentbox		= isLeftoverTransaction ? 1 : 0
				},
				completePurchaseGoogle_dlgt,  completePurchaseGoogle_ErrHandler));
		return true;
	}
	#endregion

	#region CallbacksForOtherWeb
	PurchaseConfig GetPurchaseConfig()
	{
		// Language, platform and store are fixed values; only the bundle ID is read at run time.
		return new PurchaseConfig() {
			language	= 1,	// 言語（1：日本語）
			platform_id	= 2,	// プラットフォームID（2：Google）
			store_id	= 2,	// ストアID（2：GooglePlay）
			bundle_id	= BundleVersion.GetBundleIdentifier()// バンドルID
		};
	}
	#endregion

	#region /*** HTTP通信 ***/
	// プロダクトリスト取得
	void productList_dlgt(SimSeqHttpRequestCpProductList req)
	{
		AppDebug.Log(">>> CpProductList Success !!!");
		// Converts each server product entry into a ProductInfoBase, mapping add_cp_buy to addCp
		// and add_cp_free to addCpFree. The result also becomes the list that the success and
		// failure handlers later search.
		ProductInfoBase[] sv_infomation = Array.ConvertAll(req.jsonResult.product_list,
			(id) => {
			return new ProductInfoBase() {
				productID = id.product_id,
				name = id.item_name,
				addCp = id.add_cp_buy,
				addCpFree = id.add_cp_free,
				priceNumber = id.price
			};
		});
		this.FetchProductListSuccessCallback(sv_infomation);
	}

	// プロダクトリスト取得失敗
	void productList_ErrHandler(SimSeqHttpRequestCpProductList req)
	{
		AppDebug.Log (">>> CpProductList Failure = " + req.jsonResult.msg);
		this.FetchProductListFailureCallback();
	}

	// 課金開始時
	void startPurchaseGoogle_dlgt(SimSeqHttpRequestStartIapPurchaseGoogle req)
	{
		// Any nonzero need_parental_confirm means a confirmation is required first.
		startPurchaseCommon (req.jsonResult.need_parental_confirm != 0, req.jsonResult.item_id, req.jsonResult.uniq_id);
	}
	void startPurchaseCommon(bool need_parental_confirm, string item_id, string uniq_id)
	{
		if (need_parental_confirm)
		{
			// If no confirm delegate is set, a purchase that needs confirmation is rejected at
			// once.
			if (this.ConfirmPurchaseDelegate != null)
			{
				InAppPurchase.ProductInfo pinfo = new InAppPurchase.ProductInfo();
				GetProductInfo(ref pinfo, item_id);
				this.ConfirmPurchaseDelegate(pinfo, uniq_id, this.ConfirmUnderAgeAccepted, this.ConfirmUnderAgeDenied);
			}
			else
			{
				this.StartPurchaseFailureCallback(PURCHASE_START_RESULT.REJECTED);
			}
		}
		else
		{
			// If the start success callback returns false, the product could not be chosen. That
			// case is reported locally as a select-product failure with error code 0.
			if (!this.StartPurchaseSuccessCallback(item_id, uniq_id)) {
				OnPurchaseFailure(null, 0, new InAppPurchaseException(InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT, string.Empty));
			}
		}
	}

	// 課金開始失敗時
	void startPurchaseGoogle_ErrHandler(SimSeqHttpRequestStartIapPurchaseGoogle req)
	{
		// The caller's start failure callback runs first, then the local failure handler. The
		// handler gets the server's res, so code 50208 can reach the age dialog.
		this.StartPurchaseFailureCallback(PURCHASE_START_RESULT.FAILURE);
		OnPurchaseFailure(null, req.jsonResult.res, new InAppPurchaseException(InAppPurchaseException.ERRCODE_IAP_STARTPURCHASE, req.jsonResult.msg));
	}

	/// <summary>
	/// Sends the confirmation with the same uniq_id. The error handler is null, so a failed confirm
	/// request invokes no callback.
	/// </summary>
	void ConfirmUnderAgeAccepted(string uniq_id)
	{
		// HTTP通信実行
		StartCoroutine(WaitHttpRequest<SimSeqHttpRequestConfirmPurchaseUnderAge>
			(
				new SimSeqHttpRequestConfirmPurchaseUnderAge() {
					uuid = uniq_id
				},
				confirmPurchase_dlgt, null));
	}

	void ConfirmUnderAgeDenied(string uniq_id)
	{
		// A denied confirmation ends the start stage as REJECTED without showing a failure dialog.
		this.StartPurchaseFailureCallback(PURCHASE_START_RESULT.REJECTED);
	}

	void confirmPurchase_dlgt(SimSeqHttpRequestConfirmPurchaseUnderAge req)
	{
		// The server reply supplies item_id and uniq_id; from here the flow matches the
		// no-confirmation branch of startPurchaseCommon.
		if (!this.StartPurchaseSuccessCallback(req.jsonResult.item_id, req.jsonResult.uniq_id)) {
			OnPurchaseFailure(null, 0, new InAppPurchaseException(InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT, string.Empty));
		}
	}

	// 課金完了時
	void completePurchaseGoogle_dlgt(SimSeqHttpRequestCompleteIapPurchaseGoogle req)
	{
		AppDebug.Log (">>> CompletePurchase Success !!!");

		// store Callbacks
		InAppPurchase.TransactionInfo? tinfo = CurrentTransactionInfo;
		// The transaction info is captured before the caller's completion callback runs, and then
		// passed to the success delegate with the server's CP result.
		this.CompletePurchaseSuccessCallback();
		if (PurchaseSuccessDelegate != null) {
			PurchaseSuccessDelegate(tinfo, req.jsonResult.cp_result, req.jsonResult.cp_destination);
		}
	}

	// 課金完了失敗時
	void completePurchaseGoogle_ErrHandler(SimSeqHttpRequestCompleteIapPurchaseGoogle req)
	{
		InAppPurchase.TransactionInfo? tinfo = CurrentTransactionInfo;
		var err_code = PURCHASE_COMPLETE_RESULT.FAILURE;
		// Result code 301 is reported to the caller as INVALID_RECEIPT, and every other failure as
		// FAILURE.
		if (req.jsonResult.res == 301) {
			err_code = PURCHASE_COMPLETE_RESULT.INVALID_RECEIPT;
		}
		this.CompletePurchaseFailureCallback(err_code);
		if (PurchaseFailureDelegate != null) {
			// The exception is null here, so OnPurchaseFailure shows the generic message unless
			// res is 50208.
			PurchaseFailureDelegate(tinfo, req.jsonResult.res, null);
		}
	}

	// HTTP待ち
	IEnumerator WaitHttpRequest<T>(T req, Action<T> successCallback, Action<T> failureCallback) where T : SimSeqHttpRequestBase
	{
		// Polls once per frame until the request finishes, then picks the handler by isSuccess; a
		// null handler makes that outcome silent.
		while(!req.request.isDone) { yield return null; }
		if (req.isSuccess) {
			if (successCallback != null) { successCallback(req); }
		} else {
			if (failureCallback != null) { failureCallback(req); }
		}
	}
	#endregion
		
}
}
