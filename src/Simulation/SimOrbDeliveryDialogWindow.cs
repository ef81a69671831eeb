/*
 * Drives a dialog that sells a chosen quantity of one orb. cmdCreate waits for the view to be
 * created and then fills it with the orb data. cmdInput runs a phase machine: in phase 1 it
 * recomputes the quantity from the slider every frame. Button callbacks either close the window,
 * record a high-rarity sale in SimParamManager.deliveryParameter, or queue a sell request. A
 * queued request moves on to phases 101 and 102, which wait for the sale, add the returned gold,
 * fetch the equipment data again and close. cmdRelease clears the new flags on souls and, if any
 * were set, sends one SoulIsNewOff request.
 */
using DRAROTEC;

namespace Simulation {
	public class SimOrbDeliveryDialogWindow : SimWindowBase	
	{
		private SimSoulDeliveryDialogView view_;
		private SimWindowInputResult      inputResult_;

		private SimSeqHttpRequestGetEquipData  equipData_  = null;
		private SimSeqHttpRequestOrbSell requestOrbSell_      = null;
		private SimJsonOrbData orbData_;
		
		/// <summary>
		/// Quantity to sell; SellSoulUpdate recomputes it each frame in phase 1 and keeps it at 1
		/// or more, and both the OK handler and the sell request read it.
		/// </summary>
		private int sellOrbNum_=0;

		public SimOrbDeliveryDialogWindow(SimJsonOrbData orbData)
		{
			orbData_=orbData;
		}
		
		public override SimViewBase OnInitialize()
		{
			view_ = new SimSoulDeliveryDialogView();	
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch(phase)
			{
			// deliveryWindow belongs to the created view, so Setup can only run after the view's
			// own cmdCreate has finished in phase 0.
			case 0:
				WaitCommand(view_,view_.cmdCreate);
				phase++;
				break;
			case 1:
				view_.deliveryWindow.Setup(orbData_);
				Done();
				break;
			}
		}
		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				// Clearing both results here stops a result left over from an earlier input pass
				// from ending this one at once.
				inputResult_ = null;
				
				requestOrbSell_  = null;
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
			case 1:
				// Keeps sellOrbNum_ and the labels in step with the slider on every frame the
				// dialog waits.
				SellSoulUpdate();
				
				if(requestOrbSell_ != null)
				{
					// phase is set to 100 and then incremented, so the next call goes straight to
					// case 101 and waits on the request.
					phase = 100;
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					phase++;
					break;
				}

				// A button handler may already have set inputResult_; otherwise the manager's
				// shared result is polled, and the phase stays at 1 until one of them is non-null.
				if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if(inputResult_ == null)
							return;
					}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;
				
			case 100:
				phase = 100;
				
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				phase++;
				break;
			case 101:
				// Polls the sell request each frame; the gold and medal amounts come from its JSON
				// reply.
				if(!requestOrbSell_.request.isDone)
					return;
				
				GoldUpdate(requestOrbSell_.jsonResult.gold,requestOrbSell_.jsonResult.medal);
				SimUserParamUtil.ApplyToUI();
				
				requestOrbSell_ = null;
				
				// This new request is polled in case 102, whose result replaces
				// SimParamManager.jsonEquipDatas before the window closes.
				equipData_ = new SimSeqHttpRequestGetEquipData();
				phase++;
				break;
			case 102:
				if(equipData_!=null)
				{
					if(!equipData_.request.isDone)
						return;

					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				
					inputResult_ = new SimWindowInputResult{ changeType = SimWindowChangeType.Close};
				}
				
				if(inputResult_ != null)
					Done(inputResult_);
				
				break;
			}
		}
		
		public override void cmdRelease()
		{
			SimSeqHttpRequestSoulIsNewOff seqRequest = null;
			bool isFound = false;
			// Every soul flagged new is cleared locally, and the request is only created when at
			// least one flag actually changed.
			foreach(SimJsonSoulData soul in SimParamManager.jsonEquipDatas.soul)
			{
				if(!soul.isNew)
					continue;
				
				isFound = true;
				soul.isNew = false;
			}
			if(isFound)
			{
				seqRequest = new SimSeqHttpRequestSoulIsNewOff();
			}
			if(seqRequest != null)
			{
				WaitSequence(seqRequest);
			}	
			// The dialog-layer raycast priority is popped whether or not a request was sent.
			SysUIPanelManager.PopRaycastPriority(SysUILayerId.Dialog);
			
			Done();
		}
		
		void addCallback_()
		{
			view_.deliveryWindow.deliveryButton.onPressOn 		+= OnPressOk;
			view_.deliveryWindow.cancelButton.onPressOn 		+= OnPressCansel;
		}
		void removeCallback_()
		{
			view_.deliveryWindow.deliveryButton.onPressOn 		-= OnPressOk;
			view_.deliveryWindow.cancelButton.onPressOn 		-= OnPressCansel;
		}
		
		void OnPressOk(int buttonNo)
		{
			SimParamManager.deliveryParameter.deliveryOrbNum =sellOrbNum_;
			// Orbs of base rarity 4 or more are not sold here. The dialog closes and records the
			// expected gold in deliveryParameter with isDialog set: at price 100 and quantity 3,
			// gainGold is 300. gainMedal is the per-level medal value and is not multiplied. Lower
			// rarities queue a request that cmdInput picks up.
			if(SimBaseDataUtil.GetBaseData(orbData_).rarity>=4)
			{
				inputResult_ = new SimWindowInputResult{ changeType = SimWindowChangeType.Close};
				SimParamManager.deliveryParameter.gainGold=SimBaseDataUtil.GetOrbLevelBaseData(orbData_.id,orbData_.level).price*sellOrbNum_;
				SimParamManager.deliveryParameter.gainMedal=SimBaseDataUtil.GetOrbLevelBaseData(orbData_.id,orbData_.level).medal;
				SimParamManager.deliveryParameter.isDialog=true;
			}
			else
			{
				requestSell();
			}
		}
		void OnPressCansel(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult{ changeType = SimWindowChangeType.Close};
		}
		
		void SellSoulUpdate()
		{
			// The unequipped count is scaled by the slider and truncated: 7 owned at slider 0.5
			// gives 3. A result of 0 is raised to 1.
			sellOrbNum_=(int)(SimItemUtil.GetNoneEquipPossession(orbData_.id,orbData_.level)*view_.deliveryWindow.deliverySlider.value);
			if(sellOrbNum_==0)
				sellOrbNum_=1;
			view_.deliveryWindow.nowNumLabel.text = SysTextData.GetText("equip_soul_num",sellOrbNum_.ToString());
			// The label shows the level price times the quantity, the same product that is
			// recorded as gainGold for high rarities.
			view_.deliveryWindow.totalGoldLabel.text = (SimBaseDataUtil.GetOrbLevelBaseData(orbData_.id,orbData_.level).price*sellOrbNum_).ToString();
		}

		void requestSell()
		{		
			requestOrbSell_ = new SimSeqHttpRequestOrbSell{orbId=orbData_.id,level=orbData_.level,num=sellOrbNum_};
		}

		
		/// <summary>
		/// Adds the returned gold to the home user parameters, while the medal is only recorded. It
		/// also sets the close result and replaces deliveryParameter with a new object marked
		/// isDelivery.
		/// </summary>
		void GoldUpdate(int gold, int medal)
		{
			SimParamManager.jsonHome.userParam.gold+=gold;
			
			inputResult_ = new SimWindowInputResult{ changeType = SimWindowChangeType.Close};
			SimParamManager.deliveryParameter = new 
				SimDeliveryParameter{isDelivery=true,gainGold=gold,gainMedal=medal};
		}
		
	}

}
