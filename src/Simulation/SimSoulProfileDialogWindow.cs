/*
 * Shows a soul detail dialog by building SimSoulProfileDialogView and filling its profile window
 * with the given soul. cmdInput waits for the OK button or for SimUIManager's input result, then
 * finishes with that result. cmdShow sets up the ticker and forwards the first argument to the
 * base show command.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSoulProfileDialogWindow : SimWindowBase
	{	
		SimSoulProfileDialogView view_ = null;
		SimWindowInputResult inputResult_ = null;
		DRAROTEC.SysCommandRequest cmdRequest_ = null;
		SimSeqHttpRequestGetEquipData equipData_ = null;
		SimJsonSoulData soulData_ = null;
		
		int sellSoulNum_;
		
		public SimSoulProfileDialogWindow(SimJsonSoulData soulData)
		{
			soulData_ = soulData;
		}
		
		public override SimViewBase OnInitialize() 
		{  
			view_ = new SimSoulProfileDialogView();
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;
				
			case 1:
				view_.profileWindow.Setup(soulData_);
				
				Done();
				break;
			}
		}
		
		public override void cmdInput() 
		{  
			switch( phase )
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				
				addCallback_();	
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;
				
			case 1:
				if(cmdRequest_ != null)
				{
					goto case 100;
				}
				else
				{
					// The OK callback's result is used first; otherwise SimUIManager's result is
					// polled, and the tick returns while none exists.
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
				
			case 100:
				phase = 100;
				
				removeCallback_();

				WaitRequest(cmdRequest_);

				SimUIManager.EndAcceptButtonPress();
				
				++phase;
				break;
				
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				
				if(inputResult_ != null)
				{					
					Done(inputResult_);
					return;
				}
				
				break;
			}	
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(10052);

			// Reads args[0], so the show command needs at least one argument.
			SelfCommand(base.cmdShow, args[0]);

			Done();
		}
		
		// Add OK button press callback
		void addCallback_()
		{	
			view_.profileWindow.okButton.onPressOn += OnPressOk;
		}
		
		// Remove OK button press callback
		void removeCallback_()
		{
			view_.profileWindow.okButton.onPressOn -= OnPressOk;
		}
		
		void OnPressOk(int buttonNo)
		{
			// This Close result is picked up by cmdInput phase 1 on its next tick.
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Close;
		}
	}
}
