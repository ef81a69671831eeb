/*
 * Runs the present box window: it requests the present list, builds a SimPresentView from it and
 * applies the remembered sort rule. cmdInput loops on player input. Tapping a cell sends a receive
 * request for that one present and then opens the item-get dialog. The receive-all button sends
 * every present in the current filtered list and afterwards picks a result dialog by comparing
 * counts. The sort button opens a sort dialog whose change callback re-filters the view and saves
 * the new rule. After each action the view is rebuilt from the response and cmdInput starts over,
 * hooking the new cells again.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// プレゼントウィンドウ
	/// </summary>
	public class SimPresentWindow : SimWindowBase
	{
		/// <summary>
		/// プレゼントビュー
		/// </summary>
		private SimPresentView view_;

		/// <summary>
		/// the input result
		/// </summary>
		private SimWindowInputResult inputResult_;

		/// <summary>
		/// 選択ボタンの値
		/// </summary>
		private int buttonNo_;

		/// <summary>
		/// The button select.
		/// </summary>
		private ButtonSelect buttonSelect;

		/// <summary>
		/// 引き継がれるソートタイプ
		/// </summary>
		private SimSortRule sortRule_ = SimSortRule.ALL;

		/// <summary>
		/// 引き継がれる属性タイプ
		/// </summary>
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;

		/// <summary>
		/// 所持リストの変動情報
		/// </summary>
		private SimSeqHttpRequestPresentList presentList_;

		/// <summary>
		/// アクセスで返ってきたリストJSON
		/// </summary>
		private SimJsonPresentList jsonPresentList_;

		/// <summary>
		/// 送られてくるリスト情報
		/// </summary>
		private SimSeqHttpRequestPresentRecv presentRecv_;

		/// <summary>
		/// 受け取るリストJSON
		/// </summary>
		private SimJsonPresentRecv jsonPresentRecv_;

		/// <summary>
		/// ソートダイアログ
		/// </summary>
		private SimSeqSortDialog sortDialog_;

		/// <summary>
		/// リストのインデックス
		/// </summary>
		private long listIndex;

		/// <summary>
		/// 受け取ったアイテム
		/// </summary>
		private SimJsonPresentData recvPresentData_;

		/// <summary>
		/// 一括受取のフラグ
		/// </summary>
		private	bool	itemGetAll_;

		/// <summary>
		/// The list number.
		/// </summary>
		private int listNum;
		
		/// <summary>
		/// 初期化シーケンスを取得します。
		/// </summary>
		/// <returns>初期化シーケンス</returns>
		public override SimViewBase OnInitialize()
		{
			// Replaces the ALL default with the rule saved for the present box, if one exists.
			SimSortMemorize.Load(SimSortOccasion.Present ,ref sortRule_);

			menuTitle = SysTextData.GetText("title_present_box");

			//プレゼント取得リクエストの作成
			presentList_ = new SimSeqHttpRequestPresentList();
			// cmdCreate polls this request; the window's view is only built once it finishes.
			presentList_.potato = SysAccount.accountId;
			
			//ビューの作成
			view_ = new SimPresentView();
			
			// The view returned here is the one that cmdCreate drives once the request has
			// finished.
			return view_;
		}

		/// <summary>
		/// 作成シーケンス
		/// </summary>
		public override void cmdCreate()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				// Phase 0 keeps polling until the request finishes, retrying whenever it fails.
				case 0:
				{
					//リクエスト終了待ち
					if (!presentList_.request.isDone) { break; }
					
					//レスポンスのJSON
					if (presentList_.isFail)
					{
						// A failed request is replaced with a new one and phase stays at 0, so it
						// is tried again until it succeeds.
						presentList_ = new SimSeqHttpRequestPresentList();
						presentList_.potato = SysAccount.accountId;
						break;
					}
					
					//プレゼントリストJSON取得
					jsonPresentList_ = presentList_.jsonResult;
					// Cleared once the JSON is taken, since the request is no longer needed.
					presentList_ = null;
					
					//ビューのセットアップ The setup of the view
					if (view_ != null) { WaitCommand(view_, view_.cmdCreate, jsonPresentList_); }
					
					// Phase 1 runs after the view's cmdCreate has finished.
					phase++;
					break;
				}

				case 1:
				{
					//ソート作成
					view_.Sort(sortRule_, false);
					
					// Finishes once the remembered sort is applied, so the view opens already
					// filtered.
					Done();
					break;
				}
			}
		}

		/// <summary>
		/// ビューを表示状態にするシーケンス
		/// </summary>
		public override void cmdShow()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					// Sets up the ticker for this window.
					SimUIManager.ticker.Setup(TickerDef.GIFT_BOX);	//「プレゼント」

					//ビューを準備中状態を表示状態にする
					SelfCommand(base.cmdShow, args[0]);
					// Phase 1 runs after the base show has finished.
					phase++;
					break;
				}
				case 1:
				{
					//プレゼントの残り枠数
					int listMax =  200 - SimParamManager.jsonBadgeData.gift;
					
					// 200 matches SimPresentView.PRESENT_MAX_LIMIT. With a badge count of 195 the
					// space left is 5, so the nearly-full dialog shows "5"; at 200 or more the
					// full dialog shows; at 150 no dialog appears.
					if(listMax  <= 10)
					{
						if(listMax <= 0)
						{
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_box_full_title"),SysTextData.GetText("item_box_max_full")));
						}
						else
						{
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_box_full_title"),SysTextData.GetText("item_box_full",listMax.ToString())));
						}
					}
					
					// Phase 2 waits for any dialog opened above before finishing.
					phase++;
					break;
				}
			
				case 2:
				{
					// Reached once the show and any warning dialog have finished.
					Done();
					break;
				}
			}
		}
		
		/// <summary>
		/// ビューを終了するシーケンス
		/// </summary>
		public override void cmdRelease()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					// Phase 0 only advances, so the base release starts on the next pass.
					phase++;
					break;
				}
				case 1:
				{
					//ビューを終了中状態を表示状態にする
					SelfCommand(base.cmdRelease);
					
					// Finishes once the base release has been started.
					Done();
					break;
				}
			}
		}

		/// <summary>
		/// The command input.
		/// </summary>
		public override void cmdInput()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				// Phase 0 runs at the start and again after every action, through goto case 0.
				case 0:
				{
					// Needed because goto case 0 from phases 3 and 101 enters here without
					// changing phase; it is then advanced to 1 below.
					phase = 0;
					
					//ウィンドウの入力結果
					inputResult_ = null;

					// Forgets any finished sort dialog, so phase 2 only diverts when a new sort
					// press creates one.
					sortDialog_ = null;
					
					//アイテムの受け取り確認
					if(recvPresentData_ != null)
					{
						// recvPresentData_ stays set only after a single receive that succeeded,
						// because cmdGetItemList clears it on failure. The window therefore opens
						// the item-get dialog for that present instead of waiting for input.
						inputResult_ = new SimWindowInputResult();
						inputResult_.changeType = SimWindowChangeType.Open;
						inputResult_.nextWindow = new SimItemGetDialogWindow(1,recvPresentData_);
						recvPresentData_ = null;
						// Ends input here and hands the window change back; the rest of this phase
						// does not run.
						Done(inputResult_);
						return;
					}
					
					//一括受取したか
					if (itemGetAll_)
					{
						//ソートしていない状態でアイテムが０
						if(jsonPresentRecv_.list.Length <= 0 && sortRule_ == SimSortRule.ALL)
						{
							// With no filter and no presents remaining, the plain receive-all
							// message is shown.
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_get_all_dialog")));
						}
						//ソートした状態でアイテムが０
						else if(view_.presentSortList.Count == 0 &&jsonPresentRecv_.list.Length >= 0 && sortRule_ != SimSortRule.ALL)
						{
							// With a filter active and no presents left in the filtered list, the
							// message adds the sorted-receive text.
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_get_all_dialog"), SysTextData.GetText("item_get_sort_all_dialog")));
						}
						//受け取ったアイテムがあったら
						else if(listNum - jsonPresentRecv_.list.Length > 0)
						{
							// listNum is the count sent by cmdGetAllItemsList, compared with the
							// total that remains: sending 10 with 3 left gives 7, which picks this
							// message.
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_get_all_dialog"), SysTextData.GetText("item_get_all_failure_dialog")));
						}
						//受け取ったアイテムがなかったら
						else if(listNum - jsonPresentRecv_.list.Length == 0)
						{
							// When the count that remains equals the count that was sent, as in
							// sending 5 with 5 left, this title and message are used.
							WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("item_get_all_failure_title"), SysTextData.GetText("item_get_all_failure_error_dialog")));
						}
						
						// Both are reset so the result dialog is shown only once per receive-all.
						itemGetAll_ = false;
						// Cleared along with the flag, so the next receive-all starts from the
						// count it sends.
						listNum = 0;
					}
					
					// Moves on to hooking the buttons once any result dialog has been queued.
					phase++;
					break;
				}

				// Hooks the current cells on every pass through, because the cells may have been
				// rebuilt since the last one.
				case 1:
				{
					//コールバックを登録する
					addCallback_();
					//ボタンを押せるようにする
					SimUIManager.BeginAcceptButtonPress();
					// Phase 2 then waits for a press or a window result.
					phase++;
					break;
				}

				// Polled on each pass until a button press or a window result arrives.
				case 2:
				{
					if (sortDialog_ != null)
					{
						// Set by OnPressSort; the sort dialog is handled in phases 100 and 101.
						goto case 100;
					}

					// Keeps a result that was already set and otherwise reads the one from the UI
					// manager.
					if (inputResult_ == null)
					{
						//入力結果を受け取る
						inputResult_ = SimUIManager.inputResult;
					}

					//入力が何も無ければ待つ
					if (buttonSelect == ButtonSelect.None && inputResult_ == null)
					{
						// No press and no window result yet, so this phase runs again on the next
						// pass.
						break;
					}
					//コールバックを削除する
					removeCallback_();
					//ボタンを押せないようにする
					SimUIManager.EndAcceptButtonPress();
					
					//ウィンドウの入力結果が何かあったら
					if (inputResult_ != null)
					{
						//ウィンドウの入力結果を返して終了
						Done(inputResult_);
						// A window result such as a menu change ends input before any button
						// action is taken.
						break;
					}
					
					//一覧表示中のボタンを押した場合
					if(buttonSelect == ButtonSelect.Present)
					{
						// Handlers come off before this runs, because the command rebuilds the
						// view's cells; phase 1 hooks the new cells on the next pass.
						SelfCommand(cmdGetItemList);
					}
					//ベタ受けボタンを押した場合
					else if(buttonSelect == ButtonSelect.GetAll)
					{
						// Sends every present in the current filtered list.
						SelfCommand(cmdGetAllItemsList);
					}
					
					// Phase 3 runs after the chosen command has finished.
					phase++;
					break;
				}
				
				case 3:
				{
					// Passes on a window result if the finished command returned one; otherwise
					// the loop restarts.
					inputResult_ = lastRequest == null ? null : lastRequest.result as SimWindowInputResult;
					
					//ステータスダイアログから結果を受け取ったら
					if (inputResult_ != null )
					{
						//ウィンドウの入力結果を返して終了
						Done(inputResult_);
						break;
					}
					
					// Jumps back to phase 0 to show any receive dialog and hook the rebuilt cells.
					goto case 0;
				}
				
				
				//ソートダイアログ
				case 100:
				{
					//コールバックを削除する
					removeCallback_();
					//ボタンを押せないようにする
					SimUIManager.EndAcceptButtonPress();
					// OnSortChange can fire while this dialog is open and re-filter the view
					// straight away.
					WaitSequence(sortDialog_);
					// Phase 101 reads the dialog's result after it closes.
					phase++;
					break;
				}
				
				case 101:
				{
					// lastRequest here is the sort dialog that just finished.
					inputResult_ = lastRequest.result as SimWindowInputResult;
					
					//入力が何も無ければ待つ
					if (buttonSelect == ButtonSelect.None && inputResult_ == null)
					{
						// buttonSelect is still Sort from OnPressSort, so this wait normally
						// passes.
						break;
					}

					//ウィンドウの入力結果が何かあったら
					if (inputResult_ != null)
					{
						//ウィンドウの入力結果を返して終了
						Done(inputResult_);
						// A window result from the sort dialog ends input right away.
						break;
					}

					//値更新前
					if(buttonSelect == ButtonSelect.Sort)
					{
						// Sends the last receive response back to the view, so the cells are
						// rebuilt under the new filter.
						SelfCommand(cmdUpdateSortList);
					}

					//ウィンドウの入力結果が何かあったら
					if (inputResult_ != null)
					{
						//ウィンドウの入力結果を返して終了
						Done(inputResult_);
						// Checked again so a result present at this point also ends input before
						// the dialog is dropped.
						break;
					}

					// Unhooked before the dialog is dropped, so a stale dialog cannot change the
					// sort later.
					sortDialog_.onSortChange -= OnSortChange;
					sortDialog_ = null;
					// Returns to phase 0, which hooks the rebuilt cells again.
					goto case 0;
				}
			
			}
		}
		
		/// <summary>
		/// 同一オケージョン上のリストの表示コマンド
		/// </summary>
		private void cmdUpdatePresentList()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					//プレゼント一覧
					jsonPresentRecv_ = presentRecv_.jsonResult;
					// The response is kept in jsonPresentRecv_, so the request object itself is no
					// longer needed.
					presentRecv_ = null;
					
					//リストを開いて、プレゼントビューに更新を通知する
					WaitCommand(view_, view_.cmdUpdateCell ,jsonPresentRecv_);
					
					// Phase 1 finishes after the view's update.
					phase++;
					break;
				}
				
				case 1:
				{
					// Finishes once the view has shown the new list.
					Done();
					break;
				}
			}
		}

		/// <summary>
		/// ソート表示のリストの表示コマンド
		/// </summary>
		private void cmdUpdateSortList()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					// Reuses the last receive response, which holds the presents that were left;
					// the view filters it by the current rule and restores its scroll position.
					WaitCommand(view_, view_.cmdUpdateCell, jsonPresentRecv_);
					phase++;
					break;
				}
				
				case 1:
				{
					// Finishes once the view has rebuilt the cells.
					Done();
					break;
				}
			}
		}

		
		// プレゼントリスト取得
		private void cmdGetItemList()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					presentRecv_ = new SimSeqHttpRequestPresentRecv();
					// listIndex holds the presentID of the cell pressed in OnPressPresent.
					presentRecv_.id = listIndex;
					WaitSequence(presentRecv_);
					phase++;
					break;
				}
					
				case 1:
				{
					// Refreshes the home data and the badge counts after the receive, before the
					// view is rebuilt.
					WaitSequence(new SimSeqUpdateHome());

					//バッジ更新
					WaitSequence(new SimSeqUpdateBadgeData());

					// The outcome of the receive is checked in phase 2, after these refreshes.
					phase++;				
					break;
				}
				
				case 2:
				{
					// On failure, recvPresentData_ is cleared so cmdInput does not open the
					// item-get dialog.
					if (presentRecv_.isFail)
					{
						recvPresentData_ = null;
						// Ends without updating the view.
						Done();
						break;
					}

					//送られてきた結果のリストにする
					jsonPresentRecv_ = presentRecv_.jsonResult;
					
					//更新
					WaitCommand(view_, view_.cmdUpdateCell ,jsonPresentRecv_);
					
					// Phase 3 runs after the view has rebuilt its cells.
					phase++;
					break;
				}
				
				case 3:
				{
					// Finishes once the view's update is complete.
					Done();
					break;
				}
			}
		}
		
		/// <summary>
		/// プレゼントリスト一括取得
		/// </summary>
		private void cmdGetAllItemsList()
		{
			// Each call runs the case for the current phase.
			switch (phase)
			{
				case 0:
				{
					presentRecv_ = new SimSeqHttpRequestPresentRecv();
					
					// Adds one "id" field per present in the filtered list, so only the presents
					// the current sort shows are requested.
					foreach (SimJsonPresentData present in view_.presentSortList)
					{
						presentRecv_.AddField("id", present.id.ToString());
					}

					// Remembered for cmdInput, which compares it with the count that remains to
					// choose the result dialog.
					listNum = view_.presentSortList.Count;
					
					// Sends the request built above and waits for the response.
					WaitSequence(presentRecv_);
					phase++;
					break;
				}
					
				case 1:
				{
					// Refreshes the home data and the badge counts before the view is rebuilt.
					WaitSequence(new SimSeqUpdateHome());

					//バッジ更新
					WaitSequence(new SimSeqUpdateBadgeData());

					// Phase 2 then uses the response.
					phase++;
					break;
				}

				case 2:
				{
					// Phase 2 takes the response without checking isFail.
					jsonPresentRecv_ = presentRecv_.jsonResult;

					//更新
					WaitCommand(view_, view_.cmdUpdateCell ,jsonPresentRecv_);

					// Phase 3 runs after the view has rebuilt its cells.
					phase++;
					break;
				}
				
				case 3:
				{
					// Finishes once the view has shown the remaining list.
					Done();
					break;
				}
			}
		}

		/// <summary>
		/// コールバックを登録する
		/// </summary>
		private void addCallback_()
		{
			//ウィンドウの入力結果が何も無いと入れる
			buttonSelect = ButtonSelect.None;

			// Numbers cells 0 to n-1 in their order in cellPresents, so OnPressPresent can index
			// that list with the number.
			int i = 0;
			foreach (SimPresentCellBar cell in view_.cellPresents)
			{
				//ボタンに番号を振る
				cell.button.buttonNo = i;

				//リストの表示
				cell.button.onClick += OnPressPresent;	

				i++;
			}

			//ベタ受け
			view_.buttonGetAll.onClick += OnPressGetAll;

			// The sort handler is hooked on the sort button's press rather than on a click.
			view_.buttonSort.button.onPressOn += OnPressSort;

		}
		
		/// <summary>
		/// コールバックを削除する
		/// </summary>
		private void removeCallback_()
		{
			//リストの表示
			foreach (SimPresentCellBar cell in view_.cellPresents)
			{
				// Unhooks every current cell, matching what addCallback_ hooked on the same cells.
				cell.button.onClick -= OnPressPresent;
			}
			
			//ベタ受け
			view_.buttonGetAll.onClick -= OnPressGetAll;

			// Mirrors the sort hook in addCallback_.
			view_.buttonSort.button.onPressOn -= OnPressSort;
		}

		/// <summary>
		/// 一人分のリストを表示ボタン
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressPresent(int buttonNo)
		{
			//buttonSelectを更新
			buttonSelect = ButtonSelect.Present;

			//番号に今押したボタンの番号を入れる
			listIndex = view_.cellPresents[buttonNo].presentID;

			//受け取ったアイテム情報もらう
			recvPresentData_ = view_.cellPresents[buttonNo].presentData;

			//ボタンを押した時のビューの表を表示
			view_.SetListbarPos();
		}
		
		/// <summary>
		/// ベタ受けボタン
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressGetAll(int buttonNo)
		{
			//buttonSelectを更新
			buttonSelect = ButtonSelect.GetAll;
			
			//渡したよフラグトゥルー
			itemGetAll_ = true;
			
			//スクロールビュー位置を初期化
			view_.SetListbarPos(0.0f);
		}

		/// <summary>
		/// ソートボタン
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressSort(int buttonNo)
		{
			//button Select を更新
			buttonSelect = ButtonSelect.Sort;

			//ソート情報を渡す
			sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Items_launch2);
			// cmdInput phase 2 sees sortDialog_ set and runs this dialog; the handler is removed
			// in phase 101.
			sortDialog_.onSortChange += OnSortChange;
		}
		
		/// <summary>
		/// ソートを変更したら。
		/// </summary>
		/// <param name="sortRule">ソートルール。</param>
		/// <param name="sortAttributes">ソートアトリビュート。</param>
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Does nothing when neither rule nor attribute changes, so an unchanged dialog does
			// not re-filter or save.
			if (sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				// Re-filters the view immediately while the dialog is still open.
				view_.Sort(sortRule_);
				// Saves the rule with the All attribute, whatever attribute was chosen.
				SimSortMemorize.Save(SimSortOccasion.Present, sortRule_, SimSortAttribute.All);
			}
		}

		/// <summary>
		/// This enum show witch button onClick event is executed.
		/// </summary>
		private enum ButtonSelect : int
		{
			/// <summary>
			/// None means nothing has been pressed; addCallback_ resets to it, and cmdInput waits
			/// while it and the window result are both empty.
			/// </summary>
			None = 0,
			Present,
			GetAll,
			Sort
		}

	}
}
