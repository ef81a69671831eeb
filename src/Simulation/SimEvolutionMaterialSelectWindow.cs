/*
 * Drives the screen where the player picks gear to use as evolution material for one recipe slot.
 * The state tracking the picks is the shared entry
 * SimParamManager.evolutionParameter.evolutionMaterial[recipeNumber_]: a slot array of chosen gear
 * plus a selectCount that is checked against needNumber_. cmdCreate builds and sorts the view, and
 * cmdInput then polls every tick. Button handlers only set fields: inputResult_, sortDialog_ or
 * cmdDialogRequest_. The polling phase reads those fields to finish the window, open the sort
 * sequence or wait on a yes/no dialog. Handlers are detached before any wait and reattached when
 * input resumes.
 */
using System;
using DRAROTEC;
using UnityEngine;
using Simulation;

namespace Simulation
{
	public class SimEvolutionMaterialSelectWindow
		: SimWindowBase
	{
		/// <summary>
		/// Stores the gear base data, the number of material units the recipe needs, and the index
		/// of the recipe entry in the shared evolution parameters; OnInitialize uses all three to
		/// build the view.
		/// </summary>
		public SimEvolutionMaterialSelectWindow( SimJsonGearBaseData baseData, int needNum, int recipeNum )
		{
			materialBaseData_ = baseData;
			needNumber_ = needNum;
			recipeNumber_ = recipeNum;
		}
		
		private SimJsonGearBaseData	materialBaseData_	= null;
		private int					needNumber_			= 0;
		/// <summary>
		/// Every handler uses this as the index into
		/// SimParamManager.evolutionParameter.evolutionMaterial, so it has to be a valid index
		/// before any icon, reset or OK callback fires.
		/// </summary>
		private int					recipeNumber_		= -1;
		
		private SimEvolutionMaterialSelectView	view_				= null;
		private SimWindowInputResult			inputResult_		= null;
		
		/// <summary>
		/// A handler sets this field and a later cmdInput tick reads it. A non-null value means a
		/// sort dialog sequence is waiting to run.
		/// </summary>
		private SimSeqSortDialog				sortDialog_			= null;
		/// <summary>
		/// Set by OnPressOK when the selection needs confirmation. Phase 1 of cmdInput sees the
		/// non-null value and waits on this request.
		/// </summary>
		private DRAROTEC.SysCommandRequest			cmdDialogRequest_	= null;
		private SimSeqHttpRequestGetEquipData	equipData_			= null;
		
		
		/// <summary>
		/// Replaced by the memorized values in OnInitialize and updated by OnSortChange; the view
		/// is sorted by these values.
		/// </summary>
		private SimSortRule		sortRule_			= SimSortRule.EvolutionMaterial;
		private SimSortAttribute	sortAttributes_		= SimSortAttribute.All;
		
		
		public override SimViewBase OnInitialize()
		{
			// Loads the sort rule saved for the StrengthMaterialSelect occasion and then resets
			// the attributes to All, so only the rule carries over from the saved setting.
			SimSortMemorize.Load( SimSortOccasion.StrengthMaterialSelect, ref sortRule_, ref sortAttributes_ );
			sortAttributes_ = SimSortAttribute.All;
			
			menuTitle = SysTextData.GetText( "equip_material_select_title" );
			
			view_ = new SimEvolutionMaterialSelectView( materialBaseData_, needNumber_,recipeNumber_ );
			
			return view_;
		}
		
		
		/// <summary>
		/// Phase 0 only advances. Phase 1 waits for the view's own create command. Phase 2 then
		/// applies the current sort, so the sort runs only after the view has finished creating.
		/// </summary>
		public override void cmdCreate()
		{
			switch( phase )
			{
				case 0:
					phase++;
					break;
				
				case 1:
					WaitCommand( view_, view_.cmdCreate );
					phase++;
					break;
				
				case 2:
					// Sorts after creation so that the memorized rule loaded in OnInitialize is
					// applied to the built icons.
					view_.Sort( sortRule_, sortAttributes_ );
					
					Done();
					break;
			}
		}
		
		/// <summary>
		/// Runs as a phase state machine each tick. Phase 0 resets the fields and attaches
		/// handlers. Phase 1 polls for input. Setting phase to 100 or 200 and then incrementing
		/// sends the next tick to 101 (confirm dialog result) or 201 (sort sequence result).
		/// </summary>
		public override void cmdInput()
		{
			switch( phase )
			{
				case 0:
					inputResult_	= null;
					sortDialog_		= null;
					
					cmdDialogRequest_	= null;
					
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					
					// Gives the icon scroll view the same panel depth as the window's panel, so
					// the icon list draws at the window's layer.
					view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
					
					phase++;
					break;
				
				case 1:
					// The sort dialog is checked first, so a sort press takes priority over any
					// input result gathered on the same tick.
					if(sortDialog_ != null)
					{
						//--ソートダイアログ表示中--//
						phase = 200;
						
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						
						WaitSequence( sortDialog_ );
						phase++;
					}
					else if(cmdDialogRequest_ == null)
					{
						if(inputResult_ == null)
						{
							// The UI manager's result is taken only while inputResult_ is still
							// null, so a result already set by a handler (long press Next, or Back
							// from OnPressOK) is kept.
							inputResult_ = SimUIManager.inputResult;
							
							// No input yet, so return with the phase unchanged and poll again on
							// the next tick.
							if(inputResult_ == null) return;
							
							// A Back press goes through the same material check as the OK button,
							// so leaving with upgraded or limit-broken gear selected also asks for
							// confirmation.
							if(inputResult_.changeType == SimWindowChangeType.Back)
							{
								//--選択解除ダイアログの表示--//
								OnPressOK( 0 );
							}
						}
						// If OnPressOK did not create a dialog, the window closes straight away
						// with the gathered result.
						if(cmdDialogRequest_ == null)
						{
							//--終了処理--//
							removeCallback_();
							SimUIManager.EndAcceptButtonPress();
							
							Done( inputResult_ );
						}
						else
						{
							//--確認ダイアログ表示時--//
							phase = 100;
							
							removeCallback_();
							SimUIManager.EndAcceptButtonPress();
							
							WaitRequest( cmdDialogRequest_ );
							phase++;
						}
					}
					else
					{
						//--確認ダイアログ表示時--//
						phase = 100;
						
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						
						WaitRequest( cmdDialogRequest_ );
						phase++;
					}
					break;
				
				case 100:
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					WaitRequest( cmdDialogRequest_ );
					phase++;
					break;
				
				case 101:
					// Yes closes the window with a fresh Back result. No sets up input again and
					// returns to phase 1. Any other result leaves the phase at 101, so the request
					// keeps being polled.
					if( (int)cmdDialogRequest_.result == SimDialogResult.Yes )
					{
						inputResult_ = new SimWindowInputResult();
						inputResult_.changeType = SimWindowChangeType.Back;
						
						phase = 102;
						Done( inputResult_ );
					}
					else if( (int)cmdDialogRequest_.result == SimDialogResult.No )
					{
						// This repeats the phase 0 setup inline and then increments, so the next
						// tick runs the phase 1 polling with handlers attached again.
						phase = 0;
						inputResult_ = null;
						sortDialog_ = null;
						cmdDialogRequest_ = null;
						
						addCallback_();
						SimUIManager.BeginAcceptButtonPress();
						
						view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
						
						phase++;
					}
					break;
				
				// Case 102 calls Done with the stored result again if the window is ticked once
				// more after confirmation.
				case 102:
					Done( inputResult_ );
					break;
				
				case 200:
					//--終了処理--//
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					WaitSequence( sortDialog_ );
					phase++;
					break;
					
				case 201:
					// If the sort sequence finished with a window result, that result closes this
					// window. Otherwise the handler is unsubscribed, the dialog is dropped, and
					// input resumes in phase 1.
					inputResult_ = lastRequest.result as SimWindowInputResult;
					
					if( inputResult_ != null )
					{
						Done( inputResult_ );
					}
					else
					{
						//--ソートダイアログのイベント購読の解除--//
						sortDialog_.onSortChange -= OnSortChange;
						// Clearing the field stops phase 1 from treating the old dialog as a new
						// sort request.
						sortDialog_ = null;
						
						phase = 0;
						inputResult_ = null;
						cmdDialogRequest_ = null;
						
						addCallback_();
						SimUIManager.BeginAcceptButtonPress();
						
						view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
						
						phase++;
					}
					break;
			}
		}
		
		/// <summary>
		/// Sets up the ticker for this screen and then runs the base show command with the first
		/// argument before completing.
		/// </summary>
		public override void cmdShow()
		{
			SimUIManager.ticker.Setup( TickerDef.EQUIP_EVOLVE_CHECK_MATERIAL );
			
			SelfCommand( base.cmdShow, args[0] );
			
			Done();
		}
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	コールバックの追加
		*/
		//--------------------------------------------------------------------//
		private void addCallback_()
		{
			// Click is attached only to icons that are enabled, displayed and not dimmed. Long tap
			// is attached to every enabled, displayed icon, so dimmed icons can still open the
			// detail view.
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			
			foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				if( icon.button.isEnable && icon.button.isDisplay )
				{
					if( !icon.button.isDim )
					{
						icon.button.onClick += OnPressIcon;
					}
					icon.button.onLongTap += OnLongPressIcon;
				}
			}
			
			view_.selectMaterial.ResetButton.onPressOn += OnPressReset;
			view_.selectMaterial.OkButton.onPressOn += OnPressOK;
		}
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	コールバックの削除
		*/
		//--------------------------------------------------------------------//
		private void removeCallback_()
		{
			// Detaches from the same enabled, displayed set as addCallback_. Removing a handler
			// that was never added has no effect on a C# delegate, so dimmed icons cause no
			// problem here.
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			
			foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				if( icon.button.isEnable && icon.button.isDisplay )
				{
					icon.button.onClick -= OnPressIcon;
					icon.button.onLongTap -= OnLongPressIcon;
				}
			}
			
			view_.selectMaterial.ResetButton.onPressOn -= OnPressReset;
			view_.selectMaterial.OkButton.onPressOn -= OnPressOK;
		}
		
		
		/// <summary>
		/// Removes and then re-adds the click handler for every icon so that no icon holds it
		/// twice, leaving clicks only on icons that are not dimmed. Unlike ReSetPressIcon, it does
		/// not check isEnable or isDisplay.
		/// </summary>
		void ReStartPressIcon()
		{
			foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				icon.button.onClick -= OnPressIcon;
				
				if( !icon.button.isDim )
				{
					icon.button.onClick += OnPressIcon;
				}
			}
		}
		
		
		/// <summary>
		/// Rebinds clicks after a reset. It uses the same enabled, displayed and not dimmed filter
		/// as addCallback_, and removes first to avoid double subscription.
		/// </summary>
		void ReSetPressIcon()
		{
			foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				icon.button.onClick -= OnPressIcon;
				
				if( icon.button.isEnable && icon.button.isDisplay && !icon.button.isDim )
				{
					icon.button.onClick += OnPressIcon;
				}
			}
		}
		
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	ソートボタンが押された時の処理
		*/
		//--------------------------------------------------------------------//
		private void OnPressSortButton( int buttonNo )
		{
			// Only creates the sequence and subscribes to sort changes. The cmdInput poll detects
			// sortDialog_ and runs it.
			sortDialog_ = new SimSeqSortDialog( sortRule_, sortAttributes_, SimSortDialogType.GearGuard );
			sortDialog_.onSortChange += OnSortChange;
		}
		
		//--------------------------------------------------------------------//
		/*!
			@brief	ソートタイプが変更された時の処理
			
			@param[ in ]	sortRule		: 変更後のソートルール
			@param[ in ]	sortAttributes	: 変更後のソート属性
		*/
		//--------------------------------------------------------------------//
		private void OnSortChange( SimSortRule sortRule, SimSortAttribute sortAttributes )
		{
			// Re-sorts and saves only when the rule or attributes actually changed, so the same
			// choice made again costs no sort or save.
			if( sortRule_ != sortRule || sortAttributes_ != sortAttributes )
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				
				view_.Sort( sortRule_, sortAttributes_ );
				SimSortMemorize.Save( SimSortOccasion.StrengthMaterialSelect, sortRule_, sortAttributes_, 0 );
			}
		}
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	アイコンが押された時の処理
		*/
		//--------------------------------------------------------------------//
		private void OnPressIcon( int buttonNo )
		{
			// The shared material entry is read before the toggle, and MaterialGearCheck updates
			// that same object, so the count check below sees the new selectCount.
			SimEvolutionMaterial material = SimParamManager.evolutionParameter.evolutionMaterial[ recipeNumber_ ];
			
			// Icons without gear data ignore the press.
			if(view_.iconGallery.icons[buttonNo].gearIcon.gearData != null)
			{
				int number = MaterialGearCheck(view_.iconGallery.icons[buttonNo].gearIcon.gearData);
				
				// The returned slot number (1-based, or 0 when not selected) becomes the icon's
				// displayed selection order.
				view_.iconGallery.icons[buttonNo].gearIcon.selection = number;
				
				view_.SelectNumberUpdate();
				
				// Once the need is met, the view dims icons and the click handlers are rebound, so
				// only icons that are not dimmed stay clickable.
				if(material.selectCount >= needNumber_)
				{
					view_.NoneSelectDim( true );
					ReStartPressIcon();
				}
			}
		}
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	長押しされた時の処理
		*/
		//--------------------------------------------------------------------//
		private void OnLongPressIcon( int buttonNo )
		{
			// Builds a Next result that the cmdInput poll picks up and passes to Done, which opens
			// the gear detail window for the long-pressed icon.
			inputResult_ = new SimWindowInputResult();
			
			inputResult_.changeType = SimWindowChangeType.Next;
			
			// The detail window gets the weapon id of the first hunter in the first deck and the
			// gender from the friend list entry at index GetHomeUserRank().
			int weaponId = SimParamManager.jsonDeckDatas[ 0 ].hunterData[ 0 ].weapon.id;
			int genderId = SimParamManager.jsonHome.friendList[ SimHunterUtil.GetHomeUserRank() ].hunter.gender;
			
			inputResult_.nextWindow = new SimGearDetailWindow( view_.iconGallery.icons[ buttonNo ].gearIcon.gearData,
					   										   weaponId, genderId );
		}
		
		
		//--------------------------------------------------------------------//
		/*!
			@brief	リセットボタンが押された時の処理
		*/
		//--------------------------------------------------------------------//
		private void OnPressReset( int buttonNo )
		{
			foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				icon.gearIcon.selection = 0;
			}
			
			// Replaces the slots with a new 10-element array and zeroes the count.
			// MaterialGearNumberDown's upper bound of 10 selection numbers matches this size.
			SimParamManager.evolutionParameter.evolutionMaterial [ recipeNumber_ ].materialGear = new SimJsonGearData[10];
			SimParamManager.evolutionParameter.evolutionMaterial [ recipeNumber_ ].selectCount = 0;
			
			view_.NoneSelectDim( false );
			view_.SelectNumberUpdate();
			
			// After the view removes the dim, the clicks are rebound so that every enabled,
			// displayed icon is selectable again.
			ReSetPressIcon();
		}
		
		void OnPressOK( int buttonNo )
		{
			SimEvolutionMaterial material = SimParamManager.evolutionParameter.evolutionMaterial [ recipeNumber_ ];
			
			string textKey = string.Empty;
			
			// Scans the filled slots in order and stops at the first empty one. A gear above level
			// 1 selects text02, and a gear with exceedLimit above 0 selects text03 and ends the
			// scan. For example, slots of level 5 then exceedLimit 1 end with text03.
			for(int i = 0; i < material.materialGear.Length; i++ )
			{
				if( material.materialGear[i] == null)
				{
					break;
				}
				
				if(material.materialGear[i].level > 1)
				{
					textKey = "equip_evolution_dialog_text02";
				}
				if( material.materialGear[i].exceedLimit > 0 )
				{
					textKey = "equip_evolution_dialog_text03";
					break;
				}
			}
			// With no upgraded or limit-broken material selected, a Back result is set with no
			// dialog, and phase 1 closes the window on its next poll.
			if( textKey == string.Empty )
			{
					inputResult_ = SimWindowInputResult.Back;
					return;
			}
			else
			{
				// The dialog's request is stored, and phase 1 waits on it in case 101.
				cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo( SysTextData.GetText( textKey ), SysUIPanelId.Dialog ).request;
			}
		}
		
		//--------------------------------------------------------------------//
		/*!
			@brief	素材の入れ替え等の処理
		*/
		//--------------------------------------------------------------------//
		private int MaterialGearCheck(SimJsonGearData gearData)
		{
			// Toggles a gear in the slot list and returns its 1-based slot, or 0 when it is
			// removed or not added. Filled slots stay packed at the front, so the first null marks
			// the end of the list.
			SimEvolutionMaterial material = SimParamManager.evolutionParameter.evolutionMaterial [ recipeNumber_ ];
			
			for(int i = 0; i < material.materialGear.Length; i++)
			{
				if(material.materialGear[i] == null)
				{
					// An add is refused once the count already meets the need. A single add can go
					// past the need: with need 3 and count 2, adding a gear with exceedLimit 1
					// makes the count 4.
					if(material.selectCount >= needNumber_)
					{
						return 0;
					}
					
					material.materialGear[i] = gearData;
					// A gear counts as exceedLimit + 1 units, so a gear with exceedLimit 2 adds 3.
					material.selectCount += gearData.exceedLimit + 1;
					
					return i + 1;
				}
				else
				{
					if(material.materialGear[i] == gearData)
					{
						// The gear is found by reference, which means it is already selected.
						// Removing it takes back the same exceedLimit + 1 units that adding it
						// gave.
						material.selectCount -= gearData.exceedLimit + 1;
						
						if(material.selectCount < needNumber_)
						{
							view_.NoneSelectDim( false );
							
							ReStartPressIcon();
						}
						
						material.materialGear[i] = null;
						
						// Keeps the icon numbers and the slot array in line. If B is removed from
						// A, B, C at index 1, icon 3 becomes 2 and C moves into slot 1.
						MaterialGearNumberDown(i + 1);
						
						MaterialGearAdjust(i);
						
						return 0;
					}
				}
			}
			return 0;
		}
		
		private void MaterialGearNumberDown(int startNo)
		{
			// Decrements the first icon found with each selection number from startNo + 1 up to
			// 10. With startNo 2, the icon showing 3 becomes 2, the icon showing 4 becomes 3, and
			// so on.
			for(int i = startNo + 1;i < 11;i++)
			{
				for(int j = 0; j < view_.iconGallery.icons.Count; j++)
				{
					if(view_.iconGallery.icons[ j ].gearIcon.selection == i)
					{
						view_.iconGallery.icons[ j ].gearIcon.selection -= 1;
						break;
					}
				}
			}
		}
		
		private void MaterialGearAdjust(int startNo)
		{
			SimEvolutionMaterial material = SimParamManager.evolutionParameter.evolutionMaterial [ recipeNumber_ ];
			
			// Shifts every later slot down by one from startNo and clears the last slot, so the
			// filled slots stay contiguous.
			for(int i = startNo; i < material.materialGear.Length - 1; i++)
			{
				material.materialGear[i] = material.materialGear[i + 1];
			}
			
			int maxCount = material.materialGear.Length - 1;
			
			material.materialGear[maxCount] = null;
		}
	}
}
