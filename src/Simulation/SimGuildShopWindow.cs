/*
 * Runs the guild shop screen. cmdCreate fetches the player's guild data, then the shop list, and
 * stores both in the guild manager before the view is built, because the view reads them while
 * creating its cells. cmdInput hooks the level-up, donate and per-cell buy buttons, then waits for
 * a window change or for a parallel command started by a tap. cmdLvup and cmdBuy each confirm with
 * a yes/no dialog, refresh the view's labels and show a success dialog; cmdLvup raises the shop
 * level only in the local guild data.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimGuildShopWindow : SimWindowBase
	{
		private SimGuildShopView mView;
		
		SimWindowInputResult inputResult_;

		SysCommandRequest cmdRequest_ = null;

		public SimGuildShopWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("guild_camp_shop");
			
			SimUIManager.menuTitle.ButtonEnable();
			mView = new SimGuildShopView();
			
			return mView;
		}
		
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					WaitSequence(new SimSeqHttpRequestGetGuildData()
					             {
					             	userId = SimParamManager.jsonHome.userParam.userId,
					             });
					phase++;
					break;
				case 1:
					// Each fetch retries from its own send step, so a failed shop list does not
					// fetch the guild data again.
					if (SimHttpUtil.IsFail(lastRequest)) { phase = 0; break; }
					var resultGuildData = lastRequest.result as SimJsonGetGuildData;
					SimParamManager.guildManager.SetRecvGuildData(resultGuildData);
					
					phase++;
					break;
				case 2:
					WaitSequence(new SimSeqHttpRequestGuildShopList());
					phase++;
					break;
				case 3:
					if (SimHttpUtil.IsFail(lastRequest)) { phase = 2; break; }
					var result = lastRequest.result as SimJsonGuildShopList;
					SimParamManager.guildManager.SetRecvGuildShopCategoryList(result.list);
					
					// The view is created last because CreateShopScrollCell reads the category
					// list stored just above.
					WaitCommand(mView, mView.cmdCreate);
					phase++;
					break;
				case 4:
					Done();
					break;
			}
		}

		public override void cmdShow()
		{
			switch (phase)
			{
				case 0:
					phase++;
					break;
				case 1:
					SimUIManager.ticker.Setup(10022); // Setup Ticker
					WaitCommand(mView, mView.cmdShow, new object[] { args[0] });
					mView.Setup();
					
					// Back, Close and every other change type all pick FadeAlpha.
					switch ((SimWindowChangeType)(int)args[0])
					{
						case SimWindowChangeType.Back:
						case SimWindowChangeType.Close:
							SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
							break;
						default:
							SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
							break;
					}
					
					phase++;
					break;
				case 2:
					Done();
					break;
			}
		}

		public override void cmdRelease()
		{
			WaitCommand(mView, mView.cmdRelease);
			Done();
		}

		public override void cmdInput()
		{
			switch (phase)
			{
				// Phase 0 jumps through 500 to 501, so a restart from case 601 goes through the
				// same reset of inputResult_ and cmdRequest_.
				case 0:
					phase = 0;
					goto case 500;
				case 500:
					phase = 500; // リクエスト時はここに飛ぶ
					phase++;
					break;
				case 501:
					inputResult_ = null;
					cmdRequest_ = null;
					addCallback_();
					
					SimUIManager.BeginAcceptButtonPress();
					phase++;
					break;
				case 502:
					if (cmdRequest_ == null)
					{
						// 解放処理
						if (inputResult_ == null)
						{
							inputResult_ = SimUIManager.inputResult;
							// Nothing chosen yet: stay in 502 and check again on the next call.
							if (inputResult_ == null) break;
						}
						
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						Done(inputResult_);
						break;
					}
					
					// 600 followed by the increment below gives 601, where the command's result is
					// read.
					phase = 600;
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					phase++;
					break;
				
				case 600: // リクエスト時にここにくる。
					phase = 600;
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					phase++;
					break;
				
				case 601: // リクエスト結果で、ウインドウが決定されたので ここにくる。
					// Neither cmdLvup nor cmdBuy passes a window result to Done, so after either
					// of them input starts again from phase 0.
					inputResult_ = lastRequest.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					
					goto case 0;
			}
		}

		void cmdLvup()
		{
			switch (phase)
			{
				case 0: { goto case 100; }
				#region メッセージ
				case 100:
					phase = 100;
					WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_lvup_title"),
					                                             SysTextData.GetText("guild_lvup_confirm", new string[] {"TODO","TODO","TODO","TODO","TODO","TODO"})));
					phase++;
					break;
				case 101:
					phase = 101;
					if ((int) lastRequest.result == SimDialogResult.Yes)
					{
						phase++;
					}
					else
					{
						goto case 1000;
					}
					break;
				case 102:
					phase = 102;
					phase++;
					break;
				case 103:
					phase++;
					break;
				case 104:
					// Raised only in the local guild data; UpDateUI then shows the new level.
					SimParamManager.guildManager.guildData.shopLevel++;
					mView.UpDateUI();

					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_lvup_confirm_success", new string[] {"TODO","TODO","TODO"})));
					phase = 1000;
					break;
				#endregion
				case 1000:
					phase = 1000;
					Done();
					break;
			}
		}

		/// <summary>
		/// args[0] is the buttonNo from OnClickBuy, used as an index into shopCellList. It must be
		/// below the list's count, or the indexer throws before any dialog appears.
		/// </summary>
		void cmdBuy()
		{
			// Read again on every call of this command, not only on the first.
			var shopCatalogNo = (int)args[0];
			var cell = mView.shopCellList[shopCatalogNo];
			
			switch (phase)
			{
				case 0: { goto case 100; }
				#region メッセージ
				case 100:
					phase = 100;
					WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_shop_confirm", new string[] {"TODO","TODO","TODO"})));
					phase++;
					break;
				case 101:
					phase = 101;
					if ((int) lastRequest.result == SimDialogResult.Yes)
					{
						phase++;
					}
					else
					{
						goto case 1000;
					}
					break;
				case 102:
					phase = 102;
					phase++;
					break;
				case 103:
					phase++;
					break;
				case 104:
					
					mView.UpDateUI();
					
					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_shop_confirm_success", new string[] {"TODO","TODO","TODO"})));
					phase = 1000;
					break;
				#endregion
				case 1000:
					phase = 1000;
					Done();
					break;
			}
		}
		
		private void addCallback_()
		{
			mView.info.button.onClick += OnClickLvup;
			mView.info.donateButton.onClick += OnClickDonate;

			// Buy is hooked only on the cells in shopCellList at this moment, so a rebuilt list
			// needs the callbacks added again.
			foreach (var shopCell in mView.shopCellList)
			{
				shopCell.button.onClick += OnClickBuy;
			}
		}

		private void removeCallback_()
		{
			mView.info.button.onClick -= OnClickLvup;
			mView.info.donateButton.onClick -= OnClickDonate;

			foreach (var shopCell in mView.shopCellList)
			{
				shopCell.button.onClick -= OnClickBuy;
			}
		}

		private void OnClickLvup(int buttonNo)
		{
			cmdRequest_ = SelfCommandParallel(cmdLvup);
		}

		private void OnClickBuy(int buttonNo)
		{
			cmdRequest_ = SelfCommandParallel(cmdBuy, buttonNo);
		}

		/// <summary>
		/// Only sets inputResult_; cmdInput picks it up on its next check and moves on to the
		/// donation window.
		/// </summary>
		private void OnClickDonate(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGuildDonationWindow(),
			};
		}
	}
}
