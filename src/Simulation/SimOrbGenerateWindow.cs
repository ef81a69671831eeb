/*
 * Runs the orb generation screen as a phase-driven input loop over SimOrbGenerateView. Pressing
 * start builds an orb-create HTTP request, and phase 1 then jumps to 100 to wait on it. On
 * success, equipment data is reloaded, the used recipe is re-found by id, gold is deducted from
 * the shared home data and the view is refreshed. The next pass through phase 0 sees isGenerate
 * and opens an item-get dialog instead of taking input. Pressing change ends the window with a
 * Back result.
 */
using DRAROTEC ;
using UnityEngine;

namespace Simulation
{
	public class SimOrbGenerateWindow : SimWindowBase
	{
		const int MATERIAL_MAX = 10;

		/// <summary>
		/// Set after a completed generation and cleared in phase 0 once the item-get dialog result
		/// has been built.
		/// </summary>
		bool isGenerate = false;

		SimOrbGenerateView view_;

		SimWindowInputResult inputResult_;

		SysCommandRequest cmdRequest_;

		SimJsonOrbRecipeData recipeData_;

		int level_;

		SimSeqHttpRequestOrbCreate orbCreateRequest_;

		SimSeqHttpRequestGetEquipData equipData_;

		/// <summary>
		/// Holds the id of the recipe used, so the matching entry can be found after equipment data
		/// is reloaded in case 102.
		/// </summary>
		int recipeId_ = 0;

		public SimOrbGenerateWindow(SimJsonOrbRecipeData recipeData,int level = 1)
		{
			recipeData_ = recipeData;
			level_ = level;
		}

		#region implemented abstract members of SimWindowBase

		public override SimViewBase OnInitialize ()
		{
			menuTitle = SysTextData.GetText ("equip_show_generation");

			view_ = new SimOrbGenerateView(recipeData_,level_);

			return view_;
		}

		/// <summary>
		/// Each return hands control back until the next call. The for loop lets goto chain several
		/// phases within one call.
		/// </summary>
		public override void cmdInput ()
		{
			for (;;) {
				switch (phase) {
				case 0:
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					if (isGenerate) {
						//孵化したせんたくなのでアイテム獲得ダイアログに遷移
						int len = SimParamManager.jsonEquipDatas.orb.Length;
						inputResult_ = new SimWindowInputResult () {

							changeType = SimWindowChangeType.Open,

							nextWindow = new SimItemGetDialogWindow(0,SimParamManager.jsonEquipDatas.orb[len-1])								

						};
						isGenerate = false;
						// No handlers are attached on this path. Removing an unattached handler
						// from a C# event does nothing, so case 200 is harmless here.
						goto case 200;
					}
					addCallback_ ();
					SimUIManager.BeginAcceptButtonPress ();
					phase++;
					return;

				case 1:
					// cmdRequest_ is set only by requestOrbCreate, so a start press is handled
					// before any other result.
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
					// ボタン操作
					Done (inputResult_);
					return;

				case 100:
					phase = 100;

					// オーブ生成待機
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					// phase is advanced before returning, so the call after the wait resumes at
					// 101.
					WaitRequest (cmdRequest_);
					phase++;
					return;

				case 101:					
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					SysCommandRequest req = orbCreateRequest_.request;
					// The reload is only requested on success. A finished failure with no result goes
					// back to phase 0 so the buttons accept input again.
					if (req.isDone && orbCreateRequest_.resCode == CommonResCode.SUCCESS) {
						recipeId_ = recipeData_.id;
						// recipeId_ is captured here because recipeData_ is replaced with a
						// reloaded entry in case 102.
						GAUtil.LogEvent (GAUtil.EventType.ORB_CREATE, string.Empty, string.Empty, recipeId_);

						equipData_ = new SimSeqHttpRequestGetEquipData ();
					} else {
						if(inputResult_!=null)
						{
							Done(inputResult_);
							return;
						}
						if (req.isDone) {
							goto case 0;
						}
						// When the request is neither successful nor finished, phase stays at 101
						// and the next call checks again.
						return;
					}

					goto case 102;

				case 102:
					{
						phase = 102;

						// phase is set to 102 first, so that calls made while the reload is
						// pending return here.
						if (!equipData_.request.isDone) {
							return;
						}
							
						//EquipData
						SimParamManager.jsonEquipDatas = equipData_.jsonResult;
						equipData_ = null;

						//消費した分のオーブレシピを減算
						recipeData_.num--;

						// Every entry with the saved id replaces recipeData_, so the last match
						// wins. If none matches, recipeData_ stays the old object with its count
						// lowered, for example from 3 to 2.
						foreach(SimJsonOrbRecipeData rd in SimParamManager.jsonEquipDatas.orbRecipe)
						{
							if(recipeId_ == rd.id)
							{
								//生成したオーブのsimJsonOrbRecipeData
								recipeData_ = rd;
							}
						}

						//orbCost
						SimJsonOrbLevelBaseData baseData = SimBaseDataUtil.GetOrbLevelBaseData(recipeData_.id, level_);

						// Gold is lowered locally by the level cost for level_. For example, 5000
						// gold with a cost of 1200 leaves 3800.
						SimParamManager.jsonHome.userParam.gold -= baseData.gold;

						//ユーザー情報
						SimUserParamUtil.ApplyToUI();

						view_.UpdateView(recipeData_);

						isGenerate = true;
						SimParamManager.isOrbCreate = true;

					}
					goto case 0;

				case 200:
					phase = 200;
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();

					if (inputResult_ != null) {
						Done(inputResult_);
						return;
					}

					goto default;

				default:
					// りざると判定の帰還地点
					return;
				}
			}
		}

		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup(TickerDef.EQUIP_GENERATE_ORB_CHECK);

			// args must hold at least one element, because only args[0] is forwarded.
			SelfCommand (base.cmdShow, new object[]{ args[0] });

			Done ();
		}
		#endregion

		private void addCallback_()
		{
			// Handlers are added in phase 0 and removed on every path that leaves phase 1. Without
			// the removal, repeated passes would attach duplicates.
			view_.generateButton.startButton.onPressOn += OnPressStart;
			view_.generateButton.changeButton.onPressOn += OnPressChange;
		}

		private void removeCallback_()
		{
			view_.generateButton.startButton.onPressOn -= OnPressStart;
			view_.generateButton.changeButton.onPressOn -= OnPressChange;
		}

		private void OnPressStart(int buttonNo)
		{
			requestOrbCreate ();
		}

		private void OnPressChange(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType=SimWindowChangeType.Back
			};
		}

		#region メッセージ送信

		private void requestOrbCreate()
		{
			orbCreateRequest_ = null;
			// An id of 0 makes no request, and cmdRequest_ stays null from phase 0, so the press
			// has no effect.
			if (recipeData_.id == 0) {
				return;
			}

			orbCreateRequest_ = new SimSeqHttpRequestOrbCreate ();
			orbCreateRequest_.orbId = recipeData_.id;
			cmdRequest_ = orbCreateRequest_.request;
			// Button input stops at once, so no second press can start another request before
			// phase 1 picks this one up.
			SimUIManager.EndAcceptButtonPress ();
		}
		#endregion
	}
}
