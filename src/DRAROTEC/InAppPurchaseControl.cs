/*
 * Runs a store purchase flow as a per-frame state machine on a singleton component. Update moves
 * from INIT, where a subclass fetches the product list, to SETUP, where the native InAppPurchase
 * plugin's product data is merged in. It then reaches MAIN, which takes transaction IDs queued by
 * the plugin's message callbacks one at a time and passes each to the subclass's CompletePurchase
 * for receipt checking. The current transaction stays in m_transactionInfo until it is finished or
 * rejected, so a failed check is sent again from MAIN. m_waitPurchase and m_isPresentBoxSequence
 * are shared by SelectProduct, the plugin callbacks and the completion callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DRAROTEC;

namespace DRAROTEC
{
public abstract class InAppPurchaseControl : SysSingletonBase<InAppPurchaseControl> {
	public class ProductInfoBase {
		public string 	productID;	// プロダクトID
		public string 	name;
		public int 		addCp;
		public int 		addCpFree;
		public int 		priceNumber;
	}
	public class ProductInfo : ProductInfoBase{
		public string 	price;
	}
    public enum PURCHASE_START_RESULT
    {
        FAILURE,
        REJECTED,
        ABORTED,
        DEFERRED,
        SUCCESS
    };

    public enum PURCHASE_COMPLETE_RESULT
    {
        FAILURE,
        INVALID_RECEIPT,
        SUCCESS
    };

    /// <summary>
    /// Becomes true once SETUP has built m_productInfo and queued leftover transactions. ERROR uses
    /// it to choose between re-running INIT and returning to MAIN.
    /// </summary>
    protected bool							m_prepared;
	/// <summary>
	/// Set when a purchase starts and otherwise recomputed by UpdateWaitPurchaseState as "queue not
	/// empty". While it is true, SelectProduct refuses new purchases.
	/// </summary>
	protected bool							m_waitPurchase;

	protected bool							m_isPresentBoxSequence;//true:プレゼントボックスに追加するシーケンス,false:まだ済んでいないプレゼントがあるのでユーザリソースに加算するシーケンス

    protected ProductInfoBase[] m_productBaseList;
    /// <summary>
    /// Store-side product data, built in SETUP at the same indices as m_productBaseList. It is null
    /// until then.
    /// </summary>
    protected InAppPurchase.ProductInfo[] m_productInfo;
    /// <summary>
    /// The transaction being verified. checkPurchasedQueue takes a new ID from the queue only while
    /// this is invalid.
    /// </summary>
    protected InAppPurchase.TransactionInfo m_transactionInfo;

	/// <summary>
	/// Transaction IDs waiting for verification, filled by the purchase and restore messages and by
	/// InsertIncompleteTransaction, and drained in MAIN.
	/// </summary>
	protected Queue<string> 				m_purchasedQueue;
	/// <summary>
	/// IDs the store still held unfinished when setup completed. finishTransaction removes them,
	/// and a match makes startCpBuy flag the transaction as leftover.
	/// </summary>
	protected List<string> 					m_leftTransactionList;

	protected System.Action<InAppPurchase.TransactionInfo ?, PURCHASE_START_RESULT> m_purchaseAbortedCallback;
    public System.Action<InAppPurchase.TransactionInfo ?, PURCHASE_START_RESULT> PurchaseAbortedCallback
    {
        get { return m_purchaseAbortedCallback; }
        set { m_purchaseAbortedCallback = value; }
    }

    /// <summary>
    /// GET_PRODUCT and CHECK_RECEIPT do nothing in Update; they hold the machine still until a
    /// fetch or verify callback sets the next state.
    /// </summary>
    protected enum State{
		WAIT,
		INIT,
		GET_PRODUCT,
		SETUP,
		MAIN,
		CHECK_RECEIPT,
		ERROR
	};
    public abstract  bool FetchProductList(System.Action<InAppPurchaseControl.ProductInfoBase[]> successCallback, System.Action failureCallback);
    public abstract bool StartPurchase(string productID, System.Func<string, string, bool> successCallback, System.Action<PURCHASE_START_RESULT> failureCallback);
    public abstract bool CompletePurchase(string transactionID, string receiptEncoded, bool isLeftoverTransaction, System.Action successCallback, System.Action<PURCHASE_COMPLETE_RESULT> failureCallback);
    /// <summary>
    /// Start replaces this with WAIT, so nothing runs until StartInitialize sets INIT.
    /// </summary>
    protected State m_state = State.INIT;

	//| Monobehaviour
    void Start(){
    	changeState(State.WAIT);
    }

    public InAppPurchase.TransactionInfo CurrentTransactionInfo
    {
        get{
            return m_transactionInfo;
        }
        set
        {
            m_transactionInfo = value;
        }
    }
    void Update()
    {
        switch(m_state){
        case State.WAIT:
            break;
        // If the subclass accepts the fetch, the machine waits in GET_PRODUCT for its callbacks;
        // if it returns false, INIT tries again next frame.
        case State.INIT:
            {
                if (startGetProduct())
                {
                    changeState(State.GET_PRODUCT);
                }
            }
            break;
        case State.GET_PRODUCT:
            break;
        case State.SETUP:
            {
                // Polled each frame until the plugin reports the product data requested in
                // InitInAppPurchase_Core.
                if( InAppPurchase.IsProductsDownloaded() )
                {
                    
                    m_productInfo = new InAppPurchase.ProductInfo[m_productBaseList.Length];
                    for( int i=0; i < m_productBaseList.Length; ++i)
                    {							
                        // Each store entry is fetched by the base list's product ID, so both
                        // arrays share indices, e.g. base entry 2 ends up in m_productInfo[2].
                        InAppPurchase.GetProductInfo ( m_productBaseList[i].productID, out m_productInfo[i] );
                        AppDebug.Log("productID:"+ m_productInfo[i].productID+" name:"+m_productInfo[i].name+" price:"+m_productInfo[i].price );
                    }
                    // Leftover transactions are queued before MAIN starts, so its first frame
                    // already finds them.
                    InsertIncompleteTransaction();
                    m_prepared = true;
                    changeState(State.MAIN);
                }
            }
            break;
        case State.MAIN:
            {
                checkPurchasedQueue();
            }
            break;
        case State.CHECK_RECEIPT:
            {
            }
            break;
        // ERROR lasts one frame. An unprepared controller starts over from INIT and fetches
        // products again; a prepared one returns to MAIN, where a transaction still held in
        // m_transactionInfo is sent again.
        case State.ERROR:			
            {
                if (!IsPrepared())
                {
                    changeState(State.INIT);
                }
                else
                {
                    changeState(State.MAIN);
                }
                m_isPresentBoxSequence = true;
            }
            break;
        }
    }

	/// <summary>
	/// Clearing m_prepared makes ERROR fall back to INIT and lets InitInAppPurchase_Core create the
	/// plugin again.
	/// </summary>
	public void StartInitialize(){	
		m_prepared = false;

        m_isPresentBoxSequence = true;//InAppPurchaseControlのシーケンスに入る時は基本非消費型アイテムはプレゼントボックスに送る
		changeState(State.INIT);
	}
	/// <summary>
	/// Recomputes the waiting flag from the queue, so a controller left waiting with an empty queue
	/// becomes selectable again.
	/// </summary>
	public void Restart(){

        m_isPresentBoxSequence = true;
        UpdateWaitPurchaseState();
	}

	public bool IsPrepared(){
		return m_prepared;
	}

	public bool IsWaitingForPurchase(){
		return m_waitPurchase;
		}
	public bool CanMakePayments(){
		return InAppPurchase.CanMakePayments();
	}
	public uint GetTransactionNum(){
		return InAppPurchase.GetTransactionNum();
	}

	/// <summary>
	/// Has an effect only before setup completes and after a product list has arrived, because
	/// InitInAppPurchase_Core returns early otherwise.
	/// </summary>
	public void RequestProductsDataExternal(){
		InitInAppPurchase_Core();
	}


	/// <summary>
	/// Returns only entries the store marks valid whose ID also appears in m_productBaseList. Name,
	/// addCp, addCpFree and priceNumber come from the base list and the price string from the
	/// store. Before SETUP finishes, m_productInfo is null and the list stays empty.
	/// </summary>
	public void GetProductInfo( ref List<ProductInfo> info){		
		AppDebug.Log("GetProductInfo()");
		info.Clear();
		if(m_productInfo != null){
			foreach( var pi in m_productInfo ){
				if( pi.valid == true ){
					ProductInfoBase pb = System.Array.Find(m_productBaseList ,(InAppPurchaseControl.ProductInfoBase t)=>{ return (t.productID == pi.productID); } );
					if(pb != null){
						ProductInfo i = new ProductInfo();
						i.productID = pi.productID;
						i.name = pb.name;
						i.price = pi.price;						
						i.addCp = pb.addCp;
						i.addCpFree = pb.addCpFree;
						i.priceNumber = pb.priceNumber;
						info.Add(i);
					}
				}
			}
		}
	}

	/// <summary>
	/// info.valid is cleared first, so an unknown ID leaves the caller with an invalid entry.
	/// m_productInfo must already have been built in SETUP.
	/// </summary>
	public void GetProductInfo( ref InAppPurchase.ProductInfo info,string productID){		
		info.valid = false;
		for(int i=0;i<m_productInfo.Length;++i){
			if( m_productInfo[i].productID == productID ){
				info = m_productInfo[i];
				break;
			}
		}
	}

	/// <summary>
	/// The store call is given to StartPurchase as its success callback and reports whether the
	/// plugin accepted the product. A rejection there, or the failure callback, recomputes the
	/// waiting flag from the queue.
	/// </summary>
	public bool SelectProduct(string product_id)
	{
		if( IsWaitingForPurchase() ){
			return false;
		}
		AppDebug.Log("SelectProduct : "+product_id);

        bool result = StartPurchase(product_id, (productID, devPayload)=>{
            if (!InAppPurchase.SelectProduct(productID, devPayload))
            {
                UpdateWaitPurchaseState();
                return false;
            }
            return true;
        }, (PURCHASE_START_RESULT result_status) => {
            m_isPresentBoxSequence = true;
            UpdateWaitPurchaseState();
        });
        
        
        if (result)
        {
            // A started purchase blocks further selections and leaves the present-box sequence.
            // The resulting transaction is then flagged as leftover in startCpBuy only if its ID
            // is in m_leftTransactionList.
            m_waitPurchase = true;
            m_isPresentBoxSequence = false;
        }

        return result;
	}
    public bool SelectProductByIndex(int index)
	{
        // index follows m_productInfo order, which matches m_productBaseList.
        return SelectProduct(m_productInfo[index].productID);
	}

    protected void UpdateProductListMessage( string res )
	{
		AppDebug.Log("InAppPurchaseControl:UpdateProductListMessage called");	
		// The product list message arrives URL-escaped and is unescaped before it goes back to the
		// plugin.
		string utf8Res = WWW.UnEscapeURL(res);
	    InAppPurchase.UpdateProductList( utf8Res );
	    
	}

    /// <summary>
    /// The ID is only queued here; MAIN verifies it later.
    /// </summary>
    protected void PurchasedMessage(string transaction_id)
	{
		AppDebug.Log("InAppPurchaseControl:PurchasedMessage called");
		m_purchasedQueue.Enqueue( transaction_id );
		AppDebug.Log("InAppPurchaseControl:PurchasedMessage enqueue "+transaction_id);
	}
    /// <summary>
    /// A failed purchase is finished at once, which also drops it from the leftover list, and is
    /// reported to PurchaseAbortedCallback as ABORTED.
    /// </summary>
    protected void FailedMessage(string transaction_id)
	{
		AppDebug.Log("InAppPurchaseControl:FailedMessage called");
		finishTransaction( transaction_id );

        if (PurchaseAbortedCallback != null)
        {
            InAppPurchase.TransactionInfo ti = new InAppPurchase.TransactionInfo();
            InAppPurchase.GetTransactionInfo(transaction_id, out ti);
            
            PurchaseAbortedCallback(ti, PURCHASE_START_RESULT.ABORTED);
        }

        UpdateWaitPurchaseState();
	}
    protected void RestoreMessage(string transaction_id)
	{
		AppDebug.Log("InAppPurchaseControl:RestoreMessage called");

		m_purchasedQueue.Enqueue( transaction_id );
		AppDebug.Log("InAppPurchaseControl:RestoreMessage enqueue "+transaction_id);
	}

    /// <summary>
    /// Unlike FailedMessage, a deferred transaction is not finished; it is only reported as
    /// DEFERRED and the waiting flag is recomputed.
    /// </summary>
    protected void DeferredMessage(string transaction_id)
    {
        AppDebug.Log("InAppPurchaseControl:DeferredMessage called");

        if (PurchaseAbortedCallback != null)
        {
            InAppPurchase.TransactionInfo ti = new InAppPurchase.TransactionInfo();
            InAppPurchase.GetTransactionInfo(transaction_id, out ti);
            
            PurchaseAbortedCallback(ti, PURCHASE_START_RESULT.DEFERRED);
        }
        UpdateWaitPurchaseState();
    }

    protected void changeState(State st){

        m_state = st;
	}
	protected bool findLeftTransactionID(string id){
		foreach( var tid in m_leftTransactionList ){
			if( tid == id ){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Returns the subclass's answer to the fetch request. Its success callback stores the list and
	/// sets up the plugin, moving to SETUP; its failure callback moves to ERROR.
	/// </summary>
	protected bool startGetProduct(){
		AppDebug.Log("InAppPurchaseControl:startGetProduct()");

        return FetchProductList((ProductInfoBase[] list) =>
        {
            m_productBaseList = list;
            InitInAppPurchase_Core();
        }, () =>
        {
            changeState(State.ERROR);
        });
	}
    void InitInAppPurchase_Core()
    {
        AppDebug.Log("InAppPurchaseControl:InitInAppPurchase_Core()");

        // Skipped once prepared, and while no product list has arrived.
        if (!m_prepared)
        {
            if (m_productBaseList != null)
            {

                AppDebug.Log("InAppPurchaseControl:Create called");

                AppDebug.Log("InAppPurchaseControl:GameObjectname:" + gameObject.name);
                var info = new InAppPurchase.InitInfo();
                // The plugin reports back by calling methods on this GameObject by name, so these
                // strings must match the message handlers in this class.
                info.gameObjectName = gameObject.name;
                info.cbUpdateProductList = "UpdateProductListMessage";
                info.cbPurchaseSuccess = "PurchasedMessage";
                info.cbPurchaseFailure = "FailedMessage";
                info.cbPurchaseRestore = "RestoreMessage";
                info.cbPurchaseDeferred = "DeferredMessage";
                InAppPurchase.Create(info);

                foreach (var p in m_productBaseList)
                {
                    AppDebug.Log("-> product_id = " + p.productID);
                    InAppPurchase.AddProductID(p.productID);
                }

                InAppPurchase.RequestProductsData();
                changeState(State.SETUP);
            }
        }
    }


    /// <summary>
    /// Returns what CompletePurchase returns. On true, Update waits in CHECK_RECEIPT until one of
    /// the callbacks below sets the state.
    /// </summary>
    protected bool startCpBuy()
	{
		AppDebug.Log("InAppPurchaseControl::startCpBuy "+(m_isPresentBoxSequence ? "toPresentBox" : "toUserResource"));
		// The receipt goes to UTF-8 bytes and back as an ASCII string. When isBase64Encoded is
		// zero, that string is then Base64-encoded, e.g. "abc" becomes bytes 61 62 63 and then
		// "YWJj".
		string base64 = System.Text.Encoding.ASCII.GetString( System.Text.Encoding.UTF8.GetBytes( m_transactionInfo.receipt ) );
		string base64Receipt;

		if (m_transactionInfo.isBase64Encoded != 0)
        {
			base64Receipt = base64;
		}
        else
        {
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(base64);
            base64Receipt = System.Convert.ToBase64String(bytes);
		}
		AppDebug.Log("InAppPurchaseControl:start verify receipt tid=" + m_transactionInfo.transactionID +"(productID="+ m_transactionInfo.productID+")" );	

		bool isLeftoverTransaction = false;
        // A transaction handled outside a user-started purchase, or one found unfinished at setup,
        // is passed as leftover.
        if (m_isPresentBoxSequence || findLeftTransactionID(m_transactionInfo.transactionID))
        {
			isLeftoverTransaction = true;
		}

       // On success the transaction is finished and cleared, so MAIN can take the next queued ID.
       return CompletePurchase( m_transactionInfo.transactionID, base64Receipt, isLeftoverTransaction, ()=>
        {
            finishTransaction(m_transactionInfo.transactionID);
            m_transactionInfo.clear();
            changeState(State.MAIN);
            m_isPresentBoxSequence = true;//通常のシーケンスに戻ったらプレゼントボックスへ送るフラグtrueにする.
            UpdateWaitPurchaseState();
        }, (PURCHASE_COMPLETE_RESULT result_status) => {

            // Any other failure keeps m_transactionInfo valid, so once ERROR returns to MAIN the
            // same receipt is sent again.
            if (result_status == PURCHASE_COMPLETE_RESULT.INVALID_RECEIPT)
            {
                //receiptが原因で失敗したらそのtransactionIDで再試行してもずっと失敗するので
                //もうそのトランザクションを消す.
                finishTransaction(m_transactionInfo.transactionID);
                m_transactionInfo.clear();
            }
            
            changeState(State.ERROR);
            m_isPresentBoxSequence = true;//通常のシーケンスに戻ったらプレゼントボックスへ送るフラグtrueにする.
            UpdateWaitPurchaseState();
        });
	}
	/// <summary>
	/// The ID leaves the leftover list whether or not the plugin reports success.
	/// </summary>
	protected void finishTransaction(string id){

		if( InAppPurchase.FinishTransaction(id) ){
			AppDebug.Log("InAppPurchaseControl:FinishTransaction success id="+id );	
		}
        else
        {
			AppDebug.Log("InAppPurchaseControl:FinishTransaction fail id="+id );
		}
		m_leftTransactionList.Remove(id);
	}


	protected void checkPurchasedQueue()
	{
		// Only while no transaction is in progress, IDs are dequeued until the plugin returns info
		// for one; IDs it cannot resolve are dropped. An empty queue leaves the info invalid.
		if( !m_transactionInfo.isValid() )
		{
			while( m_purchasedQueue.Count > 0 )
			{					
				string tid = m_purchasedQueue.Dequeue();
				
				m_transactionInfo.clear();
                if (!InAppPurchase.GetTransactionInfo(tid, out m_transactionInfo))
                {
					AppDebug.Log("InAppPurchaseControl:checkPurchasedQueue GetTransactionInfo failed");
					m_transactionInfo.clear();	
				}
                else
                {
					break;
				}
			}
		}
		if( m_transactionInfo.isValid() )
		{
			AppDebug.Log("Send Receit.");
            // If CompletePurchase refuses, the state stays MAIN and the same transaction is tried
            // again next frame.
            if (startCpBuy())
            {
                changeState(State.CHECK_RECEIPT);
            }
		}
	}
	/// <summary>
	/// Skips empty IDs. With two pending IDs, each is added to the leftover list once and enqueued
	/// even if already listed, and the non-empty queue then sets the waiting flag.
	/// </summary>
	private void InsertIncompleteTransaction()
	{
		uint num = InAppPurchase.GetTransactionNum();
		AppDebug.Log("InAppPurchaseControl:left transaction num="+num.ToString() );	
		if( num > 0 ){
			for(int i=0;i<num;++i){						
				string tid = InAppPurchase.GetTransactionID( i );
				if( !string.IsNullOrEmpty( tid ) )
				{
					if( !findLeftTransactionID(tid) )
					{
						m_leftTransactionList.Add(tid);
						AppDebug.Log("InAppPurchaseControl:transaction " + tid+ " leftList added");	
					}
                    else
                    {
						AppDebug.Log("InAppPurchaseControl:AddLeftTransactionID " + tid+ " leftList dupe.");	
					}
					m_purchasedQueue.Enqueue( tid );
					AppDebug.Log("InAppPurchaseControl:InsertIncompleteTransaction enqueue "+tid);	
				}
			}
		}
        
        UpdateWaitPurchaseState();
	}
    private void UpdateWaitPurchaseState()
    {
        m_waitPurchase = (m_purchasedQueue.Count > 0);
    }
    //| virtual functions
    protected override void OnSingletonAwake()
    {
        // Created on awake because the message handlers and Update use these without null checks.
        m_purchasedQueue = new Queue<string>();
        m_leftTransactionList = new List<string>();
    }

    //デストラクタ
    protected override void OnSingletonDestroy()
    {
        // Shuts down the native plugin created in InitInAppPurchase_Core.
        InAppPurchase.Destroy();
    }

}
}
