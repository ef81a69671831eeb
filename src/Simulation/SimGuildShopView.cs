/*
 * Loads the shop panel, the scroll view and the cell prefabs, builds one text cell per shop
 * category held by the guild manager, and shows the guild's shop level, gold and medals. cmdCreate
 * starts all loads, then returns on each call until every request is done before it instantiates
 * anything. CreateShopScrollCell needs both requests_ and the category list filled first. release_
 * destroys the two panel objects and runs from both cmdRelease and OnDestroy; nulling the fields
 * makes the second run do nothing.
 */
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimGuildShopView : SimPanelView
	{
		private enum ResourceType
		{
			Shop,
			ShopScrollView,
			ShopCellText,
			
			Num
		}

		private SysResourceRequest[] requests_;
		/// <summary>
		/// Indexed by ResourceType, so this order must match the enum; Num sets the length of
		/// requests_.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Shop/SimGuildShop.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Shop/SimUIGuildShopScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Shop/SimGuildShopCellText.prefab",
		};

		private SimUIGuildShop mShop;
		public SimUIGuildShop info { get { return mShop; }	}
		
		private SimUIScrollView mShopScrollView;
		
		private List <SimUIGuildShopCellText> mShopCellList = new List<SimUIGuildShopCellText>();
		public List <SimUIGuildShopCellText> shopCellList { get { return mShopCellList; } } 
			
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load(ResourceNames[i]);
					}
				
					phase++;
					break;
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						if (!requests_[i].isDone)
						{
							// Any unfinished load returns without advancing, so the check runs
							// again on the next call.
							return;
						}
					}

					mShop = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Shop].prefab).GetComponent<SimUIGuildShop>();

					mShopScrollView = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ShopScrollView].prefab).GetComponent<SimUIScrollView>();
					mShopScrollView.cellPadding = 10;	// セル間の余白を10にセット
					mShopScrollView.gameObject.SetActive(false);
					CreateShopScrollCell();		// ScrollViewのセル生成
					mShopScrollView.gameObject.SetActive(true);

					Done();
					break;
			}
		}

		public override void cmdShow()
		{
			SelfCommand(base.cmdShow, args);
			Done();
		}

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
			if (mShop != null)
			{
				Destroy(mShop.gameObject);	// 寿命を管理しているので、Dispose ではない。
				mShop = null;
			}
			if (mShopScrollView != null)
			{
				Destroy(mShopScrollView.gameObject);	// 寿命を管理しているので、Dispose ではない。
				mShopScrollView = null;
			}
		}
		
		/// <summary>
		/// Each label gets the guild manager's current value as its only text parameter.
		/// </summary>
		public void Setup()
		{
			mShop.guildLvLabelText.text = SysTextData.GetText("guild_shop_lv",
			                                                  new string[] { SimParamManager.guildManager.guildData.shopLevel.ToString() });
			mShop.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold",
			                                               new string[] { SimParamManager.guildManager.guildData.guildGold.ToString() });
			mShop.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal",
			                                                new string[] { SimParamManager.guildManager.guildData.guildMedal.ToString() });
		}

		/// <summary>
		/// Writes the same three labels as Setup; the shop window calls it after a level-up or a
		/// purchase to refresh them.
		/// </summary>
		public void UpDateUI()
		{
			mShop.guildLvLabelText.text = SysTextData.GetText("guild_shop_lv",
			                                                  new string[] { SimParamManager.guildManager.guildData.shopLevel.ToString() });
			mShop.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold",
			                                               new string[] { SimParamManager.guildManager.guildData.guildGold.ToString() });
			mShop.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal",
			                                                new string[] { SimParamManager.guildManager.guildData.guildMedal.ToString() });
		}

		/// <summary>
		/// Both the scroll view and mShopCellList are cleared first, so a second call rebuilds
		/// rather than appends. Each cell sits in shopCellList at the index of its category, and
		/// the shop window's cmdBuy looks cells up by that index.
		/// </summary>
		public void CreateShopScrollCell()
		{
			mShopScrollView.ClearCells();
			mShopCellList.Clear();

			for (int num = 0; num < SimParamManager.guildManager.guildShopCategoryList.Length; num++)
			{
				var data = SimParamManager.guildManager.guildShopCategoryList[num];
				
				SimUICell cell;
				mShopCellList.Add(requests_[(int)ResourceType.ShopCellText].prefab.InstantiateAsChild(mShopScrollView.transform)
				                  .GetComponent<SimUIGuildShopCellText>());
				mShopCellList[num].SetCell(SimGuildShopIconType.None, data.title, data.price, num);
				cell = mShopCellList[num].GetComponent<SimUICell>();
				mShopScrollView.AddCell(cell);
			}
			mShopScrollView.ResetPosition();
			mShopScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, 0);
		}
	}
}
