/*
 * In-battle shop dialog driven by a phase number that Update advances. Start requests the shop
 * list, reads the product info and starts loading the cell prefab. The init phases wait for each
 * of these, store the results in SimParamManager, and build one scroll-view cell per product. In
 * the idle sub-sequence, tapping a price starts a purchase and unhooks the buttons. The buy phases
 * then wait on SimParamManager flags: after a failure they re-enable the shop, and after a reload
 * they update the battle's remaining continues and set isEnd.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Rpg.Battle.Widget
{
	public class ShopDialog : ConfirmDialog
	{
		/// <summary>
		/// Becomes true when a purchase reload completes or when a tapped product has already
		/// expired.
		/// </summary>
		public bool isEnd{ private set; get; }
		private const int PHASE_INIT = 0;
		private const int PHASE_SUB_SEQUENCE = 100;
		private const int PHASE_BUY_SEQUENCE	= 200;
		private enum ResourceType
		{
			RainbowGear = 0,
			Num,
		}

		[SerializeField]
		private SimUIScrollView scrollView = null;

		/// <summary>
		/// Prefab paths indexed by ResourceType; the array must have at least ResourceType.Num
		/// entries.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Shop/SimCellRainbowGear.prefab",
		};

		private DRAROTEC.SysResourceRequest[] requests_ = null;

		private int phase_;
		private SimSeqHttpRequestShopList requestShopList_;
		List<SimUIRainbowGearCell> rainbowGear_ = new List<SimUIRainbowGearCell>();
		List<InAppPurchaseControl.ProductInfo> m_productInfo = new List<InAppPurchaseControl.ProductInfo>();
		
		protected override void Start()
		{
			base.Start();

			phase_ = 0;
			isEnd = false;

			SysSingletonBase<InAppPurchaseControl>.instance.GetProductInfo(ref m_productInfo);

			requestShopList_ = new SimSeqHttpRequestShopList();

			int requestNum = (int)ResourceType.Num;
			requests_ = new DRAROTEC.SysResourceRequest[requestNum];

			for (int i = 0; i < requestNum; ++i)
			{
				requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
			}
		}

		void Update()
		{
			switch (phase_)
			{
			case PHASE_INIT:
				// A null request means the shop list is already stored, so the phase simply moves
				// on.
				if (requestShopList_ != null)
				{
					if (requestShopList_.request.isDone == false)
					{
						return;
					}

					SimParamManager.jsonShopList = requestShopList_.jsonResult;
					requestShopList_ = null;
				}
				phase_ = PHASE_INIT +1;
				break;


			case PHASE_INIT + 1:
				if (!SysSingletonBase<InAppPurchaseControl>.instance.IsPrepared())
				{
					return;
				}
				SimParamManager.jsonProductList = m_productInfo;
				m_productInfo = null;

				phase_ = PHASE_INIT + 2;
				break;

			case PHASE_INIT + 2:
				int requestNum = (int)ResourceType.Num;

				for (int i = 0; i < requestNum; ++i)
				{
					if (requests_[i].isDone == false)
					{
						return;
					}
				}
				// Clears the result flags before the buttons go live, so values left from an
				// earlier purchase cannot end the next one at once.
				SimParamManager.isShopReload = false;
				SimParamManager.isShopFail = false;
				SetScrollView();
				addCallback_();
				phase_ = PHASE_SUB_SEQUENCE;
				break;
	
			case PHASE_SUB_SEQUENCE:
				break;

			case PHASE_BUY_SEQUENCE:
				// Unhooks every price button for the whole purchase, so a second purchase cannot
				// start until a failure adds them back.
				removeCallback_();
				phase_ += 1;
				break;

			case PHASE_BUY_SEQUENCE + 1:
				if (SimParamManager.isShopFail)
				{
					SimParamManager.isShopFail = false;
					cancelButton.isEnable = true;
					addCallback_();
					phase_ = PHASE_SUB_SEQUENCE;
				}
				else if (SimParamManager.isShopReload)
				{
					SimParamManager.isShopReload = false;
					BattleContext cxt = BattleContext.Instance;
					// Remaining continues are the user's CP divided by 8, rounded down; for
					// example, 20 CP gives 2.
					cxt.RemainContinueNum = SimParamManager.jsonHome.userParam.cp / 8;

					isEnd = true;
					phase_ = PHASE_BUY_SEQUENCE + 2;			
				}
				break;

			case PHASE_BUY_SEQUENCE + 2:
				break;
			}
		}

		public static ShopDialog Open()
		{
			ShopDialog dialog = Dialog.Open("ShopDialog") as ShopDialog;
			if (dialog != null)
			{
				dialog.SetupHandler();
			}
			return dialog;
		}

		private void SetScrollView()
		{
			scrollView.ClearCells();
			scrollView.cellPadding = 40.0f;
			int i = 0;
			foreach(InAppPurchaseControl.ProductInfo data in SimParamManager.jsonProductList)
			{
				// Cell i is bound to product i and gets buttonNo i, which OnPressRainbowGear later
				// uses to index both rainbowGear_ and jsonProductList.
				rainbowGear_.Add(requests_[(int)ResourceType.RainbowGear].prefab.InstantiateAsChild(scrollView.transform).GetComponent<SimUIRainbowGearCell>());
				rainbowGear_[i].Setup(data);
				rainbowGear_[i].buttonPrice.buttonNo = i;

				var cell = rainbowGear_[i].GetComponent<SimUICell>();
				scrollView.AddCell(cell);
				i++;
			}

			scrollView.ResetPosition();
		}

		private void addCallback_()
		{
			for (int i = 0; i < rainbowGear_.Count; i++)
			{
				rainbowGear_[i].buttonPrice.onClick += OnPressRainbowGear;
			}
		}

		private void removeCallback_()
		{
			for (int i = 0; i < rainbowGear_.Count; i++)
			{
				rainbowGear_[i].buttonPrice.onClick -= OnPressRainbowGear;
			}
		}

		private void OnPressRainbowGear(int buttonNo)
		{

			// Taps count only in the idle sub-sequence and only while cancelButton has no pending
			// Invoke.
			if (phase_ != PHASE_SUB_SEQUENCE)
			{
				return;
			}
			if (cancelButton.IsInvoking())
			{
				return;
			}

			// A product whose end time has passed ends the shop with a notice instead of being
			// bought.
			if (rainbowGear_[buttonNo].endDateTime <= SysTime.GetDateTime())
			{
				isEnd = true;
				phase_ = PHASE_SUB_SEQUENCE + 2;
				Simulation.SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("shop_limit_end_text"), DRAROTEC.SysUIPanelId.System);
				return;
			}

			// Starts the store purchase, shows the loading screen and disables cancel; the buy
			// phases take over on the next Update.
			SysSingletonBase<InAppPurchaseControl>.instance.SelectProduct(SimParamManager.jsonProductList[buttonNo].productID);
			SimLoading.Show();
			cancelButton.isEnable = false;
			phase_ = PHASE_BUY_SEQUENCE;
		}
	}
}
