/*
 * Top-level orb menu. OnInitialize plays the BGM, sets the equipment background and starts a fresh
 * equipment data request every time. cmdCreate stores that data, waits for a badge update and for
 * SimOrbView to be created. It then locks each cell whose menu id appears in the home menu limit
 * data. In cmdInput, clicking a cell stores a Next result for the window chosen by that cell's
 * enum value, and phase 1 then ends with it.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOrbWindow : SimWindowBase
	{
		SimOrbView view_ = null;

		SimWindowInputResult inputResult_ = null;

		SysCommandRequest cmdRequest_ = null;

		SimSeqHttpRequestGetEquipData equipData_ = null;


		/// <summary>
		/// Read as menuId[i] for each view cell in cmdCreate, so it needs one entry per cell. Cell
		/// 0 maps to orb creation, cell 1 to orb equip, and the rest to RELEASE_MENU_NONE.
		/// </summary>
		int[] menuId = new int[]{GameDef.RELEASE_MENU_ORB_CREATE,GameDef.RELEASE_MENU_ORB_EQUIP,GameDef.RELEASE_MENU_NONE,GameDef.RELEASE_MENU_NONE,GameDef.RELEASE_MENU_NONE};

		public SimOrbWindow ()
		{
		}


		#region implemented abstract members of SimWindowBase

		public override SimViewBase OnInitialize ()
		{
			SysAudioPlayer.PlayBGM("bgm_sim_common");
			//background image
			bgType = SimBGType.BgEquip;


			// The request is made unconditionally, unlike SimOrbSelectWindow, which reuses cached
			// data.
			equipData_ = new SimSeqHttpRequestGetEquipData();

			menuTitle = SysTextData.GetText("equip_orb_menu");
			view_ = new SimOrbView();
			return view_;
		}
		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				if(equipData_ != null)
				{
					if(!equipData_.request.isDone)
					{
						return;
					}
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}
				// The badge update starts only after the equipment data has been stored.
				WaitSequence(new SimSeqUpdateBadgeData());
				++phase;
				break;
				
			case 1:
					WaitCommand (view_, view_.cmdCreate);
					++phase;
					break;

			case 2:
				if (view_ == null) {
					return;
				}

				// Any limit entry whose menuId matches a cell's id locks that cell: it shows the
				// inactive overlay and the release mission number, and its button is disabled. For
				// example, an entry for RELEASE_MENU_ORB_EQUIP locks cell 1.
				for(int i=0;i<view_.cells.Count;i++){
					int id = menuId[i];
					foreach(SimJsonMenuLimitData limitData in SimParamManager.jsonHome.menuLimit){
						if(id == limitData.menuId){
							view_.cells[i].inactive.SetActive(true);
							view_.cells[i].labelInactive = limitData.releaseMissionNo;
							view_.cells[i].labelInactiveSub = limitData.releaseMissionNo;
							view_.cells[i].button.isEnable = false;
						}
					}

				}
				Done();
				break;
			}
		}

		public override void cmdInput ()
		{
			for (;;) {
				switch (phase) {
				case 0:
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					addCallback_ ();
					SimUIManager.BeginAcceptButtonPress ();
					phase++;
					return;
					
				case 1:
					if (cmdRequest_ != null) {
						goto case 100;
					}
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					Done (inputResult_);
					return;
					
				case 100:
					phase = 100;
					
					removeCallback_ ();
					
					SimUIManager.EndAcceptButtonPress ();
					WaitRequest (cmdRequest_);
					phase++;
					return;
					
				case 101:
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null) {
						Done (inputResult_);
						return;
					}
					goto case 0;
					
				default:
					return;
				}
			}
		}
		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup(10030);

			SelfCommand (base.cmdShow, new object[]{ args[0] });

			Done ();
		}
		public override void cmdHide ()
		{
			SelfCommand (base.cmdHide, args);
			Done ();
		}

		#endregion



		private void addCallback_()
		{
			foreach (SimUICellText cell in view_.cells) {
				cell.button.onClick += OnClickCell;
			}
		}

		private void removeCallback_()
		{
			foreach (SimUICellText cell in view_.cells) {
				cell.button.onClick -= OnClickCell;
			}
		}

		private void OnClickCell(int buttonNo)
		{	
			// A value with no case leaves inputResult_ as it was, so the click does nothing.
			switch ((SimOrbCelltype)buttonNo) {
			case SimOrbCelltype.Orb_Generation:
				inputResult_ = new SimWindowInputResult (){ changeType = SimWindowChangeType.Next,
					nextWindow = new SimOrbGenerateSelectWindow (0) };
	
				break;
			case SimOrbCelltype.Orb_Equip:
				inputResult_ = new SimWindowInputResult (){ changeType = SimWindowChangeType.Next,
					nextWindow = new SimOrbChangeSelectWindow (0) };
	
				break;
			case SimOrbCelltype.Orb_Strength:
				inputResult_ = new SimWindowInputResult (){ changeType = SimWindowChangeType.Next,
					nextWindow = new SimOrbStrengthMenuWindow () };
				
				break;
			case SimOrbCelltype.Orb_Delivery:
				inputResult_ = new SimWindowInputResult (){ changeType = SimWindowChangeType.Next,
					nextWindow = new SimOrbSellWindow (0) };

				break;
			case SimOrbCelltype.Orb_Box:
				inputResult_ = new SimWindowInputResult (){ changeType = SimWindowChangeType.Next,
					nextWindow = new SimOrbSelectWindow (0) };
	
				break;
			}
		}
	}
}
