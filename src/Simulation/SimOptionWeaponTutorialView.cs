/*
 * Builds the weapon tutorial panel over four calls of cmdCreate. Phase 0 starts async loads for
 * the scroll view, the text cell and the tutorial prefab. Phase 1 polls until each load is done,
 * then instantiates the tutorial prefab, the scroll view and six cells. Phase 2 anchors the scroll
 * view to the panel, and phase 3 resets its position and finishes. SimOptionWeaponTutorialWindow
 * reads the cells back and adds one to a cell's button number to get the quest id.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// Builds a list of six weapon tutorial cells; none are locked.
	/// </summary>
	public class SimOptionWeaponTutorialView : SimPanelView
	{
		private enum ResourceType
		{
			ScrollView,
			Cell,
			Num
		}

		private SysResourceRequest[] requests_;

		private GameObject goOptionWeaponTutorial_;

		private SimOptionWeaponTutorial weaponTutorial_;

		private GameObject scrollObject_;

		private SimUIScrollView scrollView_;

		/// <summary>
		/// Index 0 is the scroll view, 1 the cell and 2 the tutorial prefab. Phase 1 depends on
		/// this order and on there being three entries.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionWeaponTutorial2.prefab"
		};

		private List<SimUICellText> cells_ = new List<SimUICellText>();

		/// <summary>
		/// Filled in index order during cmdCreate and never cleared here. The window's callback
		/// loops therefore see all six cells once creation ends.
		/// </summary>
		public List<SimUICellText> cells
		{
			get
			{
				return this.cells_;
			}
		}

		/// <summary>
		/// Null until phase 1 instantiates the prefab, and null again after release_. The window
		/// reads its transTalk to place the talk balloon.
		/// </summary>
		public SimOptionWeaponTutorial weaponTutorial
		{
			get
			{
				return this.weaponTutorial_;
			}
		}

		public void Setup()
		{
		}

		public override void cmdCreate()
		{
			int num = this.phase;
			if (num != 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num == 3)
						{
							this.scrollView_.ResetPosition();
							base.Done(null);
						}
					}
					else
					{
						this.scrollView_.SetAnchor(SysUIPanelManager.GetPanel(this.panelId).transform, SimUIScrollView.AnchorType.SystemTutorial);
						this.phase++;
					}
				}
				else
				{
					// Stays in phase 1 until all async resource requests finish.
					this.phase = 1;
					for (int i = 0; i < 3; i++)
					{
						if (!this.requests_[i].isDone)
						{
							return;
						}
					}
					this.goOptionWeaponTutorial_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[2].prefab);
					this.weaponTutorial_ = this.goOptionWeaponTutorial_.GetComponentInChildren<SimOptionWeaponTutorial>();
					this.scrollObject_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[0].prefab);
					this.scrollView_ = this.scrollObject_.GetComponent<SimUIScrollView>();
					// Index j serves as both the button number and the weapon icon type, so cell
					// j's label, icon and number all come from enum value j.
					for (int j = 0; j < 6; j++)
					{
						SimUICellText component = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[1].prefab).GetComponent<SimUICellText>();
						// The label key is "option_" plus the lower-cased weapon cell type name.
						component.labelText.text = SysTextData.GetText("option_" + ((SimOptionWeaponTutorialCellType)j).ToString().ToLower(), new string[0]);
						component.button.buttonNo = j;
						component.weaponIconType = (SimWeaponCellTextIconType)j;
						component.button.isEnable = true;
						this.scrollView_.AddCell(component);
						this.cells_.Add(component);
					}
					this.phase++;
				}
			}
			else
			{
				this.requests_ = new SysResourceRequest[3];
				for (int k = 0; k < 3; k++)
				{
					this.requests_[k] = SysResourceLoader.Load(this.ResourceNames[k], SysResourceLoadType.Async);
				}
				this.phase++;
			}
		}

		public override void cmdShow()
		{
			base.SelfCommand(new Action(base.cmdShow), this.args);
			base.Done(null);
		}

		public override void cmdRelease()
		{
			this.release_();
			base.Done(null);
		}

		/// <summary>
		/// Runs release_ so the tutorial instance is destroyed even if cmdRelease never ran. After
		/// cmdRelease, the null check makes this call do nothing.
		/// </summary>
		protected override void OnDestroy()
		{
			this.release_();
			base.OnDestroy();
		}

		/// <summary>
		/// Only the tutorial prefab instance is destroyed here; the scroll object and requests_ are
		/// left as they are.
		/// </summary>
		protected void release_()
		{
			if (this.goOptionWeaponTutorial_ != null)
			{
				UnityEngine.Object.Destroy(this.goOptionWeaponTutorial_);
				this.goOptionWeaponTutorial_ = null;
			}
			this.weaponTutorial_ = null;
		}
	}
}
