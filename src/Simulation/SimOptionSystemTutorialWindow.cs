/*
 * Drives the system tutorial list window through phased commands. cmdCreate builds the view first
 * and then the talk control, places the talk balloon where the view's tutorial prefab puts it, and
 * hides it until input begins. cmdInput adds a click handler to every cell, then polls on each
 * call until a cell press or the UI manager supplies something to act on. A tutorial cell stores a
 * result that opens a tutorial dialog, while the equip cell stores a Yes/No dialog request, which
 * moves the window to phases 100 and 101 with its callbacks removed. cmdRequest_, inputResult_ and
 * isTutorialEquip are shared by OnClickCell and cmdInput, and beginInput_ resets all three.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// Window for the system tutorial list. The equip entry asks for confirmation, then opens the
	/// equipment detail; the other entries open a tutorial dialog by id.
	/// </summary>
	public class SimOptionSystemTutorialWindow : SimWindowBase
	{
		/// <summary>
		/// addCallback_ and removeCallback_ walk its cells list, which is filled only once the
		/// view's cmdCreate has run.
		/// </summary>
		private SimOptionSystemTutorialView view_;

		/// <summary>
		/// Created in OnInitialize, built in phase 1 of cmdCreate and released in cmdRelease; its
		/// balloon is shown while input is accepted and hidden when the window finishes.
		/// </summary>
		private SimCtrlTalk talk_;

		/// <summary>
		/// Result handed to Done. A tutorial cell sets it, the UI manager poll sets it, or the
		/// equip Yes path sets it.
		/// </summary>
		private SimWindowInputResult inputResult_;

		/// <summary>
		/// Non-null means a dialog is pending. Phase 1 checks it before any result.
		/// </summary>
		private SysCommandRequest cmdRequest_;

		/// <summary>
		/// Set when the pending dialog came from the equip entry, so its Yes result means opening
		/// the equipment detail.
		/// </summary>
		private bool isTutorialEquip;

		public SimOptionSystemTutorialWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("title_system_tutorial", new string[0]);
			this.view_ = new SimOptionSystemTutorialView();
			this.talk_ = new SimCtrlTalk(SysUIAnchorType.CenterScale);
			return this.view_;
		}

		/// <summary>
		/// The view must finish before phase 2 runs, because phase 2 reads the balloon position
		/// from the view's tutorial prefab, which the view instantiates only in its own cmdCreate.
		/// </summary>
		public override void cmdCreate()
		{
			int num = this.phase;
			if (num != 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						return;
					}
					// The balloon stays hidden until beginInput_ turns it on.
					this.talk_.transform.localPosition = this.view_.weaponTutorial.transTalk.localPosition;
					this.talk_.balloon.balloonType = SimTalkBalloonType.Normal;
					this.talk_.balloon.message = SysTextData.GetText("option_system_tutorial", new string[0]);
					this.talk_.balloon.gameObject.SetActive(false);
					this.talk_.puppet.isDisplay = false;
					base.Done(null);
				}
				else
				{
					base.WaitCommand(this.talk_, new Action(this.talk_.cmdCreate), new object[0]);
					this.phase++;
				}
			}
			else
			{
				base.WaitCommand(this.view_, new Action(this.view_.cmdCreate), new object[0]);
				this.phase++;
			}
		}

		public override void cmdShow()
		{
			base.SelfCommand(new Action(base.cmdShow), new object[]
			{
				base.args[0]
			});
			base.Done(null);
		}

		public override void cmdInput()
		{
			int num = this.phase;
			switch (num)
			{
			case 0:
				this.beginInput_();
				break;
			case 1:
				// The equip cell sets only cmdRequest_, so this check must come first or the press
				// would be lost while phase 1 keeps polling for a result.
				if (this.cmdRequest_ != null)
				{
					this.waitRequest_();
					break;
				}
				// A result stored by a tutorial cell is used as it is. Otherwise the UI manager's
				// result is polled, and null means wait for the next call.
				if (this.inputResult_ == null)
				{
					this.inputResult_ = SimUIManager.inputResult;
					if (this.inputResult_ == null)
					{
						return;
					}
				}
				// Callbacks come off before Done so that a later beginInput_ registers each
				// handler only once.
				this.removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				this.talk_.balloon.gameObject.SetActive(false);
				base.Done(this.inputResult_);
				break;
			case 100:
				this.waitRequest_();
				break;
			case 101:
				// A window result from the dialog is passed straight on; otherwise the int result
				// is checked for the equip case.
				this.inputResult_ = (this.cmdRequest_.result as SimWindowInputResult);
				if (this.inputResult_ != null)
				{
					base.Done(this.inputResult_);
					return;
				}
				if (this.isTutorialEquip)
				{
					this.isTutorialEquip = false;
					// Yes (2) queues SimEquipDetailWindow for the first hunter of the first deck,
					// then goes back to phase 1 so the normal exit path removes the callbacks.
					if ((int)this.cmdRequest_.result == SimDialogResult.Yes)
					{
						this.cmdRequest_ = null;
						SimParamManager.isSystemTutorialEquip = true;
						this.inputResult_ = new SimWindowInputResult
						{
							changeType = SimWindowChangeType.Next,
							nextWindow = new SimEquipDetailWindow(SimParamManager.jsonDeckDatas[0].hunterData[0], 0, 0)
						};
						this.phase = 1;
						return;
					}
				}
				// No, or any other non-window result, restarts input. That clears the request and
				// the equip flag, adds the callbacks again and shows the balloon.
				this.beginInput_();
				break;
			}
		}

		/// <summary>
		/// Runs at phase 0 and after a declined dialog. Clearing the three handler fields keeps a
		/// stale request or result from ending the new round on its first poll.
		/// </summary>
		private void beginInput_()
		{
			this.phase = 0;
			this.inputResult_ = null;
			this.cmdRequest_ = null;
			this.isTutorialEquip = false;
			this.addCallback_();
			SimUIManager.BeginAcceptButtonPress();
			this.talk_.balloon.gameObject.SetActive(true);
			this.talk_.puppet.isDisplay = true;
			this.phase++;
		}

		/// <summary>
		/// Entered from phase 1 when a click has set cmdRequest_. After WaitRequest the phase
		/// becomes 101, where the request's result is read.
		/// </summary>
		private void waitRequest_()
		{
			this.phase = 100;
			this.removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			base.WaitRequest(this.cmdRequest_);
			this.phase++;
		}

		/// <summary>
		/// Releases the talk control created in OnInitialize.
		/// </summary>
		public override void cmdRelease()
		{
			base.WaitCommand(this.talk_, new Action(this.talk_.cmdRelease), new object[0]);
			base.Done(null);
		}

		/// <summary>
		/// Every cell gets the same handler. The view sets each button number to the cell's index,
		/// and OnClickCell uses it to tell cells apart.
		/// </summary>
		private void addCallback_()
		{
			using (List<SimUICellText>.Enumerator enumerator = this.view_.cells.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SimUICellText current = enumerator.Current;
					current.button.onClick += new Action<int>(this.OnClickCell);
				}
			}
		}

		private void removeCallback_()
		{
			using (List<SimUICellText>.Enumerator enumerator = this.view_.cells.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SimUICellText current = enumerator.Current;
					current.button.onClick -= new Action<int>(this.OnClickCell);
				}
			}
		}

		/// <summary>
		/// Casts the button number to the cell type. Tutorial cells set inputResult_, which phase 1
		/// passes to Done on its next call. The equip cell sets cmdRequest_, which phase 1 turns
		/// into a dialog wait.
		/// </summary>
		private void OnClickCell(int buttonNo)
		{
			SimOptionSystemTutorialCellType simOptionSystemTutorialCellType = (SimOptionSystemTutorialCellType)buttonNo;
			switch (simOptionSystemTutorialCellType)
			{
			// Gear_Equip and any unlisted cell number both go to the equip confirmation.
			case SimOptionSystemTutorialCellType.Gear_Equip:
			default:
				this.cmdRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("tutorial_skip_equip_message", new string[0]), SysUIPanelId.Dialog).request;
				this.isTutorialEquip = true;
				break;
			// Each remaining cell opens the tutorial dialog whose id matches tutorialList for that
			// cell.
			case SimOptionSystemTutorialCellType.Gear_Strengs:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_MERGE)
				};
				break;
			case SimOptionSystemTutorialCellType.Gear_Arousal:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_AWAKE)
				};
				break;
			case SimOptionSystemTutorialCellType.Gear_Delivery:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_SELL)
				};
				break;
			case SimOptionSystemTutorialCellType.Orb_Create:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_CREATE)
				};
				break;
			case SimOptionSystemTutorialCellType.Orb_Equip:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_EQUIP)
				};
				break;
			case SimOptionSystemTutorialCellType.Orb_Sell:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_SELL)
				};
				break;
			case SimOptionSystemTutorialCellType.Soul_Delivery:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_SOUL_SELL)
				};
				break;
			case SimOptionSystemTutorialCellType.Hunter_Medal_Trade:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_TRADE)
				};
				break;
			case SimOptionSystemTutorialCellType.Sugufure:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_SUGU)
				};
				break;
			case SimOptionSystemTutorialCellType.Gacha_Quest:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_QUEST)
				};
				break;
			case SimOptionSystemTutorialCellType.Gear_Evolve:
				this.inputResult_ = new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Open,
					nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_EVOLVE)
				};
				break;
			}
		}
	}
}
