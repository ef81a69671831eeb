/*
 * Shows one orb's profile as a dialog, from either a full orb data object or an orb id and level.
 * cmdCreate waits for the view to be created, then calls Setup on its profile window with
 * whichever source the constructor supplied. cmdInput attaches the OK handler and waits for a
 * result, either from that handler (Close) or from SimUIManager. It then detaches the handler and
 * ends with that result.
 */
using DRAROTEC ;
using UnityEngine;

namespace Simulation
{
	public class SimOrbProfileDialogWindow : SimWindowBase
	{
		SimOrbProfileDialogView view_		= null;
		
		SimWindowInputResult inputResult_	= null;
		
		SysCommandRequest cmdRequest_		= null;
		
		/// <summary>
		/// A null value means the id-and-level constructor was used; cmdCreate branches on this.
		/// </summary>
		SimJsonOrbData orbData_;

		int orbId_;
		int orbLevel_;

		public SimOrbProfileDialogWindow(SimJsonOrbData orbData)
		{
			orbData_ = orbData;
		}


		public SimOrbProfileDialogWindow(
			int orbId,
			int orbLevel		
		)
		{
			orbId_ = orbId;
			orbLevel_ = orbLevel;
			orbData_ = null;
		}


		#region implemented abstract members of SimWindowBase
		
		public override SimViewBase OnInitialize ()
		{
			view_ = new SimOrbProfileDialogView();
			return view_;
		}
		
		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:	
				// The view's cmdCreate is waited on in full, so profileWindow exists when phase 1
				// runs.
				WaitCommand (view_, view_.cmdCreate);
				phase++;
				break;

			case 1:
				if (orbData_ != null) {
					// The level comes from the orb data itself instead of orbLevel_, which stays 0
					// with this constructor.
					view_.profileWindow.Setup (orbData_,orbData_.level);
				} else {
					view_.profileWindow.Setup (orbId_,orbLevel_);
				}
				Done ();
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
						// When OK was not pressed, SimUIManager's shared result is used. A null
						// from it means keep waiting.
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
					
					WaitRequest (cmdRequest_);
					
					SimUIManager.EndAcceptButtonPress ();
					phase++;
					return;
					
				case 101:
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null) {
						Done (inputResult_);
						return;
					}
					return;
					
				default:
					return;
				}
			}
		}

		public override void cmdShow ()
		{
			// Shows the ticker entry for the orb box profile while the dialog is up.
			SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_BOX_PROFILE);

			SelfCommand (base.cmdShow, new object[]{ args[0] });
			
			Done ();
		}
		
		#endregion
		
		private void addCallback_()
		{
			view_.profileWindow.okButton.onPressOn += OnPressOk;
		}
		
		private void removeCallback_()
		{
			view_.profileWindow.okButton.onPressOn -= OnPressOk;
		}
		
		private void OnPressOk(int buttonNo)
		{
			// Close is read in phase 1 on the next cmdInput call, which removes this handler
			// before finishing.
			inputResult_ = new SimWindowInputResult()
			{
				changeType=SimWindowChangeType.Close,
			};
		}
	}
}
