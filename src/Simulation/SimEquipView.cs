/*
 * Builds the equipment top menu as a scroll view with one text cell per `SimEquipCellType` value.
 * `cmdCreate` loads the scroll view and cell prefabs asynchronously, then fills each cell's
 * labels, icon and button number from its index. It hooks into badge updates so the monster
 * dictionary cell's badge follows `SimParamManager`'s badge data. `release_` undoes creation so
 * that `cmdCreate` can build the view again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// 装備トップ
	/// </summary>
	public class SimEquipView : SimPanelView
	{
		/// <summary>
		/// Indexes `ResourceNames` and `requests_`; `Num` sets the array sizes.
		/// </summary>
		private enum ResourceType
		{
			ScrollView,
			Cell,
			Num,
		}

		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",
		};

		private DRAROTEC.SysResourceRequest[] requests_;
		/// <summary>
		/// Makes a second `cmdCreate` finish immediately until `release_` resets the flag.
		/// </summary>
		private bool isCreated_ = false;
		private GameObject goScrollView_;
		private SimUIScrollView scrollView_;
		/// <summary>
		/// Cells are added in `SimEquipCellType` order, so a cell's list index equals its cell
		/// type; `OnBadgeData` and the button numbers rely on this.
		/// </summary>
		private List<SimUICellText> cells_ = new List<SimUICellText>();

		public SimEquipView() : base()
		{

		}

		public List<SimUICellText> cells { get { return cells_; } }
		public SimUIScrollView scrollView { get { return scrollView_; } }


		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					if (isCreated_)
					{
						Done();
						return;
					}
					isCreated_ = true;
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
					phase++;
					break;
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						// Returns without advancing, so the check repeats on later calls until
						// both loads finish.
						if (!requests_[i].isDone) return;
					}
					goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
					scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();
                    for (int i = 0; i < (int)SimEquipCellType.Num; i++)
					{
						SimUICellText cell = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellText>();
                        // Key is "equip_" plus the lower-case enum name, e.g. Gear_Strengs gives
                        // "equip_gear_strengs".
                        cell.labelText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimEquipCellType)i).ToString().ToLower());
                        cell.labelNonActiveText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimEquipCellType)i).ToString().ToLower()); ;
                        cell.labelComingSoonText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimEquipCellType)i).ToString().ToLower()); ;
                        // Every cell except the monster dictionary uses its index as a
                        // `SimEquipCellTextIconType` value, so that enum is read in the same
                        // order. The dictionary cell uses the book icon instead.
                        if (i != (int)SimEquipCellType.Monster_Dictionary)
						{
							cell.isIconType = false;
							cell.equipIconType = (SimEquipCellTextIconType)i;
						}
						else
						{
							cell.isIconType = true;
							cell.equipIconType = SimEquipCellTextIconType.None;
							cell.iconType = SimCellTextIconType.Book;
						}
                        // Reads `jsonEquipDatas` directly, so the equipment data must already be
                        // loaded; `SimEquipWindow` loads it before it creates this view.
                        if (i == (int)SimEquipCellType.Gear_Strengs && !DRAROTEC.SysStringExtension.IsNullOrEmpty(SimParamManager.jsonEquipDatas.gearMergeMsg))
                        {
                            cell.labelInfoText = SimParamManager.jsonEquipDatas.gearMergeMsg;
                        }
                        // The button number is the cell type, and the click handlers switch on it.
                        cell.button.buttonNo = i;
						scrollView_.AddCell(cell);
						cells_.Add(cell);
					}

					// Applies the current badge data once right away, because the event only
					// reports later changes.
					SimParamManager.onBadgeData += OnBadgeData;
					OnBadgeData(SimParamManager.jsonBadgeData);

					phase++;
					break;
				case 2:
					// Anchoring and resetting the position happen on separate calls after the
					// cells have been added.
					scrollView_.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
					phase++;
					break;
				case 3:
					scrollView_.ResetPosition();
					Done();
					break;
			}
		}

		public override void cmdShow()
		{
			// Refreshes the badge each time the view is shown, in case the data changed while it
			// was hidden.
			OnBadgeData(SimParamManager.jsonBadgeData);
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
			if (goScrollView_ != null)
			{
				GameObject.Destroy(goScrollView_);
				goScrollView_ = null;
				// The unsubscribe sits inside the scroll-view check and pairs with the subscribe
				// that happens only once the scroll view exists.
				SimParamManager.onBadgeData -= OnBadgeData;
			}
			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					// Each loaded prefab asset is unloaded before the request array is dropped.
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
			cells_.Clear();
			// Resetting the flag lets a later `cmdCreate` rebuild the view from scratch.
			isCreated_ = false;
		}

		private void OnBadgeData(SimJsonBadgeData badgeData)
		{
			if (badgeData == null) return;
			// Null badge data is ignored; otherwise the dictionary cell, found by its cell-type
			// index, shows the new-monster badge value.
			cells_[(int)SimEquipCellType.Monster_Dictionary].batch = badgeData.newMonster;
		}

	}
}
