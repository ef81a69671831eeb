/*
 * Shows the regional quests returned by the location lookup. The window is constructed with that
 * list and passes it to SimRegionQuestView. In cmdInput, a quest press becomes the quest
 * difficulty window and the info press becomes a web view of the list's URL. cmdInput uses the
 * same phase scheme as the event quest window: register callbacks, poll for a result, remove
 * callbacks, then finish.
 */
namespace Simulation
{
    /// <summary>
    ///   รายการคำถามตามพื้นที่.
    /// </summary>
	public class SimRegionQuestWindow : SimWindowBase
	{
		private SimRegionQuestView view_;
		private SimWindowInputResult inputResult_;
		private DRAROTEC.SysCommandRequest cmdRequest_;
		private SimJsonRegionQuestList regionList_;
		
		public SimRegionQuestWindow( SimJsonRegionQuestList regionList )
			: base()
		{
			regionList_ = regionList;
		}
		
		public override SimViewBase OnInitialize()
		{
            menuTitle = DRAROTEC.SysTextData.GetText( "title_region_quest" );
			
			view_ = new SimRegionQuestView();
			
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch ( phase )
			{
				
			case 0:
				// cmdCreate finishes in a single call after queuing the view's creation with the
				// stored list.
				WaitCommand( view_, view_.cmdCreate, regionList_ );
				
				Done();
				break;
			}
		}
		
		public override void cmdInput()
		{
			switch ( phase )
			{
				
			case 0:
				// Phase is set explicitly because case 101 returns here by goto, which leaves
				// phase unchanged.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				
				// เพิ่ม callback
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
				
			case 1:
				if ( cmdRequest_ != null )
				{
					phase = 100;
					
					// ลบ callback
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					// เรียกใช้โครูติน เมธอด.
					WaitRequest( cmdRequest_ );
					phase++;
				}
				else
				{
					if ( inputResult_ == null )
					{
						// With no recorded press, SimUIManager.inputResult is used instead. If
						// that is also null, polling continues at phase 1.
						inputResult_ = SimUIManager.inputResult;
						if ( inputResult_ == null ) break;
					}
					
					// ลบ callback
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					Done( inputResult_ );
				}
				break;
				
			case 100:
				phase = 100;
				
				// ลบ callback
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				
				// เรียกใช้โครูติน เมธอด.
				WaitRequest( cmdRequest_ );
				
				phase++;
				break;
				
			case 101:
				// A null result sends control back to case 0, which re-adds callbacks after they
				// were removed, so handlers never stack.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if ( inputResult_ != null )
				{
					Done( inputResult_ );
				}
				else
				{
					goto case 0;
				}
				break;
			}
		}
		
		// เพิ่ม callback.
		private void addCallback_()
		{
			// วงรอบ
			int buttonNo = 0;
			foreach ( var cell in view_.cells )
			{
				// Buttons are numbered in cells order, matching questData order.
				cell.button.buttonNo = buttonNo;
				cell.button.onClick += OnPressQuest;
				buttonNo++;
			}
			
			view_.buttonInfo.onPressOn += OnPressInfo;
		}
		
		private void removeCallback_()
		{
			foreach ( var cell in view_.cells )
			{
				cell.button.onClick -= OnPressQuest;
			}
			
			view_.buttonInfo.onPressOn -= OnPressInfo;
		}
		
		// ปุ่มเควส
		private void OnPressQuest( int buttonNo )
		{
			// buttonNo indexes questData because cells were created and numbered in the same
			// order.
			inputResult_ = new SimWindowInputResult()
			{
				nextWindow = new SimQuestDifficultyWindow( regionList_.questData[ buttonNo ] ),
				changeType = SimWindowChangeType.Open,
			};
		}
		
		// ปุ่มรายละเอียด.
		private void OnPressInfo( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimWebViewWindow( DRAROTEC.SysTextData.GetText( "title_region_quest" ), regionList_.url, WebViewSize.Window ),
			};
		}
	}
}
