/*
 * Runs the shop screen as a set of phased state machines. OnInitialize builds the view and starts
 * a shop-list request. cmdCreate waits for that list and for the in-app purchase product info,
 * builds the view and opens tab 0. cmdInput then idles between phase 0 and phase 1. The button
 * handlers only record a pending dialog in cmdDialogRequest_, along with dialogType_, goodsId_ and
 * priceRainbow_. cmdInput waits for that dialog's answer and sends the buy request; on success
 * DialogAnswerYes applies the result to SimParamManager state, and callbacks are removed before
 * dialog, reload and purchase waits and re-added in phase 0.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimShopWindow : SimWindowBase{
	//================================
	// param
	//================================
	private const int DIALOG_SUTAMINA = 1;
	private const int DIALOG_LICENSE = 2;
	private const int DIALOG_BOX = 3;
	private const int DIALOG_EVENT = 4;
	private const int DIALOG_ORB_REMOVE = 5;
	/// <summary>
	/// Seconds that cmdCreate phase 101 keeps polling IsPrepared, summing Time.deltaTime, before it
	/// shows the no-list dialog and moves to phase 200.
	/// </summary>
	private const float WAIT_PRODUCT_LIST_TIME = 5.0f;
	
    //================================
	// Scene
	//================================
	public static readonly int STAMINA_USE_ITEM=1; //スタミナ節約で減る量
	
	//================================
	// var
	//================================
	
	private SimShopView     view_;
	
	/// <summary>
	/// Window-change result passed to Done. In phase 1 it is filled from SimUIManager or a banner
	/// when null, and a non-null value with no buy pending ends the window.
	/// </summary>
	SimWindowInputResult    inputResult_ = null;
	/// <summary>
	/// Set by a button handler. When it is non-null in phase 1, cmdInput jumps to phase 100 and
	/// waits for the answer; confirm-only dialogs such as full stamina also come through here.
	/// </summary>
	SysCommandRequest       cmdDialogRequest_ = null;
	SimSeqHttpRequestShopList   requestShopList_ = null;
    SimSeqHttpRequestShopBuy    requestShopBuy_ = null;
	SimSeqHttpRequestShopView	requestView_ = null;
	/// <summary>
	/// GetProductInfo fills this in OnInitialize; cmdCreate moves it into
	/// SimParamManager.jsonProductList and then sets it to null.
	/// </summary>
	List<InAppPurchaseControl.ProductInfo> m_productInfo = new List<InAppPurchaseControl.ProductInfo> ();	// 課金商品一覧
		
	/// <summary>
	/// Holds one of the DIALOG_ constants, chosen by the pressed handler and read by
	/// DialogAnswerYes after a successful buy.
	/// </summary>
	int     dialogType_ = 0;	// ダイアログの種類を保存
	int 	goodsId_ = 0;		// 購入したいアイテムのID
	/// <summary>
	/// Amount subtracted from cp after a successful buy; it is zero when the purchase consumes a
	/// held potStamina or potPower item instead.
	/// </summary>
	int 	priceRainbow_ = 0;	// にじ
	float 	waitTimer_;
	bool	isInitEnd_ = false;
	/// <summary>
	/// Set by OnPressEventItem when this purchase reaches the item's limit; it makes phase 200
	/// refetch the list through phase 300.
	/// </summary>
	bool	isResetList_ = false;
	/// <summary>
	/// Set by OnPressRainbowGear when a product's end time has passed; phase 1 then shows the end
	/// message and reloads.
	/// </summary>
	bool	isEventEnd_ = false;	// イベント終了した場合の処理
	/// <summary>
	/// Product info is copied into m_productInfo by reference here, while the shop list request
	/// started below is polled in cmdCreate phase 0.
	/// </summary>
	public override SimViewBase OnInitialize(){
		//BGM 関連
		SysAudioPlayer.PlayBGM("bgm_sim_common");
		//BG
		this.bgType = SimBGType.BgShop;
		//上部メニュー
		this.menuTitle = SysTextData.GetText("title_shop_top");
        // ビュー毎に継承するViewBaseクラスを生成
        this.view_ = new SimShopView(); 
		
		//購入可能リスト取得
		SysSingletonBase<InAppPurchaseControl>.instance.GetProductInfo(ref m_productInfo);	// 課金情報
		// cmdCreate phase 0 breaks out until request.isDone and only then reads jsonResult.
		requestShopList_ = new SimSeqHttpRequestShopList();
		requestView_ = null;
		
		return view_;
	}
 	/// <summary>
 	/// Polling state machine: a phase breaks out to wait and resumes on the next call. Creation
 	/// ends with Done() in phase 102, or with Done(inputResult_) after the timeout dialog in phase
 	/// 200.
 	/// </summary>
 	public override void cmdCreate() {
		switch( phase ) {

		case 0:
			// リストを表示する
			if(requestShopList_ != null)
            {
                // サーバからの通信が終わるまで待つ
                if (!requestShopList_.request.isDone)break;
				// responseデータから商品一覧jsonに値を入れる
				SimParamManager.jsonShopList = requestShopList_.jsonResult;
				requestShopList_ = null;
			}
			//バッジ情報更新
			WaitSequence(new SimSeqUpdateBadgeData());
			phase = 100;
			
			// リスト情報を格納
			SimParamManager.jsonProductList = m_productInfo;
			m_productInfo = null;
			
			// 商品ボタンとかを更新
			WaitCommand(this.view_, this.view_.cmdCreate);
			phase = 102;
			break;

		// ここから課金アイテム情報取得
		case 100:
			// If purchase control is already prepared, the product info is published and the view
			// built without fetching again.
			if(SysSingletonBase<DRAROTEC.InAppPurchaseControl>.instance.IsPrepared())
			{
				SimParamManager.jsonProductList = m_productInfo;
				m_productInfo = null;
				
				// 商品ボタンとかを更新
				phase = 102;
				WaitCommand(this.view_, this.view_.cmdCreate);
				break;
			}
			
			// 初期化待ちだったら商品情報を更新する
			waitTimer_ = 0;
			// Starts a fresh product fetch; phase 101 polls IsPrepared until it succeeds or
			// WAIT_PRODUCT_LIST_TIME elapses.
			SysSingletonBase<DRAROTEC.InAppPurchaseControl>.instance.RequestProductsDataExternal();
			phase++;
			break;

		// 課金アイテム情報取得
		case 101:
			if(SysSingletonBase<DRAROTEC.InAppPurchaseControl>.instance.IsPrepared())
			{
				SimParamManager.jsonProductList = m_productInfo;
				m_productInfo = null;
				
				// 商品ボタンとかを更新
				WaitCommand(this.view_, this.view_.cmdCreate);
				phase++;
				break;
			}
			
			// Example: at 60 fps deltaTime is about 0.0167, so the 5-second timeout is reached
			// after roughly 300 calls.
			waitTimer_ += Time.deltaTime;
			if(waitTimer_ >= WAIT_PRODUCT_LIST_TIME)
			{
				// タイムアウトで終了
				WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_none_list_text"), SysUIPanelId.Dialog));
				// Phase 200 reads the confirm dialog's answer through lastRequest.
				phase = 200;	// 終了へ
			}
			break;

		// 初期化終了
		case 102:
			
			// The item scroll view replaces scrollView before OnPressTab(0) selects the first tab.
			view_.scrollView.gameObject.SetActive(false);
			view_.itemScrollView.gameObject.SetActive(true);
			
			// Copies the server's item badge flag onto the tab; OnPressTab(1) clears both of them.
			view_.shopTab.isGoBadge = SimParamManager.jsonShopList.isItemBadge;
			OnPressTab(0);
			Done();
			break;

		// タイムアウトした場合は、ホーム画面に戻る
		case 200:
			// Button1 on the no-list confirm returns to the home window; any other result keeps
			// phase 200 so it is checked again.
			switch((int)lastRequest.result)
			{
			case SimDialogResult.Button1:
                this.inputResult_ = new SimWindowInputResult
                {
                    changeType = SimWindowChangeType.Top,
                    nextWindow = new SimHomeWindow(true),
                    select = SimMenuButtonSelect.Home
                };
                Done(inputResult_);
                break;
            default:
                break;
			}
        break;
		}
	}
	/// <summary>
	/// Input loop. Phase 0 resets state and registers callbacks, and phase 1 idles. From phase 1 it
	/// dispatches to dialog (100), buy (200), limited reload (300), full reload (400) or in-app
	/// purchase (500) handling, and most of these end by setting phase back to 0.
	/// </summary>
	public override void cmdInput() {
		if(isInitEnd_)
		{
			isInitEnd_ = false;
            inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Top,
                nextWindow = new SimHomeWindow(true),
                select = SimMenuButtonSelect.Home
            };
            Done(inputResult_);
		}
		switch( phase ) {
		// Also reached by goto from phase 101 when the answer is 1, so a cancelled dialog
		// re-registers the callbacks removed in phase 100.
		case 0: 
			// フェーズリセット
			phase = 0;
			inputResult_ = null;
			cmdDialogRequest_ = null;
			dialogType_ = 0;
			isEventEnd_ = false;
			SimParamManager.isShopFail = false;
			SimParamManager.isBuy = false;
			// Pairs with removeCallback_ in phases 100, 400, 500 and on the back-button path, so
			// each pass through phase 0 adds every handler once.
			addCallback_();
			SimUIManager.BeginAcceptButtonPress();
			phase++;
			break;

		// とりあえずタブを見ているときはリロードされるかをチェックする
		case 1:
			// OnPressTab(1) starts requestView_ when the shop badge is set; once it succeeds, the
			// badge is cleared locally and pushed through OnBadgeData.
			if(requestView_ != null && requestView_.isSuccess)
			{
				// バッジを消す
				requestView_ = null;
				SimParamManager.jsonBadgeData.shop = false;
				SimParamManager.OnBadgeData();
			}
			
			// タブなどを操作している時にリロードされたらリロードの動きをさせる
			if(SimParamManager.isShopReload == true)
			{
				// Phase 400 clears isShopReload before the list is requested.
				goto case 400;
			}
			
			// Handlers only set cmdDialogRequest_, so a button press is acted on during the next
			// phase-1 call.
			if( cmdDialogRequest_ != null){
				// 商品がクリックされたらダイアログを処理する
				goto case 100;
			}
			else
			{
				// イベント終了した場合
				if(isEventEnd_)
				{
					isEventEnd_ = false;
					// Shows the end message on the System panel, then reloads the list.
					SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_limit_end_text"), SysUIPanelId.System);
					goto case 400;
				}
				
				// OnPressRainbowGear sets isBuy once a product is selected; phase 501 waits for it
				// to become false.
				if(SimParamManager.isBuy)
				{
					goto case 500;
				}
				
				// Sources are tried in order: SimUIManager, then rScrollBanner, and iScrollBanner
				// only when rScrollBanner is null.
				if(inputResult_ == null){
					inputResult_ = SimUIManager.inputResult;
					// バナーから取得
					if(inputResult_ == null)
					{
						if(view_.rScrollBanner != null)
						{
							inputResult_ = view_.rScrollBanner.inputResult;
						}
						else if(view_.iScrollBanner != null)
						{
							inputResult_ = view_.iScrollBanner.inputResult;
						}
					}
					
					if(inputResult_ == null)
					{
						break;
					}
				}
				// With no buy request outstanding, any input result leaves the shop; otherwise
				// phase 200 processes the purchase first.
				if(requestShopBuy_ == null) {
				  // 戻るボタンを押して終了
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
				}
				// 購入結果を処理する
				goto case 200;
			}

		// ダイアログの入力待ち
		case 100:
			phase = 100;
				removeCallback_();
	            SimUIManager.EndAcceptButtonPress();
                // Phase 101 runs once the dialog request has completed.
                WaitRequest( cmdDialogRequest_ );
				phase++;
			break;
		case 101:
			// An answer of 2 creates the buy request for goodsId_ and an answer of 1 returns to
			// phase 0; any other answer ends the window only if the result also casts to a
			// SimWindowInputResult.
			inputResult_ = cmdDialogRequest_.result as SimWindowInputResult;
			int answer = (int)cmdDialogRequest_.result;
			if(answer == 2)
			{
				//正常終了
				this.requestShopBuy_ = new SimSeqHttpRequestShopBuy();
				// Sends the goods id stored by the handler, for example 2000 for stamina or the
				// catalog goods_id for an event item.
				requestShopBuy_.id = this.goodsId_;
				goto case 200;
			}
			if(answer == 1)
			{
				//中断
				goto case 0;
			}
			if( inputResult_ != null ) {
				Done(inputResult_);
			}
			break;
		case 200:
			
			// Polls until the buy request is done. DialogAnswerYes runs only when isSuccess is
			// true, but the request is cleared either way.
			phase = 200;
			if(requestShopBuy_ != null)
			{
				// でーたが戻ってないならそこでとめる
				if(requestShopBuy_.request.isDone == false)
				{
					break;
				}
				
				if(requestShopBuy_.isSuccess == true)
					DialogAnswerYes(dialogType_);
				
				requestShopBuy_ = null;
				
				// リミテッドアイテムを含む時はリストをリロードする
				if(isResetList_)
				{
					isResetList_ = false;
					// The limit has been reached, so the list is refetched and phase 300 can
					// redraw the item cells.
					requestShopList_ = new SimSeqHttpRequestShopList();
					goto case 300;
				}
			}
			phase = 0;
			break;
			
			// リミテッドリロード用 ここから
		case 300:
			
			phase = 300;
			// Waits for the refetched list, stores it and rebuilds only the item scroll view;
			// unlike phase 401, it leaves scrollView and the banners untouched.
			if(requestShopList_ != null)
			{
				// でーたが戻ってないならそこでとめる
				if(requestShopList_.request.isDone == false)
				{
					break;
				}
				
				SimParamManager.jsonShopList = null;
				// responseデータから商品一覧jsonに値を入れる
				SimParamManager.jsonShopList = requestShopList_.jsonResult;
				requestShopList_ = null;
				
				// response データからアイテム一覧を更新
				view_.cmdItemScrollView();
			}
			phase = 0;
			break;
			// リミテッドリロード用 ここまで
			
		// リロード ここから
		case 400:
			// Full reload: callbacks are removed before phase 401 rebuilds the views, and phase 0
			// registers them again.
			phase = 400;
			SimParamManager.isShopReload = false;
			
			requestShopList_ = new SimSeqHttpRequestShopList();
			removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			phase++;
			break;

		case 401:
			if(requestShopList_ != null)
            {
                // サーバからの通信が終わるまで待つ
                if (!requestShopList_.request.isDone)break;
				// responseデータから商品一覧jsonに値を入れる
				SimParamManager.jsonShopList = null;
				SimParamManager.jsonShopList = requestShopList_.jsonResult;
				requestShopList_ = null;
				
				// response データからアイテム一覧を更新
				view_.cmdScrollView();
				// The banner is hidden during the rebuild and shown again by phase 402 on the next
				// call.
				if(view_.rScrollBanner!=null)
				{
					view_.rScrollBanner.gameObject.SetActive(false);
				}
				view_.cmdItemScrollView();
				// After a full reload itemScrollView stays hidden.
				view_.itemScrollView.gameObject.SetActive(false);
			}
			phase++;
			break;
			
		case 402:
			if(view_.rScrollBanner!=null)
			{
				view_.rScrollBanner.gameObject.SetActive(true);
			}
			phase = 0;
			break;
		// リロード ここまで
			
		// 課金リクエスト
		case 500:
			// Input is blocked while the in-app purchase runs; phase 501 stays put until
			// SimParamManager.isBuy becomes false.
			phase = 500;
			removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			phase++;
			break;
		case 501:
			if(!SimParamManager.isBuy)
			{
				phase = 0;
			}
			break;
		}
		
	}
	public override void cmdShow() {
		SimUIManager.ticker.Setup(10058);
		// SelfCommand runs base.cmdShow with the first argument before this command finishes.
		SelfCommand(base.cmdShow, args[0]);
		Done();
	}
	
	/////////////////////////////////////////////////////
	// 以下プライベートメソッド
	/////////////////////////////////////////////////////
	private void addCallback_() {
		// Registers every shop handler; removeCallback_ mirrors this list exactly, so a handler
		// added here must also be removed there.
		if(view_.rScrollBanner != null)
		{
			view_.rScrollBanner.BeginAcceptButtonPress();
		}
		if(view_.iScrollBanner != null)
		{
			view_.iScrollBanner.BeginAcceptButtonPress();
		}
		
		foreach(SimUIEquipTabIcon tab in view_.shopTab.tabButton)
		{
			tab.button.onPressOn += this.OnPressTab;
		}
		
		foreach(SimUIItemCell buttonItem in view_.itemCell)
		{
			buttonItem.buttonPrice.onClick += this.OnPressEventItem;
		}

		// rainbowGear is indexed by jsonProductList position, so it needs at least as many entries
		// as the product list.
		for(int i = 0; i < SimParamManager.jsonProductList.Count; i++)
		{
			view_.rainbowGear[i].buttonPrice.onClick += this.OnPressRainbowGear;
		}
		view_.itemList.staminaButton.onClick += this.OnPressStamina;
		view_.itemList.licenseButton.onClick += this.OnPressLicense;
		view_.itemList.boxButton.onClick += this.OnPressBox;
		view_.itemList.orbRemoveButton.onClick += OnPressOrbRemove;
	}
	
	private void removeCallback_() {
		if(view_.rScrollBanner != null)
		{
			view_.rScrollBanner.EndAcceptButtonPress();
		}
		if(view_.iScrollBanner != null)
		{
			view_.iScrollBanner.EndAcceptButtonPress();
		}
		
		foreach(SimUIEquipTabIcon tab in view_.shopTab.tabButton)
		{
			tab.button.onPressOn -= this.OnPressTab;
		}
		
		foreach(SimUIItemCell buttonItem in view_.itemCell)
		{
			buttonItem.buttonPrice.onClick -= this.OnPressEventItem;
		}	
		for(int i = 0; i < SimParamManager.jsonProductList.Count; i++)
		{
			view_.rainbowGear[i].buttonPrice.onClick -= this.OnPressRainbowGear;
		}
		view_.itemList.staminaButton.onClick -= this.OnPressStamina;
		view_.itemList.licenseButton.onClick -= this.OnPressLicense;
		view_.itemList.boxButton.onClick -= this.OnPressBox;
		view_.itemList.orbRemoveButton.onClick -= OnPressOrbRemove;
	}
	
	// タブをクリックした時の処理 
	private void OnPressTab(int buttonNo) 
	{
		// Tab 0 is the paid tab and tab 1 the normal item tab; any other number does nothing. Only
		// tab 1 switches scroll views, starts the badge view request and clears the item badge.
		if(buttonNo == 0)
		{
			// 課金
			view_.shopTab.Setup2(buttonNo, false);
		}
		else if(buttonNo == 1)
		{
			// 通常
			view_.shopTab.Setup2(buttonNo, true);
			
			view_.scrollView.gameObject.SetActive(false);
			view_.itemScrollView.gameObject.SetActive(true);
			
			// バッジ情報から更新が必要かをチェック
			if(SimParamManager.jsonBadgeData.shop)
			{
				// リストをリロードするプログラムを発動
				requestView_ = new SimSeqHttpRequestShopView();
			}
			if(view_.shopTab.isGoBadge)
			{
				view_.shopTab.isGoBadge = false;
				SimParamManager.jsonShopList.isItemBadge = false;
			}
		}
	}
	
	// 無料タブをクリックした時の処理 
	private void OnPressFree(int buttonNo) 
	{
	}
	
	// 特定商取引法の表示
	private void OnPressLaw(int buttonNo) 
	{
		// シンプルウインドウ 特定商取引
		inputResult_= SimWebViewWindow.Create(6);
	}
	
	/// <summary>
	/// Checks run in order: at full stamina only a confirm is shown, and a held stamina-saving item
	/// is used before cp. Otherwise cp is compared with the catalog price of goods 2000. Example:
	/// cp 15 with price 10 opens the Yes/No dialog with priceRainbow_ 10; with cp 5, WaitSequence
	/// shows the not-enough message and cmdDialogRequest_ is not set.
	/// </summary>
	private void OnPressStamina(int buttonNo){
		
		int cp = SimParamManager.jsonHome.userParam.cp;
		// GetShopPrice returns 0 when goods 2000 is not listed, which makes the cp >= price check
		// pass.
		int price = this.GetShopPrice(2000);
		
		//スタミナ満タンで終了
		if(SimParamManager.jsonHome.userParam.stamina >= SimParamManager.jsonHome.userParam.staminaMax)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_sutamina_text01")).request;
			return;
		}
		
		//スタミナ節約保持でダイアログを返す
		if(SimParamManager.jsonHome.userParam.potStamina > 0)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_sutamina_text02",STAMINA_USE_ITEM.ToString(),SimParamManager.jsonHome.userParam.potStamina.ToString())).request;
			dialogType_ = DIALOG_SUTAMINA;
			goodsId_ = 2000;
			priceRainbow_ = 0;
		}
		// にじが足りたら
		else if(cp >= price)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_sutamina_text",price.ToString(),cp.ToString())).request;
			dialogType_ = DIALOG_SUTAMINA;
			goodsId_ = 2000;
			priceRainbow_ = price;
		}
		else
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_rainbow_none")));
		}

	}
	/// <summary>
	/// Same pattern as stamina for goods 3000: a full license only gets a confirm, and a held
	/// potPower is used before cp.
	/// </summary>
	private void OnPressLicense(int buttonNo){
		
		int license = SimParamManager.jsonHome.userParam.license;
		int cp = SimParamManager.jsonHome.userParam.cp;
		int price = this.GetShopPrice(3000);
		
		//LP満タンで終了
		if(license >= SimParamManager.jsonHome.userParam.licenseMax)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_license_text00")).request;
			return;
		}
		
		//免許証保持でダイアログを返す
		if(SimParamManager.jsonHome.userParam.potPower > 0)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_license_text02",price.ToString(),SimParamManager.jsonHome.userParam.potPower.ToString())).request;
			dialogType_ = DIALOG_LICENSE;
			goodsId_ = 3000;
			priceRainbow_ = 0;
		}
		//所持にじが足りたら
		else if(cp >= price)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_license_text01",price.ToString(),SimParamManager.jsonHome.userParam.cp.ToString())).request;
			dialogType_ = DIALOG_LICENSE;
			goodsId_ = 3000;
			priceRainbow_ = price;
		}
		else
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_rainbow_none")));
		}

	}
	/// <summary>
	/// Goods 1000 raises gearMax by 5, and presses are refused once gearMax is 400 or more.
	/// Example: gearMax 395 shows 395 to 400 in the dialog, and the next press is refused.
	/// </summary>
	private void OnPressBox(int buttonNo){
		
		int gear = SimParamManager.jsonHome.userParam.gearMax;
		int cp = SimParamManager.jsonHome.userParam.cp;
		int price = this.GetShopPrice(1000);
		
		//箱が増えない場合
		if(gear >= 400)
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_box_text00")));
		}
		//所持にじが足りたら
		else if(cp >= price)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_box_text01",price.ToString(),SimParamManager.jsonHome.userParam.cp.ToString(), SimParamManager.jsonHome.userParam.gearMax.ToString(), (SimParamManager.jsonHome.userParam.gearMax+5).ToString())).request;
			dialogType_ = DIALOG_BOX;
			goodsId_ = 1000;
			priceRainbow_ = price;
		}
		else
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_rainbow_none")));
		}

	}
	/// <summary>
	/// Goods 5000 has no cap and no held-item path; only cp is checked.
	/// </summary>
	private void OnPressOrbRemove(int buttonNo)
	{
		int price = GetShopPrice(5000);
		int cp = SimParamManager.jsonHome.userParam.cp;
		
		if(cp >= price)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_orb_remove_text",cp.ToString())).request;
			dialogType_ = DIALOG_ORB_REMOVE;
			goodsId_ = 5000;
			priceRainbow_ = price;
		}
		else
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_rainbow_none")));
		}
	}

	// サーバーから持ってきたデータを集計して値段を持ってくる 
	private void OnPressEventItem(int buttonNo) {
		
		// buttonNo is used directly as an index into jsonShopList.list.
		int cp = SimParamManager.jsonHome.userParam.cp;
		int price = SimParamManager.jsonShopList.list[buttonNo].price;

		// にじが足りたら
		if(cp >= price)
		{
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("shop_event_tex",price.ToString(),SimParamManager.jsonShopList.list[buttonNo].title,cp.ToString())).request;
			dialogType_ = DIALOG_EVENT;
			goodsId_ = SimParamManager.jsonShopList.list[buttonNo].goods_id;
			priceRainbow_ = price;
			int bought = SimParamManager.jsonShopList.list[buttonNo].bought;
			int limit = SimParamManager.jsonShopList.list[buttonNo].limit;
			// Reload is flagged only when the limit is positive and this purchase reaches it.
			// Example: bought 2 with limit 3 gives 3 >= 3, so true; limit 0 never flags.
			isResetList_ = (bought + 1 >= limit && SimParamManager.jsonShopList.list[buttonNo].limit > 0) ? true:false;
		}
		else
		{
			WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_rainbow_none")));
		}
	}

	// 本体データから持ってきたショップリストを検索して、該当の部分から表示するべき値段を戻して表示する
	private int GetShopPrice(int goodsId){
		// Linear search by goods_id that returns the first match, or 0 when nothing matches.
		foreach(SimJsonShopCatalog catalog in SimParamManager.jsonShopList.list)
		{
			if(catalog.goods_id == goodsId)
			{
				return catalog.price;
			}
		} 
		
		return 0;
	}
	
	
	/////////////////////////////////////////////////////
	// DIALOG TYPE
	/////////////////////////////////////////////////////
	private void DialogAnswerYes(int type)
	{
		// Applies a successful buy. Each case shows the server's effect_msg and updates local
		// state, then cp is reduced by priceRainbow_ and the UI refreshed. Stamina and orb take
		// new_val from the server, while license and box are computed locally.
		switch(type)
		{
		// スタミナ
		case DIALOG_SUTAMINA:
			// 結果メッセージを表示
			WaitSequence(SimSeqMessageDialog.CreateConfirm(requestShopBuy_.jsonResult.effect_msg));
			
			// 結果反映
			SimParamManager.jsonHome.userParam.stamina = requestShopBuy_.jsonResult.new_val;
			// スタミナ節約を持ってたら1減らす
			if(SimParamManager.jsonHome.userParam.potStamina > 0)
			{
				// A held item was used, so priceRainbow_ is 0 and no cp event is logged.
				SimParamManager.jsonHome.userParam.potStamina--;
			}
			else
			{
				int use_lp = GetShopPrice(2000);
				GAUtil.LogCPUsedEvent(GAUtil.CPUsedType.SHOP_STAMINA, 0, use_lp);
			}
			// The icon switches to the cp price once no held items remain.
			view_.itemList.SetupStaminaIcon((SimParamManager.jsonHome.userParam.potStamina > 0) ? true:false);
			break;
		// 免許証
		case DIALOG_LICENSE:
			// 結果メッセージを表示
			WaitSequence(SimSeqMessageDialog.CreateConfirm(requestShopBuy_.jsonResult.effect_msg));
			
			// 結果反映
			SimParamManager.jsonHome.userParam.license = SimParamManager.jsonHome.userParam.licenseMax;
			// 免許証保持を持ってたら1減らす
			if(SimParamManager.jsonHome.userParam.potPower > 0)
			{
				SimParamManager.jsonHome.userParam.potPower--;
			}
			view_.itemList.SetupLicenseIcon((SimParamManager.jsonHome.userParam.potPower > 0) ? true:false);
			break;
		//片付け箱
		case DIALOG_BOX:
			// 結果メッセージを表示
			WaitSequence(SimSeqMessageDialog.CreateConfirm(requestShopBuy_.jsonResult.effect_msg));
			
			// 結果反映
			SimParamManager.jsonHome.userParam.gearMax += 5;
			view_.itemList.Setup();
			int box_lp = GetShopPrice(1000);
			GAUtil.LogCPUsedEvent(GAUtil.CPUsedType.SHOP_GEAR_BOX, 0, box_lp);
			break;
		//オーブのおかたづけ券
		case DIALOG_ORB_REMOVE:
			
			WaitSequence(SimSeqMessageDialog.CreateConfirm(requestShopBuy_.jsonResult.effect_msg));
			
			// 結果反映
			SimParamManager.jsonHome.userParam.orbToreru = requestShopBuy_.jsonResult.new_val;
			
			int spent = GetShopPrice(5000);
			GAUtil.LogCPUsedEvent(GAUtil.CPUsedType.SHOP_ORBEGONE, 0, spent);
			break;
		//イベント
		default:
			WaitSequence(SimSeqMessageDialog.CreateConfirm(requestShopBuy_.jsonResult.effect_msg));
			break;
		}
		
		// 共通部分はにじに値段を消す処理
		SimParamManager.jsonHome.userParam.cp = SimParamManager.jsonHome.userParam.cp - this.priceRainbow_;
		priceRainbow_ = 0;

		//　ここでユーザーパラメータを更新
		SimUserParamUtil.ApplyToUI();
		
		// リストを再取得
		view_.possessionsList.Setup();
	}
	
	// 課金
	private void OnPressRainbowGear(int buttonNo)
	{
		// An expired product only sets isEventEnd_, which phase 1 then handles.
		if(view_.rainbowGear[buttonNo].endDateTime <= SysTime.GetDateTime())
		{
			isEventEnd_ = true;
			return;
		}
		
		// 課金画面に飛ばす
		if(SimParamManager.isBuy)
		{
			// isBuy blocks a second product selection until it becomes false.
			return;
		}
		
		SimParamManager.isBuy = true;
		SysSingletonBase<DRAROTEC.InAppPurchaseControl>.instance.SelectProduct(SimParamManager.jsonProductList[buttonNo].productID);
		// ローディング開始
		SimLoading.Show(true);
	}
}
}
