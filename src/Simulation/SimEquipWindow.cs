/*
 * Controls the equipment top window, which shows `SimEquipView`'s menu. It fetches equipment data,
 * updates badges and creates the view. It then locks cells that are coming soon or limited by the
 * home menu data. Input is taken in phases: cell clicks set either a next-window result or a
 * dialog request, and `cmdInput` polls those fields. It shows the dialog when needed and reports
 * the result. During the equipment-change tutorial, a skip dialog is shown first and the window
 * still moves on to the gear window.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 装備トップ
	/// </summary>
	public class SimEquipWindow : SimWindowBase
	{
		/// <summary>
		/// Menu id per cell index, compared with `menuLimit` entries. For example, cell 2 looks up
		/// menu id 8.
		/// </summary>
		int[] menuId = new int[]
		{
			0,1,8,12,2,0,13,0,0
		};
		
		private SimEquipView view_;
		private SimWindowInputResult inputResult_;
		private DRAROTEC.SysCommandRequest cmdRequest_;
		private SimSeqHttpRequestGetEquipData equipData_;

		public SimEquipWindow() : base()
		{

		}

		public override	SimViewBase	OnInitialize()
		{
			DRAROTEC.SysAudioPlayer.PlayBGM("bgm_sim_common");
			bgType = SimBGType.BgEquip;
			// The fetch starts here, and `cmdCreate` phase 0 waits for it to finish.
			equipData_ = new SimSeqHttpRequestGetEquipData();
			menuTitle = DRAROTEC.SysTextData.GetText("equip_top");
			view_ = new SimEquipView();
			return	view_;
		}

		public override	void	cmdCreate()
		{
			switch	(phase)
			{
			case	0:
				// Polls until the fetch is done, then caches its result and clears the request, so
				// later calls skip this block.
				if	(equipData_ != null)
				{
					if	(!equipData_.request.isDone)	break;
					SimParamManager.jsonEquipDatas = this.equipData_.jsonResult;
					equipData_	= null;
				}
				// The badge data is updated before the view is created, so the first `OnBadgeData`
				// call in the view sees fresh data.
				WaitSequence(new SimSeqUpdateBadgeData());
				phase++;
				break;
				
			case	1:
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;

			case	2:
				if (view_ == null) return;
				for (int i = 0; i < view_.cells.Count; i++)
				{
					// Cell 3 is always shown as coming soon with its button disabled, whatever the
					// menu limits say.
					if (i == 3)
					{
						view_.cells[i].comingsoon.SetActive(true);
						view_.cells[i].labelComingSoon = DRAROTEC.SysTextData.GetText("lock_coming_soon");
						view_.cells[i].button.isEnable = false;
					}
					else
					{
						// Every `menuLimit` entry whose id matches this cell's menu id disables
						// the cell and shows its release mission number.
						int machId = menuId[i];
						foreach (var data in SimParamManager.jsonHome.menuLimit)
						{
							if (machId == data.menuId)
							{
								view_.cells[i].inactive.SetActive(true);
								view_.cells[i].labelInactive = data.releaseMissionNo;
								view_.cells[i].labelInactiveSub = data.releaseMissionNo;
								view_.cells[i].button.isEnable = false;
							}
						}
					}
				}
				
				Done();
				break;
			}
		}

		public override	void	cmdInput()
		{
			switch	(phase)
			{
			case	0:
				phase = 0;
				inputResult_	= null;
				cmdRequest_		= null;
				// If the cached data has gone missing, a new fetch starts and phase 200 waits for
				// it before input begins again.
				if (SimParamManager.jsonEquipDatas == null)
				{
					equipData_ = new SimSeqHttpRequestGetEquipData();
					goto case 200;
				}
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
			
			case	1:
				// Click handlers set `inputResult_` or `cmdRequest_`. When neither is set, the
				// shared UI manager's result is checked instead, and polling repeats until one of
				// them appears.
				if (cmdRequest_ == null)
				{
					if (inputResult_ == null)
					{
						inputResult_	= SimUIManager.inputResult;
						if	(inputResult_ == null)	return;
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
				}
				else
				{
					// The phase is set to 100 and then incremented, so the dialog result is
					// handled in case 101.
					phase = 100;

					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					WaitRequest(cmdRequest_);
					phase++;
				}
				break;

			case	100:
			case	101:
				//チュートリアル
				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
				{
					// Only a Skip answer ends the tutorial on the server with id 101 and deletes
					// it locally. Any answer still leads on to the gear window.
					if ((int)cmdRequest_.result == SimDialogResult.Skip)
					{
						WaitSequence(new SimSeqHttpRequestEndTutorial() { tutorialId = 101 });
						SimTutorialUtil.DeleteOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE);
					}
					cmdRequest_ = null;
					inputResult_ = new SimWindowInputResult
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimEquipGearWindow(),
					};
					// Back in phase 1, `cmdRequest_` is null and `inputResult_` is set, so the
					// next call unhooks input and completes with the gear window.
					phase = 1;//個別
				}
				else
				{
					// A dialog result that is not a window change restarts input from phase 0.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if	(inputResult_ != null)
					{
						Done(inputResult_);
						return;
					}
					goto case 0;
				}
				break;

			case 200:
				phase = 200;
				// Polls the fetch each call; once it is done, the data is cached and input setup
				// restarts at phase 0.
				if (this.equipData_ != null)
				{
					if (!equipData_.request.isDone)
						break;
					SimParamManager.jsonEquipDatas = this.equipData_.jsonResult;
					equipData_ = null;
				}
				goto case 0;
			}
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.EQUIP_TOP);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		public override void cmdHide()
		{
			SelfCommand(base.cmdHide, args);
			Done();
		}

		/// <summary>
		/// Callbacks are added in phase 0 and removed before every exit from phase 1, so they never
		/// stack across input rounds.
		/// </summary>
		private void addCallback_()
		{
			foreach (var cell in view_.cells)
			{
				cell.button.onClick += OnClickCell;
			}
		}

		private void removeCallback_()
		{
			foreach (var cell in view_.cells)
			{
				cell.button.onClick -= OnClickCell;
			}
		}

		/// <summary>
		/// Only records the choice; `cmdInput` phase 1 acts on it at its next poll.
		/// </summary>
		private void OnClickCell(int buttonNo)
		{
			switch (buttonNo)
			{
				case (int)SimEquipCellType.Gear_Equip:
					// Any tutorial arrow is removed before the choice is handled.
					if (SimUIManager.tutorialArrow != null)
					{
						WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
					}
						//チュートリアル
						if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
						{
							// While the tutorial is active, a skip dialog request is stored
							// instead of a window result.
							cmdRequest_ = SimSeqMessageDialog.CreateTutorialSkip(DRAROTEC.SysTextData.GetText("tutorial_skip_first_equip_message"), DRAROTEC.SysUIPanelId.Dialog).request;
						}
						else
						{
							inputResult_ = new SimWindowInputResult
							{
								changeType	= SimWindowChangeType.Next,
								nextWindow	= new SimEquipGearWindow(),
							};
						}
					break;
				case (int)SimEquipCellType.Gear_Strengs:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimStrengthGearSelectWindow(0),
					};
					break;
				case (int)SimEquipCellType.Gear_Arousal:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimArousalGearSelectWindow(0),
					};
					break;
				case (int)SimEquipCellType.Gear_Evolution:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimEvolutionGearSelectWindow(0),
					};
					break;
				case (int)SimEquipCellType.Gear_Delivery:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimDeliverySelectWindow(0),
					};
					break;
				case (int)SimEquipCellType.Gear_Box:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimGearSelectWindow(0),
					};
					break;
				case (int)SimEquipCellType.Orb_Menu:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimOrbWindow(),
					};
					break;
				case (int)SimEquipCellType.Soul_Menu:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimSoulWindow(),
					};
					break;
				case (int)SimEquipCellType.Monster_Dictionary:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimReferenceWindow(),
					};
					break;

				// Unknown button numbers also open the gear window.
				default:
					inputResult_ = new SimWindowInputResult
					{
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimEquipGearWindow(),
					};
					break;
			}
		}
	}
}
