/*
 * Builds the system tutorial list view in several phases. It starts asynchronous loads of a scroll
 * view prefab, a text cell prefab and the tutorial prefab, and polls until all three finish. Once
 * they have loaded, it instantiates them and fills the scroll view with twelve cells, locking the
 * cells whose tutorial id SimTutorialUtil reports. The view then anchors and resets the scroll
 * view. Release destroys the instantiated objects and unloads the two list prefabs.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOptionSystemTutorialView : SimPanelView
	{
		private enum ResourceType
		{
			/// <summary>
			/// Names the slots of ResourceNames and requests_; the loops use the literal count 2.
			/// </summary>
			ScrollView,
			Cell,
			Num
		}

		private SysResourceRequest[] requests_;

		private SysResourceRequest systemTutorialRequest_;

		private GameObject goOptionSystemTutorial_;

		private SimOptionSystemTutorial systemTutorial_;

		private GameObject scrollObject_;

		private SimUIScrollView scrollView_;

		/// <summary>
		/// Tutorial ids by cell index, e.g. cell 0 checks id 101 and cell 11 checks id 112.
		/// </summary>
		private readonly int[] tutorialList = new int[]
		{
			101,
			102,
			103,
			104,
			105,
			106,
			107,
			108,
			109,
			110,
			111,
			112
		};

		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab"
		};

		private List<SimUICellText> cells_ = new List<SimUICellText>();

		public List<SimUICellText> cells
		{
			get
			{
				return this.cells_;
			}
		}

		/// <summary>
		/// Returns the component found under the instantiated tutorial prefab; it is null until
		/// create phase 1 finishes and after release.
		/// </summary>
		public SimOptionSystemTutorial weaponTutorial
		{
			get
			{
				return this.systemTutorial_;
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
					// Phase 1 is polled each call until all async loads report done.
					this.phase = 1;
					for (int i = 0; i < 2; i++)
					{
						if (!this.requests_[i].isDone)
						{
							return;
						}
					}
					if (!this.systemTutorialRequest_.isDone)
					{
						return;
					}
					// Instantiated only after every load is done, so the prefabs are non-null
					// here.
					this.goOptionSystemTutorial_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.systemTutorialRequest_.prefab);
					this.systemTutorial_ = this.goOptionSystemTutorial_.GetComponentInChildren<SimOptionSystemTutorial>();
					this.scrollObject_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[0].prefab);
					this.scrollView_ = this.scrollObject_.GetComponent<SimUIScrollView>();
					for (int j = 0; j < 12; j++)
					{
						SimUICellText component = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[1].prefab).GetComponent<SimUICellText>();
						// The text key is built from the lowercased enum name of the cell type at
						// index j.
						component.labelText.text = SysTextData.GetText("option_systemtutorial_" + ((SimOptionSystemTutorialCellType)j).ToString().ToLower(), new string[0]);
						// The button number equals the cell index, which click handlers receive.
						component.button.buttonNo = j;
						component.iconType = SimCellTextIconType.None;
						component.isIconType = false;
						component.systemTutorialIconType = (SimSystemTutorialCellTextIconType)j;
						component.button.isEnable = true;
						// A matching tutorial id turns the cell into a locked, disabled entry.
						if (SimTutorialUtil.IsOptionTutorial(this.tutorialList[j]))
						{
							component.isIconType = true;
							component.iconType = SimCellTextIconType.Lock;
							component.button.isEnable = false;
						}
						this.scrollView_.AddCell(component);
						this.cells_.Add(component);
					}
					this.phase++;
				}
			}
			else
			{
				this.requests_ = new SysResourceRequest[2];
				for (int k = 0; k < 2; k++)
				{
					// Index 0 is the scroll view and index 1 is the cell, matching the prefab uses
					// in phase 1.
					this.requests_[k] = SysResourceLoader.Load(this.ResourceNames[k], SysResourceLoadType.Async);
				}
				this.systemTutorialRequest_ = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionSystemTutorial.prefab", SysResourceLoadType.Async);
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

		protected override void OnDestroy()
		{
			this.release_();
			base.OnDestroy();
		}

		protected void release_()
		{
			// The null checks make a second call a no-op, since both cmdRelease and OnDestroy call
			// this.
			if (this.goOptionSystemTutorial_ != null)
			{
				UnityEngine.Object.Destroy(this.goOptionSystemTutorial_);
				this.goOptionSystemTutorial_ = null;
			}
			if (this.scrollObject_ != null)
			{
				UnityEngine.Object.Destroy(this.scrollObject_);
				this.scrollObject_ = null;
			}
			this.systemTutorial_ = null;
			if (this.requests_ != null)
			{
				for (int i = 0; i < 2; i++)
				{
					this.requests_[i].UnloadAsset();
				}
				this.requests_ = null;
			}
		}
	}
}
