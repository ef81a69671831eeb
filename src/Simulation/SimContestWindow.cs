/*
 * Plays the contest music and sets the title. It shows a SimContestView and waits until
 * SimUIManager supplies an input result, then finishes with that result. Its callback methods
 * attach nothing, so only the UI manager's result can end input.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimContestWindow : SimWindowBase
	{
		private SimContestView view_ = null;
		
		private SimWindowInputResult inputResult_ = null;
		
		public SimContestWindow()
		{
		}
		
		
		public override SimViewBase OnInitialize ()
		{
			SysAudioPlayer.PlayBGM("bgm_sim_contest");
			
			menuTitle = SysTextData.GetText("title_contest_top");
			
			view_ = new SimContestView();
			
			return view_;
		}
		
		public override void cmdInput ()
		{
			switch( phase )
			{
			case 0 :
				inputResult_ = null;
				
				addCallback_();
				
				SimUIManager.BeginAcceptButtonPress();
				
				phase++;
				break;
			
			case 1 :
				// inputResult_ is cleared in phase 0, so the UI manager's result is polled every
				// frame until one arrives.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					
					if( inputResult_ == null )
					{
						break;
					}
				}
				
				removeCallback_();
				
				SimUIManager.EndAcceptButtonPress();
				
				Done( inputResult_ );
				break;
			}
		}

		private void addCallback_()
		{
		}
		
		private void removeCallback_()
		{
		}
		
		
	}
}
