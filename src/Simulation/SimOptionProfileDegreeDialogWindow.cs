/*
 * Shows the change dialog for one degree. When the change button is pressed, it updates the
 * profile with that degree and returns to the profile window. cmdCreate builds the view, fills the
 * dialog from degreeData_ and sends a read request for the degree id. cmdInput polls the two
 * button callbacks. Cancel returns Close at once; change sets changeDegree_, so the update request
 * is sent in phase 200 before the Top result is returned.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionProfileDegreeDialogWindow : SimWindowBase
	{
		public SimOptionProfileDegreeDialogWindow( SimJsonDegreeData degreeData, SimJsonHunterData hunterData )
		{
			degreeData_ = degreeData;
			hunterData_ = hunterData;
		}
		
		public override SimViewBase OnInitialize()
		{
			view_ = new SimOptionProfileDegreeDialogView();
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			//----パネルを生成
			case 0:
				WaitCommand( view_, view_.cmdCreate );
				phase++;
				break;
			
			//----変更ダイアログ情報の画像表示
			case 1:
				// changeDialog exists only after the view's cmdCreate has been waited on in phase
				// 0.
				view_.changeDialog.Setup( degreeData_ );
				
				WaitSequence( new SimSeqHttpRequestDegreeRead() { degreeId = degreeData_.id } );
				phase++;
				break;
			
			case 2:
				Done( null );
				break;
			}
		}
		
		private SimWindowInputResult inputResult_;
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
				
				phase++;
				break;
			
			//----チェックボタンをきちんと押されるまで通信しない
			case 1:
				if(  cmdRequest_ != null && SimHttpUtil.GetResCode( cmdRequest_ ) == 0 )
				{
					goto case 100;
				}
				else
				{
					if( inputResult_ == null )
					{
						// The handlers write inputResult_ directly, so SimUIManager is consulted
						// only while no dialog button has been pressed.
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null )
						{
							break;
						}
					}
				
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
				
					// changeDegree_ is set only by OnPressOk, so after cancel the Close result is
					// returned without any request.
					if( !changeDegree_ )
					{
						Done( inputResult_ );
					}
					else
					{
						goto case 200;
					}
				}
				break;
				
			//----変更ボタンを押したので、討伐隊情報の更新
			case 200:
				phase = 200;
				
				// Sends degreeData_.id. Phase 201 then returns the Top result that OnPressOk
				// built.
				WaitSequence( new SimSeqHttpRequestUpdateProfile(){ degreeId = degreeData_.id } );
				phase++;
				break;
				
			//----入力を終わる
			case 201:
				Done( inputResult_ );
				break;

// -----------------------------------
			
			case 100:
				phase = 100;
				removeCallback_();
				WaitRequest( cmdRequest_ );
				SimUIManager.EndAcceptButtonPress();
				phase++;
				break;
				
			case 102:
				phase = 102;
				if( inputResult_ != null )
				{
					Done( inputResult_ );
				}
				
				break;
				
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ != null )
				{
					Done( inputResult_ );
				}
				break;
			}
		}
		
		public override void cmdRelease()
		{
			// Pops the Dialog layer's raycast priority when released.
			SysUIPanelManager.PopRaycastPriority(SysUILayerId.Dialog);
			
			Done( null );
		}

		
		//	Private
		private SimOptionProfileDegreeDialogView view_;
		private DRAROTEC.SysCommandRequest cmdRequest_;
		private SimJsonDegreeData degreeData_;
		private SimJsonHunterData hunterData_;

		private bool changeDegree_;
		
		private void addCallback_()
		{
			view_.changeDialog.changeButton.onPressOn += OnPressOk;
			view_.changeDialog.cancelButton.onPressOn += OnPressCansel;
		}
		
		private void removeCallback_()
		{
			view_.changeDialog.changeButton.onPressOn -= OnPressOk;
			view_.changeDialog.cancelButton.onPressOn -= OnPressCansel;
		}
		
		/// <summary>
		/// Builds a result that goes back to the top with a new SimOptionProfileWindow for
		/// hunterData_. It also flags the profile update that cmdInput sends before returning that
		/// result.
		/// </summary>
		private void OnPressOk( int buttonNo )
		{
			// 最初の画面に戻ってダイアログ出現
			inputResult_ = new SimWindowInputResult(){ 
				changeType = SimWindowChangeType.Top,
				nextWindow = new SimOptionProfileWindow ( hunterData_ ) };

			changeDegree_ = true;

		}
		
		private void OnPressCansel( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Close };
		}
	}
}
