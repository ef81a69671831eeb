/*
 * Runs a soul sell dialog by building SimSoulDeliveryDialogView, filling its window with the given
 * soul and driving input through a phase machine. While buttons are accepted, each input tick
 * recomputes the sell count and price from the slider. The send button creates a sell request; the
 * window then waits for it, fetches equip data again, credits the proceeds to gold and closes.
 * Cancel, or an input result from SimUIManager, closes without selling. On release, souls flagged
 * new are cleared in the cached data and a SimSeqHttpRequestSoulIsNewOff sequence is awaited.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSoulDeliveryDialogWindow : SimWindowBase
	{	
		SimSoulDeliveryDialogView view_ = null;
		SimWindowInputResult inputResult_ = null;
		DRAROTEC.SysCommandRequest cmdRequest_ = null;
		SimSeqHttpRequestGetEquipData equipData_ = null;
		/// <summary>
		/// Soul being sold; its id selects the base price and its num scales the slider-derived
		/// count.
		/// </summary>
		SimJsonSoulData soulData_ = null;

		/// <summary>
		/// Computed by SellSoulUpdate on each input tick and read by both requestSell and
		/// GoldUpdate, so the amount credited matches the amount sent.
		/// </summary>
		int sellSoulNum_;

		public SimSoulDeliveryDialogWindow(SimJsonSoulData soulData)
		{
			soulData_ = soulData;
		}

		// Initialize
		public override SimViewBase OnInitialize() 
		{  
			view_ = new SimSoulDeliveryDialogView();
			return view_;
		}
		
		// Release
		public override void cmdRelease() 
		{
			SimSeqHttpRequestSoulIsNewOff httpIsNewParam = null;

			bool isNew = false;
			// Clears every isNew flag in the cached equip data; isNew records whether at least one
			// was set, so the sequence is only awaited when something changed.
			foreach (SimJsonSoulData elem in SimParamManager.jsonEquipDatas.soul)
			{
				if (elem.isNew)
				{
					isNew = true;
					elem.isNew = false;
				}
			}

			if (isNew)
			{
				httpIsNewParam = new SimSeqHttpRequestSoulIsNewOff();
			}

			if (httpIsNewParam != null)
			{
				WaitSequence(httpIsNewParam);
			}

			// Restore the dialog layer's raycast priority
			DRAROTEC.SysUIPanelManager.PopRaycastPriority(DRAROTEC.SysUILayerId.Dialog);
			Done();
		}
		
		// Create
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				// Phase 0 hands control to the view's own create command; phase 1 runs after it
				// finishes, so deliveryWindow is set by the time Setup is called.
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;

			case 1:
				view_.deliveryWindow.Setup(soulData_);

				Done();
				break;
			}
		}

		// Input
		public override void cmdInput() 
		{  
			switch( phase )
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				
				// Callbacks and button acceptance are undone by removeCallback_ and
				// EndAcceptButtonPress on both exit paths below, the plain close in case 1 and the
				// request wait in case 100.
				addCallback_();	
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;
				
			case 1:
				// Refreshed before the request check on every tick so the labels follow the
				// slider.
				SellSoulUpdate();
				
				// cmdRequest_ is set when the send button is pressed; the sell path is taken only
				// when GetResCode returns 0 for it, otherwise the ordinary input result is
				// checked.
				if(cmdRequest_ != null && SimHttpUtil.GetResCode(cmdRequest_) == 0)
				{				
					goto case 100;
				}
				else 
				{
					// A result set by the cancel callback takes precedence; otherwise
					// SimUIManager's result is polled, and the tick returns while both are null.
					if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						
						if(inputResult_ == null)
						{
							return;
						}
					}
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
				}
				
				break;
				
				// Wait for send completion
			case 100:
				// Set explicitly because this case is also entered by goto from case 1, so the
				// ++phase below lands on 101.
				phase = 100;
				
				removeCallback_();

				WaitRequest(cmdRequest_);

				SimUIManager.EndAcceptButtonPress();
				
				++phase;
				break;
				
			case 101:
				// A non-null request result starts an equip data fetch and moves straight to phase
				// 102 in the same tick.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				
				if(cmdRequest_.result != null)
				{
					equipData_ = new SimSeqHttpRequestGetEquipData();
					goto case 102;
				}
				else if(inputResult_ != null)
				{
					Done(inputResult_);
					return;
				}
				
				break;
				
				// Wait for acquisition completion
			case 102:
				// Polled on each tick until the fetch completes; GoldUpdate runs before equipData_
				// is cleared and sets inputResult_ to Close, so the check below ends the command.
				phase = 102;
				if (equipData_ != null)
				{
					if(!equipData_.request.isDone)
					{
						return;
					}
					
					GoldUpdate();
					SimUserParamUtil.ApplyToUI();
					// Replaces the cached equip data with the fetched result; SimSoulSelectView
					// rebuilds its icons from this array.
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}

				if(inputResult_ != null)
				{
					Done(inputResult_);
					return;
				}
				
				break;

			default:
				break;
			}
		}


		// Add send and cancel button press callbacks
		void addCallback_()
		{	
			view_.deliveryWindow.deliveryButton.onPressOn += OnPressOk;	
			view_.deliveryWindow.cancelButton.onPressOn += OnPressCansel;
		}
		
		// Remove send and cancel button press callbacks
		void removeCallback_()
		{
			view_.deliveryWindow.deliveryButton.onPressOn -= OnPressOk;
			view_.deliveryWindow.cancelButton.onPressOn -= OnPressCansel;
		}
		
		// Send
		void OnPressOk(int buttonNo)
		{
			requestSell();
		}
		
		// Cancel
		void OnPressCansel(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Close;
		}

		/// <summary>
		/// Updates the number to sell and the sale amount.
		/// </summary>
		void SellSoulUpdate()
		{	

			// The slider value scales the owned count, the cast truncates and the result has a
			// floor of 1. With num 10, a value of 0.37 gives (int)3.7 = 3, and a value of 0.05
			// gives 0, which is raised to 1.
			sellSoulNum_ = (int)((soulData_.num) * view_.deliveryWindow.deliverySlider.value);
			
			if (sellSoulNum_ == 0)
			{
				sellSoulNum_ = 1;
			}
			view_.deliveryWindow.nowNumLabel.text = DRAROTEC.SysTextData.GetText("equip_soul_num", sellSoulNum_.ToString());
			// The total is base price times count; for example, price 50 with 3 souls shows 150.
			view_.deliveryWindow.totalGoldLabel.text = (SimBaseDataUtil.GetSoulBaseData(soulData_.id).price * sellSoulNum_).ToString();
		}

		/// <summary>
		/// Returns true as soon as a delivery gear entry has a base rarity of 4 or more; a null
		/// entry ends the scan, so entries after it are not checked.
		/// </summary>
		bool IsDeliveryRarityWarning()
		{
			foreach(SimJsonGearData data in SimParamManager.deliveryParameter.deliveryGear)
			{
				if (data == null)
				{
					break;
				}
				if(SimBaseDataUtil.GetBaseData(data).rarity >= 4)
				{
					return true;
				}
			}

			return false;
		}
		

		/// <summary>
		/// Sends the sell request.
		/// </summary>
		void requestSell()
		{			
			SimSeqHttpRequestSoulSell httpParam = null;
			httpParam = new SimSeqHttpRequestSoulSell();
			httpParam.soulId = soulData_.id;
			httpParam.num = sellSoulNum_;
			
			// Only the request handle is kept; cmdInput checks its response code and then waits on
			// it.
			cmdRequest_ = httpParam.request;
		}

		/// <summary>
		/// Adds the sale proceeds to the gold.
		/// </summary>
		void GoldUpdate()
		{
			// Credits the same price times sellSoulNum_ that was sent, then sets a Close result
			// and replaces the delivery parameter with one whose isDelivery is true.
			SimParamManager.jsonHome.userParam.gold += (SimBaseDataUtil.GetSoulBaseData(soulData_.id).price * sellSoulNum_);
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Close;

			// Send success flag
			SimParamManager.deliveryParameter = new SimDeliveryParameter{ isDelivery = true };
		}
	}
}
