/*
 * Builds and tears down a shop panel made of a tab bar and two scroll views: one lists products
 * from SimParamManager.jsonProductList, the other lists shop catalog cells followed by an item
 * list and a possessions list. cmdCreate is a phase-driven step: phase 0 starts async loads of
 * every prefab in ResourceNames, and phase 1 waits for all of them, then instantiates the views
 * and fills them through cmdScrollView and cmdItemScrollView. release_ unloads the requests,
 * destroys the created objects and clears isCreated_, so a later cmdCreate rebuilds from scratch.
 * Both fill methods read prefabs from requests_, so they work only between creation and release.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
public class SimShopView : SimPanelView
{
	/// <summary>
	/// Each value indexes both requests_ and ResourceNames, so the enum order must match the path
	/// array; Num is the count, 7 here.
	/// </summary>
	enum ResourceType : int
	{
		ScrollView = 0,	// スクロールビュー
		ShopTab,		// 買い物タブ
		ScrollBanner,	// 買い物バナー
		PossessionsList,	// 所有物一覧
		RainbowGear,		// レインボーギア
		ItemList,			// アイテム一覧
		ItemCell,			// アイテムセル
		
		Num,
	}

	/// <summary>
	/// Held until release_ so the cell prefabs stay loaded for later calls to cmdScrollView and
	/// cmdItemScrollView.
	/// </summary>
	private SysResourceRequest[] requests_;


	private GameObject goScrollView_;
	private SimUIScrollView scrollView_;

	private GameObject goItemScrollView_;
	private SimUIScrollView itemScrollView_;

	private SimUIShopTab2 shopTab_;
	private SimUIScrollBanner rScrollBanner_;
	private SimUIScrollBanner iScrollBanner_;

	private SimUIPossessionsList possessionsList_;
	private SimUIItemList itemList_;
	private List<SimUIRainbowGearCell> rainbowGear_ = new List<SimUIRainbowGearCell>();
	private List<SimUIItemCell> itemCell_ = new List<SimUIItemCell>();

	
	/// <summary>
	/// Set in phase 0 before loading starts and cleared by release_.
	/// </summary>
	private bool isCreated_ = false;


	public SimUIShopTab2 shopTab	{ get{ return shopTab_; }}
	public SimUIScrollView	scrollView		{ get{ return scrollView_; }}
	public SimUIScrollView	itemScrollView	{ get{ return itemScrollView_; }}
	public SimUIItemList itemList		{ get{ return itemList_; }}
	public List<SimUIItemCell> itemCell	{ get{ return itemCell_; }}
	public List<SimUIRainbowGearCell> rainbowGear	{ get{ return rainbowGear_; }}
	public SimUIPossessionsList possessionsList	{ get{ return possessionsList_; }}
	public SimUIScrollBanner rScrollBanner	{ get{ return rScrollBanner_; }}
	public SimUIScrollBanner iScrollBanner	{ get{ return iScrollBanner_; }}

	
	// リソースファイル名
	private string[] ResourceNames = {
		"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
		
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimShopTab.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimShopScrollBanner.prefab",
		
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimItemPossessionsList.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimCellRainbowGear.prefab",
	
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimItemList.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimCellItem.prefab",
	};

	/*----------------------------------*/
	// 生成
	public override void cmdCreate()
	{
		// Each call runs one step keyed by phase; phase 0 only advances phase, so the method has
		// to be called again to reach the wait step.
		switch(phase)
		{
		case 0:
			// Already built: finishes at once without loading anything again.
			if(isCreated_){
				Done();
				return;
			}
			isCreated_ = true;
			// release_ sets both lists to null, so they are recreated here before a rebuild.
			if(rainbowGear_ == null) rainbowGear_ = new List<SimUIRainbowGearCell>();
			if(itemCell_ == null) itemCell_ = new List<SimUIItemCell>();
			
			requests_ = new SysResourceRequest[(int)ResourceType.Num];
			for(int i=0; i<(int)ResourceType.Num; ++i)
			{
				requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
			}
			phase++;
			break;
			
		case 1:
			// リソースの読み込みを待つ
			for(int i=0; i<(int)ResourceType.Num; ++i)
			{
				// Leaves without calling Done, so the next call checks all requests again; there
				// is no timeout.
				if(requests_[i].isDone == false) return;
			}

			goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
			scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
			scrollView_.cellPadding = 40.0f;
			// Kept inactive while cmdScrollView adds cells, then shown.
			scrollView_.gameObject.SetActive(false);
			cmdScrollView();
			scrollView_.gameObject.SetActive(true);
			
			// The same ScrollView prefab is instantiated a second time for the item list.
			goItemScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
			itemScrollView_ = goItemScrollView_.GetComponent<SimUIScrollView>();
			itemScrollView_.cellPadding = 40.0f;
			itemScrollView_.gameObject.SetActive(false);
			cmdItemScrollView();
			itemScrollView_.gameObject.SetActive(true);
			
			shopTab_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.ShopTab].prefab).GetComponent<SimUIShopTab2>();
			int index=0;
			// Numbers the tab buttons 0, 1, 2… in tabButton order, so buttonNo identifies the tab.
			foreach(SimUIEquipTabIcon icon in shopTab_.tabButton){
				icon.button.buttonNo = index++;
			}
			
			Done();
			break;
		}
	}

	/*----------------------------------*/
	// 解放
	public override void cmdRelease()
	{
		release_();
		Done();
	}

	protected override void OnDestroy()
	{
		release_();
		base.OnDestroy();
	}

	protected void release_()
	{
		// A second call finds these fields null and only resets isCreated_.
		if(requests_ != null)
		{
			for(int i=0; i<(int)ResourceType.Num; ++i) requests_[i].UnloadAsset();
			requests_ = null;
		}
		
		if(shopTab_ != null){
			Destroy(shopTab_.gameObject);
			shopTab_ = null;
		}
		if(rScrollBanner_ != null){
			Destroy(rScrollBanner_.gameObject);
			rScrollBanner_ = null;
		}
		if(iScrollBanner_ != null){
			Destroy(iScrollBanner_.gameObject);
			iScrollBanner_ = null;
		}
		if(goScrollView_ != null){
			Destroy(goScrollView_);
			scrollView_=null;
			goScrollView_=null;
		}
		if(goItemScrollView_ != null){
			Destroy(goItemScrollView_);
			itemScrollView_=null;
			goItemScrollView_=null;
		}
		if(possessionsList_ != null){
			Destroy(possessionsList_.gameObject);
			possessionsList_=null;
		}
		if(itemList_ != null){
			Destroy(itemList_.gameObject);
			itemList_=null;
		}
		
		// The cells are children of the scroll view objects destroyed above, so the lists are only
		// cleared here.
		if(rainbowGear_ != null){
			rainbowGear_.Clear();
			rainbowGear_=null;
		}
		if(itemCell_ != null){
			itemCell_.Clear();
			itemCell_=null;
		}

		isCreated_ = false;
	}
	
	public void cmdScrollView()
	{
		// rainbowGear_ is emptied together with the view so that index matches both the list
		// position and the product's position.
		scrollView_.ClearCells(true);
		rainbowGear_.Clear();

		SimUICell cell;
		int index=0;
		foreach(InAppPurchaseControl.ProductInfo product in SimParamManager.jsonProductList)
		{
			rainbowGear_.Add(requests_[(int)ResourceType.RainbowGear].prefab.InstantiateAsChild(goScrollView_.transform).GetComponent<SimUIRainbowGearCell>());
			rainbowGear_[index].Setup(product);
			// buttonNo is the product's position in jsonProductList.
			rainbowGear_[index].buttonPrice.buttonNo = index;
			cell = rainbowGear_[index].GetComponent<SimUICell>();
			scrollView_.AddCell(cell);
			index++;
		}
		
		scrollView_.ResetPosition();
		scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Select);
	}

	public void cmdItemScrollView()
	{
		itemScrollView_.ClearCells(true);
		itemCell_.Clear();
		
		SimUICell cell;
		GameObject itemParts;
		
		int cat=0;

		int index=0;
		foreach(SimJsonShopCatalog catalog in SimParamManager.jsonShopList.list)
		{
			// Skips a catalog when end is -1 or when a positive limit has been reached; a limit of
			// 0 or less never hides it. index still advances, so buttonNo stays the catalog's
			// position in jsonShopList.list, while cat counts only added cells: with entry 0
			// skipped and entry 1 shown, cell 0 gets buttonNo 1.
			if(catalog.end == -1 || (catalog.bought >= catalog.limit && catalog.limit > 0)){
				index++;
				continue;
			}
			
			itemCell_.Add(requests_[(int)ResourceType.ItemCell].prefab.InstantiateAsChild(goItemScrollView_.transform).GetComponent<SimUIItemCell>());
			itemCell_[cat].Setup(catalog);
			itemCell_[cat].rootNotice.gameObject.SetActive(SimParamManager.jsonBadgeData.shop);
			itemCell_[cat].buttonPrice.buttonNo= index;
			cell = itemCell_[cat].GetComponent<SimUICell>();
			itemScrollView_.AddCell(cell);
			index++;
			cat++;
		}
		
		{
			// The item list is appended after every catalog cell; its stamina and license icons
			// show only when the matching pot value is above zero.
			itemList_ = requests_[(int)ResourceType.ItemList].prefab.InstantiateAsChild(goItemScrollView_.transform).GetComponent<SimUIItemList>();
			itemList_.Setup();
			itemList_.SetupStaminaIcon(SimParamManager.jsonHome.userParam.potStamina>0);
			itemList_.SetupLicenseIcon(SimParamManager.jsonHome.userParam.potPower>0);
			cell = itemList_.GetComponent<SimUICell>();
			itemScrollView_.AddCell(cell);
		}
		
		// The possessions list always becomes the last cell of the item scroll view.
		itemParts= requests_[(int)ResourceType.PossessionsList].prefab.InstantiateAsChild(goItemScrollView_.transform);
		possessionsList_   = itemParts.GetComponent<SimUIPossessionsList>();
		possessionsList_.Setup();
		cell = possessionsList_.GetComponent<SimUICell>();
		itemScrollView_.AddCell(cell);
		
		// Called only after every cell has been added.
		itemScrollView_.ResetPosition();
		itemScrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Select);
	}
}
}
