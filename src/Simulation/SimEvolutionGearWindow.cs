/*
 * Drives the screen where one owned gear is evolved by using other owned gears as materials.
 * OnInitialize fills the shared SimParamManager.evolutionParameter with the original gear, a
 * level-1 preview of the evolved gear and one empty material slot per recipe entry. Other windows,
 * such as the material selector, write into that same object, and this window redraws from it when
 * it is shown again through a Back change. cmdInput is a phase machine that is polled repeatedly.
 * Button callbacks only record an input result or create dialog requests. The machine then waits
 * on those dialogs, sends the evolution request, updates gold and deck data, refreshes equipment
 * data and hands off to the next window.
 */
using System;
using UnityEngine;

namespace Simulation
{
	public class SimEvolutionGearWindow : SimWindowBase
	{
		private SimEvolutionGearView view_;
		
		/// <summary>
		/// Set by the button callbacks or by a successful evolution, and returned through Done.
		/// While it is null and no dialog is pending, phase 1 keeps polling.
		/// </summary>
		private SimWindowInputResult inputResult_;
		
		/// <summary>
		/// The final Yes/No confirmation before the evolution request is sent.
		/// </summary>
		private DRAROTEC.SysCommandRequest cmdDialogRequest_;
		/// <summary>
		/// The earlier Yes/No warning, shown when more materials are selected than the recipe
		/// needs. cmdInput checks it before the confirmation.
		/// </summary>
		private DRAROTEC.SysCommandRequest cmdOverDialogRequest_;
		
		private SimJsonGearData originGearData_;
		
		/// <summary>
		/// Created by RequestEvolution and polled in phase 102 until isDone.
		/// </summary>
		private DRAROTEC.SysCommandRequest cmdEvolutionRequest_;
		/// <summary>
		/// Only passed on to the view.
		/// </summary>
		private bool isBaseChange_;
		
		//装備更新時のグレード変化チェック用リクエスト
		private SimSeqHttpRequestGetEquipData equipData_ = null;
		
		/// <summary>
		/// 装備データで初期化するコンストラクタ
		/// </summary>
		/// <param name="gearData"></param>
		public SimEvolutionGearWindow(SimJsonGearData gearData, bool isChange = true)
		{
			originGearData_ = gearData;
			isBaseChange_ = isChange;
		}
		
		/// <summary>
		/// ビュー初期化
		/// </summary>
		///
		public override SimViewBase OnInitialize()
		{
			// Only evolution entry 0 of the base data is used, here and in every other method of
			// this window.
			var baseData = SimBaseDataUtil.GetBaseData(originGearData_);
			
			menuTitle = DRAROTEC.SysTextData.GetText("equip_show_evolution");

			// A new object replaces any previous evolution state, so material choices from an
			// earlier session do not carry over.
			SimParamManager.evolutionParameter = new SimEvolutionParameter()
			{
				evolutionGear = new SimJsonGearData(),
				evolutionMaterial = new SimEvolutionMaterial[baseData.evolution[0].recipe.Length],
				originalGear = new SimJsonGearData()
			};

			SimParamManager.evolutionParameter.originalGear = originGearData_;

			// The preview of the result is built at level 1 from the evolution target id and keeps
			// the original's exceedLimit. Phase 102 replaces it with the gear the server returns.
			var gearData = SimGearLevelUtil.CreateGearData(SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].gearId, 1);
			gearData.exceedLimit = originGearData_.exceedLimit;
			
			SimParamManager.evolutionParameter.evolutionGear = gearData;

			// Every slot gets an empty material, so later code can read selectCount and
			// materialGear directly. The array length equals the recipe length, which the other
			// methods and the selector window rely on when they index both arrays together.
			for(int index=0; index<baseData.evolution[0].recipe.Length; index++)
			{
				SimParamManager.evolutionParameter.evolutionMaterial[index] = new SimEvolutionMaterial();
			}

			view_ = new SimEvolutionGearView(originGearData_, isBaseChange_);

			return view_;
		}

		/// <summary>
		/// パネル初期化コマンド
		/// </summary>
		///
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				{
					// Phase 0 only advances, so the view's creation starts on the next call.
					phase++;
				}
				return;

			case 1:
				{
					// Blocks this command until the view has finished its own creation.
					WaitCommand(view_, view_.cmdCreate);
					phase++;
				}
				return;

			case 2:
				{
					Done();
				}
				return;
			}
		}
		
		/// <summary>
		/// 画面表示
		/// </summary>
		//
		public override void cmdShow()
		{
			var windowChangeType = (SimWindowChangeType)args[0];
			
			// When coming back, for example from the material selector, the shared parameter may
			// hold new materials, so the material buttons and the status are redrawn from it.
			if(windowChangeType == SimWindowChangeType.Back)
			{
				view_.evolutinMaterial.MaterialButtonDisplay(SimBaseDataUtil.GetBaseData(SimParamManager.evolutionParameter.originalGear).evolution[0]);
				view_.UpdateView(SimParamManager.evolutionParameter.originalGear);
			}
			
			SimUIManager.ticker.Setup(TickerDef.EQUIP_EVOLVE_CHECK);
			
			SelfCommand(base.cmdShow,args[0]);

			Done();
		}

		/// <summary>
		/// 入力処理
		/// </summary>
		///
		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				{
					//最初のみコールバック登録
					phase = 0;
					// Each pass through phase 0 re-arms input, so these values must be cleared. A
					// stale request would immediately re-enter a dialog branch.
					inputResult_ = null;
					cmdDialogRequest_ = null;
					cmdOverDialogRequest_ = null;
					// Callbacks are added on each entry to phase 0 and removed before any dialog
					// or exit, so each handler is subscribed at most once at a time.
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase++;
				}
				break;

			case 1:
				{
					// The over-selection warning takes priority over the confirmation. Setting 200
					// and then incrementing moves straight to 201 once the wait ends.
					if(cmdOverDialogRequest_ != null)
					{
						phase = 200;
						
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						WaitRequest(cmdOverDialogRequest_);
						phase++;
					}
					else if(cmdDialogRequest_ != null)
					{
						// In the same way, setting 100 and then incrementing lands on 101.
						phase = 100;
						
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						WaitRequest(cmdDialogRequest_);
						phase++;
					}
					else
					{
						// A result comes either from the callbacks through inputResult_ or from
						// SimUIManager.inputResult. With neither, the phase stays at 1 and is
						// polled again.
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
						
						// Leaving with a result hands control to the window system, for example
						// Back to change the base gear, or Next to a detail or material window.
						Done(inputResult_);
					}
				}
				break;

			case 200:
				{
					phase = 200;
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdOverDialogRequest_);
					phase++;
				}
				break;

			case 201:
				{
					// After the warning, Yes still shows the normal confirmation, and No re-arms
					// input at phase 1 (set to 0, then incremented). Any other result leaves the
					// phase unchanged, so it is checked again.
					switch((int)cmdOverDialogRequest_.result)
					{
					case SimDialogResult.Yes:
						{
							RequestDiaLog();
							phase++;
						}
						break;
					case SimDialogResult.No:
						{
							phase = 0;
							inputResult_ = null;
							cmdDialogRequest_ = null;
							cmdOverDialogRequest_ = null;
							addCallback_();
							SimUIManager.BeginAcceptButtonPress();
							phase++;
						}
						break;
					}
				}
				break;
				
			case 202:
				{
					// Joins the normal confirmation path at phase 101 once this dialog is done.
					WaitRequest(cmdDialogRequest_);
                    phase = 101;
				}
                break;

			case 100:
				{
					phase = 100;
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdDialogRequest_);
					phase++;
				}
				break;

			case 101:
				{
					// Yes sends the evolution request, and No re-arms input just as phase 0 does.
					switch((int)cmdDialogRequest_.result)
					{
					case SimDialogResult.Yes:
						{
							RequestEvolution();
							phase = 102;
						}
						break;
					case SimDialogResult.No:
						{
							phase = 0;
							inputResult_ = null;
							cmdDialogRequest_ = null;
							cmdOverDialogRequest_ = null;
							addCallback_();
							SimUIManager.BeginAcceptButtonPress();
							phase++;
						}
						break;
					}
				}
				break;

			case 102:
				{					
					phase = 102;
					// The phase is not advanced until the server answers.
					if(cmdEvolutionRequest_.isDone)
					{
						inputResult_ = cmdEvolutionRequest_.result as SimWindowInputResult;
						
						var evolution = (SimJsonGearEvolution)cmdEvolutionRequest_.result;

						// A response code of 0 counts as success. Any other code returns to phase
						// 1 so the player can retry, and no gold is deducted.
						if(SimHttpUtil.GetResCode(cmdEvolutionRequest_) == 0)
						{
							SimParamManager.evolutionParameter.evolutionGear = evolution.gear;
							
							inputResult_ = new SimWindowInputResult()
							{
								changeType = SimWindowChangeType.Next,
								nextWindow = new SimEvolutionAnimWindow()
							};

							// The recipe's gold cost is subtracted from the cached user parameters
							// and then pushed to the UI.
							SimParamManager.jsonHome.userParam.gold -= SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].gold;
							SimUserParamUtil.ApplyToUI();
							//装備を変更していたらDBとParamを変える
							DeckGearUpdate(evolution);
							
							//装備更新時のグレードチェック
							equipData_ = new SimSeqHttpRequestGetEquipData();
							
							// ログ送信
							GAUtil.LogEvent(GAUtil.EventType.GEAR_EVOLVE , string.Empty , string.Empty , evolution.gear.id );
							
							// Moves on to 103, which waits for the refreshed equipment list.
							phase++;
						}
						else
						{
							phase = 0;
							inputResult_ = null;
							cmdDialogRequest_ = null;
							cmdOverDialogRequest_ = null;
							addCallback_();
							SimUIManager.BeginAcceptButtonPress();
							phase++;
						}
					}
				}
				break;
				
			case 103:
				{
					//半壊更新時、グレードチェック終了後に戻る
					if(null != equipData_)
					{
						// The window stays here until the refreshed list arrives, then replaces
						// the cached list so the consumed materials and the new gear show up.
						if(false == equipData_.request.isDone)
						{
							break;
						}
						else
						{
							SimParamManager.jsonEquipDatas = equipData_.jsonResult;
							equipData_ = null;
						}
						
					}
					
					// Returns the Next result that opens the evolution animation window.
					Done(inputResult_);
					return;
				}
			}
		}
		
		/// <summary>
		/// Replaces the original gear with the evolved one in the first matching hunter slot,
		/// searching deck by deck and checking weapon, helmet, armor and gauntlet in that order.
		/// The flag ends the outer loop after that single replacement, so a later deck holding the
		/// same gear keeps its old entry.
		/// </summary>
		void DeckGearUpdate(SimJsonGearEvolution evolution)
		{
			bool updateFlg = false;
			foreach(var deckData in SimParamManager.jsonDeckDatas)
			{
				foreach(var hunterdata in deckData.hunterData)
				{
					if(originGearData_.uniqueId == hunterdata.weapon.uniqueId)
					{
						hunterdata.weapon = evolution.gear;
						updateFlg = true;
						break;
					}
					else if(originGearData_.uniqueId == hunterdata.helmet.uniqueId)
					{
						hunterdata.helmet = evolution.gear;
						updateFlg = true;
						break;
					}
					else if(originGearData_.uniqueId == hunterdata.armor.uniqueId)
					{
						hunterdata.armor = evolution.gear;
						updateFlg = true;
						break;
					}
					else if(originGearData_.uniqueId == hunterdata.gauntlet.uniqueId)
					{
						hunterdata.gauntlet = evolution.gear;
						updateFlg = true;
						break;
					}
				}
				if(updateFlg)
				{
					break;
				}
			}
		}

		/// <summary>
		/// buttonNo tells OnPressGearIcon which icon was long-tapped (0 for the original, 1 for the
		/// evolved preview). It also tells OnPressMaterialSelect which recipe slot was pressed; a
		/// slot button and its gear icon, when present, carry the same slot index.
		/// </summary>
		private void addCallback_()
		{
			view_.evolutionStatus.gearIcon.button.buttonNo = 0;
			view_.evolutionStatus.gearIcon.button.onLongTap += OnPressGearIcon;

			view_.evolutionStatus.gearEvolveIcon.button.buttonNo = 1;
			view_.evolutionStatus.gearEvolveIcon.button.onLongTap += OnPressGearIcon;

			for(int index=0; index < SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].recipe.Length; index++)
			{
				view_.evolutinMaterial.materialButton[index].buttonNo = index;
				view_.evolutinMaterial.materialButton[index].onPressOn += OnPressMaterialSelect;
				if(view_.evolutinMaterial.materialGearIcon[index] != null)
				{
					view_.evolutinMaterial.materialGearIcon[index].button.buttonNo = index;
					view_.evolutinMaterial.materialGearIcon[index].button.onPressOn += OnPressMaterialSelect;
				}
			}

			view_.evolutionButton.strChangeButton.onPressOn += OnPressChangeOrigin;
			view_.evolutionButton.strStartButton.onPressOn += OnPressStartEvolution;

			view_.randomButton.onPressOn += OnPressAutoSelect;
		}
		
		/// <summary>
		/// Must mirror addCallback_ handler for handler. addCallback_ runs again each time input is
		/// re-armed, so a handler left out here would fire twice afterwards.
		/// </summary>
		private void removeCallback_()
		{
			view_.evolutionStatus.gearIcon.button.onLongTap -= OnPressGearIcon;
			view_.evolutionStatus.gearEvolveIcon.button.onLongTap -= OnPressGearIcon;

			for(int index=0; index < SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].recipe.Length; index++)
			{
				view_.evolutinMaterial.materialButton[index].onPressOn -= OnPressMaterialSelect;
				if(view_.evolutinMaterial.materialGearIcon[index] != null)
				{
					view_.evolutinMaterial.materialGearIcon[index].button.onPressOn -= OnPressMaterialSelect;
				}
			}

			view_.evolutionButton.strChangeButton.onPressOn -= OnPressChangeOrigin;
			view_.evolutionButton.strStartButton.onPressOn -= OnPressStartEvolution;

			view_.randomButton.onPressOn -= OnPressAutoSelect;
		}

		/// <summary>
		/// Opens the detail window for the original gear on 0 or for the evolution preview on 1;
		/// any other number leaves the result untouched. deckNo is 1-based, hence the minus one
		/// when reading the gender of the current deck's first hunter.
		/// </summary>
		private void OnPressGearIcon(int buttonNo)
		{
			if(buttonNo == 0)
			{
				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimGearDetailWindow(SimParamManager.evolutionParameter.originalGear, 
					                                     SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
					                                     SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1].hunterData[0].gender,
					                                     SimParamManager.evolutionParameter.originalGear.uniqueId,
					                                     false, -1)
				};
			}
			else if(buttonNo == 1)
			{
				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimGearDetailWindow(SimParamManager.evolutionParameter.evolutionGear, 
					                                     SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
					                                     SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1].hunterData[0].gender,
                                                         SimParamManager.evolutionParameter.evolutionGear.uniqueId,
                                                         false, -1)
				};
			}
		}

		/// <summary>
		/// Only creates a dialog request. Phase 1 of cmdInput picks it up on its next poll.
		/// </summary>
		private void OnPressStartEvolution(int buttonNo)
		{
			if(IsMaterialOver())
			{
				cmdOverDialogRequest_ = SimSeqMessageDialog.CreateYesNo(DRAROTEC.SysTextData.GetText("equip_evolution_dialog_text04"), DRAROTEC.SysUIPanelId.Dialog).request;
			}
			else
			{
				RequestDiaLog();
			}

			return;
		}
		
		/// <summary>
		/// Builds the final Yes/No confirmation, adding a second paragraph when any chosen material
		/// still has an orb attached.
		/// </summary>
		void RequestDiaLog()
		{
			string planeText = DRAROTEC.SysTextData.GetText("equip_evolution_dialog_text01");
			if(IsMaterialOrb())
			{
				planeText += "\n\n" + DRAROTEC.SysTextData.GetText("equip_orb_error_text01");
			}
			
			cmdDialogRequest_ = SimSeqMessageDialog.CreateYesNo(planeText, DRAROTEC.SysUIPanelId.Dialog).request;
		}

		/// <summary>
		/// A Back result returns to the previous window, where a different base gear can be chosen.
		/// </summary>
		private void OnPressChangeOrigin(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Back
			};

			return;
		}

		/// <summary>
		/// Only gear recipe entries open the selector; a press on any other item type is ignored.
		/// The selector gets the material's base data, the needed count and the slot index it must
		/// fill in the shared parameter.
		/// </summary>
		private void OnPressMaterialSelect(int buttonNo)
		{
			var itemId = SimBaseDataUtil.GetBaseData(SimParamManager.evolutionParameter.originalGear).evolution[0].recipe[buttonNo].itemId;
			var itemType = SimItemUtil.GetItemType(itemId);
			if(itemType != SimItemType.Gear)
			{
				return;
			}

			var baseData = SimParamManager.jsonGameBaseData.GetGearBaseData(itemId);
			var needNumber = SimBaseDataUtil.GetBaseData(SimParamManager.evolutionParameter.originalGear).evolution[0].recipe[buttonNo].num;

			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimEvolutionMaterialSelectWindow(baseData, needNumber, buttonNo)
			};

			return;
		}

		private void RequestEvolution()
		{
			if(SimParamManager.evolutionParameter.originalGear.uniqueId == 0)
			{
				return;
			}

			string material = string.Empty;
			// Material ids are joined with a trailing comma, so slots holding gears with uniqueIds
			// 11 and 12 give "11,12,". Slots with selectCount 0 are skipped. Each slot is read
			// until its first null, because slots are filled from the front.
			foreach(var evolutionMaterial in SimParamManager.evolutionParameter.evolutionMaterial)
			{
				if(evolutionMaterial.selectCount == 0)
				{
					continue;
				}

				for(int index=0; index < evolutionMaterial.materialGear.Length; index++)
				{
					if(evolutionMaterial.materialGear[index] == null)
					{
						break;
					}
					
					material += evolutionMaterial.materialGear[index].uniqueId + ",";
				}
			}
			var request = new SimSeqHttpRequestGearEvolution();
			request.target = SimParamManager.evolutionParameter.originalGear.uniqueId;
			request.sacrifice = material;
			// Keeps the underlying request so that phase 102 can poll isDone and read its result.
			cmdEvolutionRequest_ = request.request;
		}

		/// <summary>
		/// Discards all current choices and refills every gear recipe slot from owned gear. Slots
		/// for other item types stay empty.
		/// </summary>
		private void OnPressAutoSelect(int buttonNo)
		{
			var baseData = SimBaseDataUtil.GetBaseData(originGearData_);
			var totalSelectCount = 0;

			for(int index=0; index<baseData.evolution[0].recipe.Length; index++)
			{
				SimParamManager.evolutionParameter.evolutionMaterial[index] = new SimEvolutionMaterial();

				//今はレシピはギアのみ
				if(SimItemUtil.GetItemType(baseData.evolution[0].recipe[index].itemId) != SimItemType.Gear)
				{
					continue;
				}

				SelectLecipeGear(baseData.evolution[0].recipe[index].itemId, baseData.evolution[0].recipe[index].num, index);
				
				totalSelectCount += SimParamManager.evolutionParameter.evolutionMaterial[index].selectCount;
			}

			//素材一つでも選択されていなかったら警告ダイアログ
			if(totalSelectCount == 0)
			{
				SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("equip_random_none_text"), DRAROTEC.SysUIPanelId.Dialog);
			}

			// Redraws the same way cmdShow does on Back, because the shared parameter has changed.
			view_.evolutinMaterial.MaterialButtonDisplay(SimBaseDataUtil.GetBaseData(SimParamManager.evolutionParameter.originalGear).evolution[0]);
			view_.UpdateView(SimParamManager.evolutionParameter.originalGear);
		}

		/// <summary>
		/// Fills one slot in four passes over a level-sorted copy of the owned gear. Each pass
		/// stops once selectCount reaches recipeMax, and each skips favorites, other gear ids and
		/// anything equipped in any deck. number is the next free position in materialGear and is
		/// shared across the passes.
		/// </summary>
		private void SelectLecipeGear(int gearId, int recipeMax, int materialIndex)
		{
			int number = 0;
			SimJsonGearData[] gears = new SimJsonGearData[SimParamManager.jsonEquipDatas.gear.Length];

			for(int index=0; index<SimParamManager.jsonEquipDatas.gear.Length; index++)
			{
				gears[index] = SimParamManager.jsonEquipDatas.gear[index];
			}

			// Sorting a copy leaves jsonEquipDatas in its own order. Ascending level means the
			// least-raised gears are used first.
			Array.Sort(gears, GetLevelSort());

			for(int index=0; index<gears.Length; index++)
			{
				if(SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount >= recipeMax)
				{
					break;
				}

				// Pass one takes non-awakened gears of level 1 or below with exceedLimit 0. A
				// non-awakened level-1 gear with exceedLimit above 0 is picked by none of the four
				// passes.
				if(gears[index].level > 1 || gears[index].awake == true)
				{
					continue;
				}

				//覚醒もお気に入りもしていないレベル1のギアを選択
				if(gears[index].id == gearId && gears[index].favorite == false && gears[index].exceedLimit == 0 && !isEquipHunter(gears[index]))
				{
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].materialGear[number] = gears[index];
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount++;
					number++;
				}
			}

			for(int index=0; index<gears.Length; index++)
			{
				if(SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount >= recipeMax)
				{
					break;
				}

				// Pass two takes non-awakened gears of any level other than 1 with exceedLimit 0.
				if(gears[index].level == 1 || gears[index].awake == true)
				{
					continue;
				}

				//覚醒もお気に入りもしていない1以外のギアを選択
				if(gears[index].id == gearId && gears[index].favorite == false && gears[index].exceedLimit == 0 && !isEquipHunter(gears[index]))
				{
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].materialGear[number] = gears[index];
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount++;
					number++;
				}
			}

			for(int index=0; index<gears.Length; index++)
			{
				if(SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount >= recipeMax)
				{
					break;
				}

				// Pass three takes non-awakened gears of any level other than 1 with exceedLimit
				// above 0.
				if(gears[index].level == 1 || gears[index].awake == true)
				{
					continue;
				}

				//半壊のみ選択
				if(gears[index].id == gearId && gears[index].favorite == false && gears[index].exceedLimit > 0 && !isEquipHunter(gears[index]))
				{
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].materialGear[number] = gears[index];
					// Such a gear counts as exceedLimit + 1 materials. The limit is checked only
					// before adding, so the count can pass recipeMax. For example, with 3 needed
					// and 2 held, adding a gear with exceedLimit 2 makes 5, which IsMaterialOver
					// later reports.
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount += (gears[index].exceedLimit + 1);
					number++;
				}
			}
			
			for(int index=0; index<gears.Length; index++)
			{
				if(SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount >= recipeMax)
				{
					break;
				}
				
				// Pass four takes awakened gears of any level and exceedLimit, weighted the same
				// way.
				if(gears[index].awake == false)
				{
					continue;
				}
				
				//選択してないか、お気に入りじゃない覚醒ギアを選択
				if(gears[index].id == gearId &&  gears[index].favorite == false && !isEquipHunter(gears[index]))
				{
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].materialGear[number] = gears[index];
					SimParamManager.evolutionParameter.evolutionMaterial[materialIndex].selectCount += (gears[index].exceedLimit + 1);	
					number++;
				}
			}
		}
		/// <summary>
		/// 渡されたギアが、装備中か
		/// </summary>
		/// <returns>The equip hunter.</returns>
		/// <param name="gearData">Gear data.</param>
		bool isEquipHunter(SimJsonGearData gearData)
		{
			// Checks all four slots of every hunter in every deck, not only the current deck.
			foreach(SimJsonDeckData deckData in SimParamManager.jsonDeckDatas)
			{
				foreach(var hunterData in deckData.hunterData)
				{
					if( hunterData.weapon.uniqueId == gearData.uniqueId )
						return true;
					if( hunterData.helmet.uniqueId == gearData.uniqueId )
						return true;
					if( hunterData.armor.uniqueId == gearData.uniqueId )
						return true;
					if( hunterData.gauntlet.uniqueId == gearData.uniqueId )
						return true;
				}
			}
			return false;
		}
		/// <summary>ギアのレベル並び替え用</summary>
		private Comparison<SimJsonGearData> GetLevelSort()
		{
			// Orders by level only, and gears of equal level compare as 0. Array.Sort is not
			// stable, so the relative order of such gears is not fixed.
			Comparison<SimJsonGearData> GearLevelSort = 
				(SimJsonGearData p, SimJsonGearData q ) =>
					{
						/* 戻り値 正なら p > q 0なら等しい 負なら p < q*/
						//レベルのソート
						if( p.level < q.level ) return -1;
						if( p.level > q.level ) return 1;
						
						return 0;
			};
			return GearLevelSort;
		}
		
		/// <summary>
		/// Returns true as soon as any selected material gear holds an orb with a nonzero uniqueId.
		/// Null orb entries are skipped, and each slot is read until its first empty position.
		/// </summary>
		private bool IsMaterialOrb()
		{
			foreach(var evolutionMaterial in SimParamManager.evolutionParameter.evolutionMaterial)
			{
				for(int si = 0; si < evolutionMaterial.materialGear.Length; ++si)
				{
					if(evolutionMaterial.materialGear[si] == null)
					{
						break;
					}
					
					foreach (var orb in evolutionMaterial.materialGear[si].orb)
					{
						if (orb == null) 
						{
							continue;
						}
						
						if(orb.uniqueId != 0)
						{
							return true;
						}
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// Reports any slot holding more than its recipe count, for example 2 needed and
		/// selectCount 3. Soul recipe entries are skipped.
		/// </summary>
		private bool IsMaterialOver()
		{
			var baseData = SimBaseDataUtil.GetBaseData(originGearData_);
			
			for(int index=0; index<SimParamManager.evolutionParameter.evolutionMaterial.Length; index++)
			{
				if(SimItemUtil.GetItemType(baseData.evolution[0].recipe[index].itemId) == SimItemType.Soul)
				{
					continue;
				}
				
				if(SimParamManager.evolutionParameter.evolutionMaterial[index].selectCount > baseData.evolution[0].recipe[index].num)
				{
					return true;
				}
			}

			return false;
		}
	}
}
