/*
 * Shows the present box as a scrolling list of cells. cmdCreate takes a present list from args[0]
 * and starts loading four prefabs asynchronously. Once every load is done, it builds the scroll
 * view, the sort button, the receive-all button and the inventory counter, runs cmdCreateCell and
 * then applies the "all" sort. Sort and SortTypeSelect filter presentData_ into presentSortList_,
 * and SortUpdate rebuilds at most eight recycled cell bars from that list. cmdUpdateCell swaps in
 * a fresh list from a receive response, re-filters it through cmdCellUpdate and restores the saved
 * scrollbar position. release_ undoes the creation and runs from both cmdRelease and OnDestroy.
 */
namespace Simulation
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// プレゼントのビュー
	/// </summary>
	public class SimPresentView : SimPanelView
	{
		/// <summary>
		/// プレゼント最大取得数
		/// </summary>
		public const int PRESENT_MAX_LIMIT = 200;

		/// <summary>
		/// リソース種別
		/// </summary>
		private enum ResourceType
		{
			/// <summary>
			/// Each value indexes both ResourceNames and requests_, so the order here must match
			/// the order of the paths. Num (4) sizes requests_ and bounds the load, wait and unload
			/// loops.
			/// </summary>
			ScrollView	= 0,
			Cell		= 1,
			Sort		= 2,
			GetAll 		= 3,
			
			Num
		}
		
		/// <summary>
		/// リソースパス一覧
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Present/SimPresentBar.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Present/SimPresentMenuSort.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Present/SimPresentGetAll.prefab",

		};
		
		/// <summary>
		/// リソースリクエスト一覧
		/// </summary>
		private SysResourceRequest[] requests_;
		
		/// <summary>
		/// プレゼントのデータ情報
		/// </summary>
		private SimJsonPresentData[] presentData_;

		/// <summary>
		/// スクロールビューオブジェクト
		/// </summary>
		private GameObject goScrollView_;

		/// <summary>
		/// ソートボタンオブジェクト
		/// </summary>
		private GameObject goMenuSubSort_;

		/// <summary>
		/// 一括受取ボタンオブジェクト
		/// </summary>
		private GameObject goPresentGetAll_;

		/// <summary>
		/// ソートボタン
		/// </summary>
		private SimUISortButton buttonSort_;

		/// <summary>
		/// 一括受取ボタン
		/// </summary>
		private SimUIButton buttonGetAll_;

		/// <summary>
		/// インベントリ
		/// </summary>
		private SimUIIventory iventory_;

		/// <summary>
		/// スクロールビュー
		/// </summary>
		private SimUIScrollView scrollView_;

		/// <summary>
		/// セルの数
		/// </summary>
		private int cellNum;

		/// <summary>
		/// ソートの種別
		/// </summary>
		private string sortType_;

		/// <summary>
		/// 空の場合のメッセージ
		/// </summary>
		private SimUIEmptyMessage emptyMessage_;

		/// <summary>
		/// スクロールバーの値
		/// </summary>
		private float scrollbarPos_;

		/// <summary>
		/// ソート前のプレゼントのデータ情報
		/// </summary>
		private List<SimJsonPresentData> presentSortList_ = new List<SimJsonPresentData>();

		/// <summary>
		/// プレゼントのセルのリスト
		/// </summary>
		private List<SimPresentCellBar> cellPresents_ = new List<SimPresentCellBar>();

		/// <summary>
		/// プレゼントのセルのリスト(取得)
		/// </summary>
		public List<SimPresentCellBar> cellPresents
		{
			// Returns the live list rather than a copy. SimPresentWindow numbers these cells and
			// hooks their buttons, and every rebuild replaces the entries.
			get { return cellPresents_; }
		}

		/// <summary>
		/// ソート前のプレゼントリスト情報
		/// </summary>
		public List<SimJsonPresentData> presentSortList
		{
			// Holds the filtered list, which is what the window's receive-all request sends and
			// counts.
			get { return presentSortList_; }
		}

		/// <summary>
		/// プレゼントの数
		/// </summary>
		public int listNum { get { return presentData_.Length; } }

		/// <summary>
		/// ボタン一括受取
		/// </summary>
		public SimUIButton buttonGetAll { get { return buttonGetAll_; } }

		/// <summary>
		/// 並び替えボタンオブジェクト
		/// </summary>
		public SimUISortButton buttonSort { get { return buttonSort_; } }

		/// <summary>
		/// スクロールビーのPos設定
		/// </summary>
		public float listbarPos
		{
			// Write-only; cmdUpdateCell reads the stored value back into the vertical scrollbar.
			set { scrollbarPos_ = value; }
		}

		/// <summary>
		/// 空メッセージの表示
		/// </summary>
		/// <param name="messageType">"表示メッセージタイプ"</param>
		public void addMessage(SimEmptyMessageType messageType)
		{
			// Creates the message only once; later calls do nothing until release_ sets
			// emptyMessage_ back to null.
			if(emptyMessage_ == null)
			{
				emptyMessage_ = SimUIEmptyMessage.AddMessage(scrollView_,messageType);
			}
		}

		/// <summary>
		/// ソート
		/// </summary>
		/// <param name="sortRule">"ソートバーのタイプ"</param>
		/// <param name="isActive">"ソート状態"</param>
		public void Sort(SimSortRule sortRule,bool isActive = false)
		{

			// Keeps the sort button's rule in step with the filter applied below.
			buttonSort.sortRule = sortRule;

			//ソートリストの初期化
			presentSortList_.Clear();

			//どのソートかを判定して格納
			switch (sortRule)
			{
				// Each rule maps to a key that SortTypeSelect understands. The first four keys are
				// matched by item type and the rest by item postfix, so SilverWheel keeps only
				// items whose postfix is "gear_silver".
				case SimSortRule.Gear:
					sortType_ = "gear";
					break;

				case SimSortRule.Orb:
					sortType_ = "orb";
					break;

				case SimSortRule.OrbRecipe:
					sortType_ = "orb_recipe";
					break;

				case SimSortRule.Soul:
					sortType_ = "soul";
					break;

				case SimSortRule.Gold:
					sortType_ = "gold";
					break;

				case SimSortRule.RainbowWheel:
					sortType_ = "gear_rainbow";
					break;

				case SimSortRule.HunterMedal:
					sortType_ = "hunter_medal";
					break;

				case SimSortRule.SilverWheel:
					sortType_ = "gear_silver";
					break;

				case SimSortRule.StaminaMeat:
					sortType_ = "stamina";
					break;

				case SimSortRule.ReLicense:
					sortType_ = "permit";
					break;

				case SimSortRule.Ticket:
					sortType_ = "ticket";
					break;

				case SimSortRule.KeyGold:
					sortType_ = "key_gold";
					break;

				case SimSortRule.KeyPlatinum:
					sortType_ = "key_platinum";
					break;

				// Covers ALL and any rule not listed; the empty key makes SortTypeSelect keep
				// every present.
				default:
					sortType_ = string.Empty;
					break;
			}

			// SortTypeSelect must fill presentSortList_ first, because SortUpdate builds the cells
			// from that list.
			SortTypeSelect();
			SortUpdate();

		}

		/// <summary>
		/// ソートタイプの取得と、配列追加
		/// </summary>
		private void SortTypeSelect()
		{
			// Clearing again here lets cmdCellUpdate call this directly without going through
			// Sort.
			presentSortList_.Clear();

			if (!string.IsNullOrEmpty(sortType_))
			{
				// Walking backwards stores the presents in reverse order, so data [A, B, C]
				// becomes [C, B, A].
				for (int i = presentData_.Length - 1; i >= 0; i--)
				{
					// The key is compared again on every item. "gear", "orb", "orb_recipe" and
					// "soul" are tested against the item type looked up from the item id.
					if (sortType_ == "gear")
					{
						var itemType = SimItemUtil.GetItemType(presentData_[i].data.id);
						if (itemType == SimItemType.Gear)
						{
							presentSortList_.Add(presentData_[i]);
						}
					}
					else if (sortType_ == "orb")
					{
						var itemType = SimItemUtil.GetItemType(presentData_[i].data.id);
						if (itemType == SimItemType.Orb)
						{
							presentSortList_.Add(presentData_[i]);
						}
					}
					else if (sortType_ == "orb_recipe")
					{
						var itemType = SimItemUtil.GetItemType(presentData_[i].data.id);
						if (itemType == SimItemType.Recipe)
						{
							presentSortList_.Add(presentData_[i]);
						}
					}
					else if (sortType_ == "soul")
					{
						var itemType = SimItemUtil.GetItemType(presentData_[i].data.id);
						if (itemType == SimItemType.Soul)
						{
							presentSortList_.Add(presentData_[i]);
						}
					}
					else
					{
						// Every other key must equal the item's postfix exactly; a key that no
						// item matches leaves the list empty.
						if (SimItemUtil.GetItemPostFix (presentData_[i].data.id) == sortType_)
						{
							presentSortList_.Add(presentData_[i]);
						}
					}
				}
			}
			else
			{
				//All 配列そのまま
				for (int i = presentData_.Length - 1; i >= 0; i--)
				{
					// With no key, every present is copied in, still in reverse order.
					presentSortList_.Add(presentData_[i]);
				}
			}

			//インベントリの更新
			iventory_.SetupMonpedia(presentSortList_.Count,PRESENT_MAX_LIMIT);
		}

		/// <summary>
		/// ソートの反映と更新
		/// </summary>
		private void SortUpdate()
		{
			//プレゼントのセルのリストを初期化
			cellPresents.Clear();
			
			//スクロールビュー内のセルを解放
			scrollView_.ClearCells(true);
			
			//スクロールビューの範囲を指定
			scrollView_.WrapCell(true, presentSortList_.Count);

			// Only up to eight cell bars exist, and the scroll view recycles them over all rows:
			// 30 presents give 8 cells, 3 give 3 and 0 give none.
			cellNum = Math.Min(8, presentSortList_.Count);		// (Required) numCells
			// Create cells
			for (int i = 0; i < cellNum; i++)
			{
				// Create cell bar object
				GameObject goCell = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab);
				// Each cell receives a snapshot array of the whole filtered list plus its own
				// index, taken as both the row and the data position.
				SimPresentCellBar cellBar = goCell.GetComponentInChildren<SimPresentCellBar>();
				// ToArray is called once per cell, so later changes to presentSortList_ do not
				// reach cells that are already built.
				cellBar.Setup(presentSortList_.ToArray() ,i ,i);
				
				//セルバーをスクロールビューに追加
				scrollView_.AddCell(cellBar);
				
				//セルのリストにプレゼントのセルバーを追加
				cellPresents.Add(cellBar);
			}
			
			//スクロールビューの基準位置にスクロールビューのアンカーセット
			scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform,SimUIScrollView.AnchorType.PresentBox);
			
			//スクロールビュー位置をリセット
			scrollView_.ResetPosition();

			//一括受取ボタン設定
			buttonGetAll_.isEnable = EnableGetAllButton();

			//インベントリの更新
			iventory_.SetupMonpedia(presentSortList_.Count,PRESENT_MAX_LIMIT);
		}

		//セルの中身を見て一つでもグリーンならtrue、すべてグレーならfalse
		private bool EnableGetAllButton()
		{
			// The result comes only from the loop below: true at the first cell whose button is
			// enabled, otherwise false, which includes the case of no cells.
			bool enable = false;

			// Only the built cells are checked, which is at most eight, not every present in the
			// list.
			if (cellPresents_.Count <= 0)
			{
				enable = false;	//データがない時は全ボタングレー
			}
			else
			{
				enable = true;	//データがある時はtrueを返す
			}
			
			// Returns at the first enabled button, so the rest are not inspected.
			for(int i = 0; i < cellPresents_.Count; i++)
			{
				//一つのボタンでもグリーンならループを抜けてtrueを返す
				if(cellPresents_[i].button.isEnable)
				{
					enable = true;
					return enable;
				}
			}
			
			// Reached when there are no cells or every cell button is disabled.
			enable = false;		//一つもなければfalseを返す
			
			return enable;
		}

		/// <summary>
		/// スクロールビューの位置Posを取得
		/// </summary>
		public void SetListbarPos()
		{
			// Captures where the list is scrolled before a rebuild; cmdUpdateCell puts this value
			// back after ResetPosition.
			scrollbarPos_ = scrollView_.scrollView.verticalScrollBar.value;
		}

		/// <summary>
		/// スクロールビューの位置Posを設定
		/// </summary>
		/// <param name="value">"スクロールバーの値"</param>
		public void SetListbarPos(float value)
		{
			// Lets the caller choose the position to restore; the window passes 0 after a
			// receive-all so the list returns to the top.
			scrollbarPos_ = value;
		}

		/// <summary>
		/// ビューを開くコマンド
		/// </summary>
		public override void cmdCreate()
		{
			// Runs in phases: each call executes the case for the current phase and advances it;
			// Done ends the command.
			switch (phase)
			{
				// Expects args[0] to be a SimJsonPresentList; any other type fails the cast.
				case 0:
				{
					// Get present data
					SimJsonPresentList jsonPresentList = (SimJsonPresentList)(args[0]);
					// This array is the unfiltered source that every later sort filters from.
					this.presentData_ = jsonPresentList.list;
					
					// Start loading resources
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					// Starts all four loads at once; phase 1 waits for them together.
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}

					// Setting phase here without calling Done lets the wait in phase 1 run on the
					// next pass.
					phase = 1;
					break;
				}
				
				// Nothing in this phase may touch requests_[i].prefab until all four loads have
				// finished.
				case 1:
				{
					// Wait for loading resources
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						// Returning leaves phase at 1, so this check runs again the next time the
						// command runs.
						if (!requests_[i].isDone) { return; }
					}
					
					// Create ScrollView object
					goScrollView_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
					// The scroll view is needed before any cells or the empty message can be
					// added.
					scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

					//ソートボタン
					goMenuSubSort_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Sort].prefab);
					// The sort button is attached to this view's panel at the top right.
					buttonSort_ = goMenuSubSort_.GetComponent <SimUISortButton>();

					//一括受取ボタン
					goPresentGetAll_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Bottom, requests_[(int)ResourceType.GetAll].prefab);
					// The receive-all prefab goes onto the Main panel rather than this view's
					// panel, and the inventory counter is found inside the same prefab.
					buttonGetAll_ = goPresentGetAll_.GetComponentInChildren<SimUIButton>();
					// Stays hidden until cmdShow switches it on.
					buttonGetAll_.gameObject.SetActive(false);

					//インベントリ
					iventory_ = goPresentGetAll_.GetComponentInChildren<SimUIIventory>();
					// The counter starts from the full present count before any filtering.
					if(iventory_ != null)
					{
						// For example, 37 presents against the 200 limit set it up as 37 of 200.
						iventory_.SetupMonpedia(presentData_.Length,PRESENT_MAX_LIMIT);
					}

					//ソートしたリストの初期化
					for(int i = 0; i < presentData_.Length; i++)
					{
						 // Seeds the filtered list in the original order so cmdCreateCell has rows
						 // to build; the Sort in phase 2 replaces it.
						 presentSortList_.Add(presentData_[i]);
					}

					//プレゼントのセルを作成
					this.SelfCommand(cmdCreateCell);

					// cmdCreateCell runs as a sub-command before this command continues into phase
					// 2.
					phase++;
					break;
				}

				// Applies the "all" filter; the window then calls Sort again with its remembered
				// rule.
				case 2:
				{
					//ソートを「すべて」で表示する
					Sort(SimSortRule.ALL,false);

					// Only this phase finishes the command, so creation completes after the cells
					// exist and the first sort has run.
					Done();

					break;
				}
			}
		}

		/// <summary>
		/// 下層ビューを開くコマンド
		/// </summary>
		public void cmdCreateCell()
		{
			// Builds the first set of cells from presentSortList_ as it stands, then anchors the
			// list and resets its position in later phases.
			switch (phase)
			{
				// This repeats the cell rebuild from SortUpdate, but without updating the
				// receive-all button or the inventory.
				case 0:
				{
					//プレゼントのセルのリストを初期化
					cellPresents.Clear();
					
					//スクロールビュー内のセルを解放
					scrollView_.ClearCells(true);
					
					//スクロールビューの範囲を指定
					scrollView_.WrapCell(true, presentSortList_.Count);
					
					// Capped at eight for the same recycling reason as in SortUpdate.
					cellNum = Math.Min(8, presentSortList_.Count);		// (Required) numCells
					// Create cells
					for (int i = 0; i < cellNum; i++)
					{
						// Create cell bar object
						GameObject goCell = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab);
						SimPresentCellBar cellBar = goCell.GetComponentInChildren<SimPresentCellBar>();
						// Each cell gets a snapshot of the list plus its index.
						cellBar.Setup(presentSortList_.ToArray() ,i ,i);
						
						//セルバーをスクロールビューに追加
						scrollView_.AddCell(cellBar);
						
						//セルのリストにプレゼントのセルバーを追加
						cellPresents.Add(cellBar);
					}
					
					// Phase advances before the empty check, which tests listNum, the unfiltered
					// present count, not the filtered list.
					phase++;


					//テキストを表示
					if(listNum <= 0)
					{
						//プレゼントが空っぽの場合
						addMessage(SimEmptyMessageType.present_box);
					}

					// The anchor is set in the next phase, after the cells have been added.
					break;
				}
				
				// Anchors the scroll view to this view's panel using the present-box layout.
				case 1:
				{
					//スクロールビューの基準位置にスクロールビューのアンカーセット
					scrollView_.SetAnchor(SysUIPanelManager.GetPanel(this.panelId).transform,SimUIScrollView.AnchorType.PresentBox);
					
					phase++;
					
					break;
				}
				
				// Resets the position only after the anchor from phase 1 is in place.
				case 2:
				{
					//スクロールビュー位置をリセット
					scrollView_.ResetPosition();
					
					// Ends this sub-command so cmdCreate can go on to its phase 2.
					Done();
					
					break;
				}
			}
		}
		
		/// <summary>
		/// ビューを表示状態にするコマンド
		/// </summary>
		public override void cmdShow()
		{
			// Runs the base show first, then makes the receive-all button visible.
			SelfCommand(base.cmdShow, args);
			
			//表示状態にする
			if(!buttonGetAll_.gameObject.activeSelf)
			{
				// The button was deactivated in cmdCreate so it would not appear before the view
				// is shown.
				buttonGetAll_.gameObject.SetActive(true);
			}
			
			// Finishes in a single pass; unlike the other commands, this one has no phases.
			Done();
		}
		
		/// <summary>
		/// ビューを終了するコマンド
		/// </summary>
		public override void cmdRelease()
		{
			// Releases immediately and finishes in one pass.
			release_();
			Done();
		}

		/// <summary>
		/// ビューを削除するコマンド
		/// </summary>
		protected override void OnDestroy()
		{
			// Runs the same cleanup when the object is destroyed; the null checks inside release_
			// skip anything cmdRelease already freed.
			release_();
			
			base.OnDestroy();
		}
		
		
		/// <summary>
		/// ビューの終了処理
		/// </summary>
		protected void release_()
		{
			//プレゼントのセルのリストを初期化
			cellPresents_.Clear();
			
			//スクロールビューを解放
			if(goScrollView_ != null)
			{
				// Destroying the scroll view object also takes the cell bars added to it, and the
				// cell list was already cleared above.
				GameObject.Destroy(goScrollView_);
				goScrollView_ = null;
				// Null references let later calls to release_ skip this block.
				scrollView_ = null;
			}

			//一括受取ボタンを解放
			if(goPresentGetAll_ != null)
			{
				// The receive-all prefab also contains the inventory counter, which goes with it.
				GameObject.Destroy(goPresentGetAll_);
				goPresentGetAll_ = null;
				// Clearing the reference makes a second call to release_ skip this block.
				buttonGetAll_ = null;
			}
			
			//リソースのアンロード
			if(requests_ != null)
			{
				// Unloads each loaded prefab; setting requests_ to null afterwards makes a second
				// call skip this block.
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					// Each request is unloaded individually, all four in turn.
					requests_[i].UnloadAsset();
				}
				// Cleared so that a later call to release_ skips this block.
				requests_ = null;
			}

			//リストが空っぽの場合
			if(emptyMessage_ != null)
			{
				// Removes the empty-list message, then clears the field so addMessage can create a
				// new one later.
				SimUIEmptyMessage.RemoveMessage(scrollView_,emptyMessage_);
				// Cleared so addMessage can create a new message if the view is built again.
				emptyMessage_ = null;
			}
		}

		/// <summary>
		/// 下層ビューを作成するコマンド
		/// </summary>
		private void cmdCellUpdate()
		{
			// Re-filters with the current sortType_, rebuilds the cells and list anchor, then
			// updates the receive-all button and the empty message.
			switch (phase)
			{
				// sortType_ keeps the last rule given to Sort, so a refreshed list keeps the
				// filter that was on screen.
				case 0:
				{
					//ソートリスト取得と追加
					SortTypeSelect();
					
					//プレゼントのセルのリストを初期化
					cellPresents.Clear();
					
					//スクロールビュー内のセルを解放
					scrollView_.ClearCells(true);
					
					//スクロールビューの範囲を指定
					scrollView_.WrapCell(true, presentSortList_.Count);
					
					// Capped at eight cells, as in SortUpdate.
					cellNum = Math.Min(8, presentSortList_.Count);		// (Required) numCells
					// Create cells
					for (int i = 0; i < cellNum; i++)
					{
						// Create cell bar object
						GameObject goCell = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab);
						SimPresentCellBar cellBar = goCell.GetComponentInChildren<SimPresentCellBar>();
						// Each cell gets a snapshot of the filtered list plus its index.
						cellBar.Setup(presentSortList_.ToArray() ,i ,i);
						
						//セルバーをスクロールビューに追加
						scrollView_.AddCell(cellBar);
						
						//セルのリストにプレゼントのセルバーを追加
						cellPresents.Add(cellBar);
					}
					
					//リストの更新
					SortUpdate();
					
					//スクロールビューの基準位置にスクロールビューのアンカーセット
					scrollView_.SetAnchor(SysUIPanelManager.GetPanel(this.panelId).transform,SimUIScrollView.AnchorType.PresentBox);

					// The position reset and the receive-all button state follow in the next
					// phase.
					phase++;
					
					break;
				}
				
				// Final phase: resets the position, recomputes the button state and shows the
				// empty message when needed.
				case 1:
				{
					//スクロールビュー位置をリセット
					scrollView_.ResetPosition();

					//一括受取ボタン設定
					buttonGetAll_.isEnable = EnableGetAllButton();

					//テキストを表示
					if(listNum <= 0)
					{
						//プレゼントが空っぽの場合
						addMessage(SimEmptyMessageType.present_box);
					}
					
					// Returns control to cmdUpdateCell, which then restores the scrollbar.
					Done();
					
					break;
				}
			}
		}
		
		/// <summary>
		/// 下層ビューの値を更新するコマンド
		/// </summary>
		public void cmdUpdateCell()
		{
			// Called by the window with the result of a receive request, which carries the
			// presents that remain.
			switch (phase)
			{
				// Expects args[0] to be a SimJsonPresentRecv; any other type fails the cast.
				case 0:
				{
					//プレゼントの最新更新
					SimJsonPresentRecv jsonPresentRecv = (SimJsonPresentRecv)(args[0]);
					// Replaces the unfiltered source, so the filter applied next works on the
					// presents that are left.
					presentData_ = jsonPresentRecv.list;
					
					//セル更新
					this.SelfCommand(cmdCellUpdate);
					
					// Phase 1 runs after cmdCellUpdate has finished.
					phase++;
					
					break;
				}
				
				// Restores the position saved earlier, either by SetListbarPos before a single
				// receive or 0 after a receive-all.
				case 1:
				{
					//スクロールビュー位置をリセット
					scrollView_.ResetPosition();
					
					//スクロールバーの位置の値を返す
					scrollView_.scrollView.verticalScrollBar.value = scrollbarPos_;
					
					// The new list is shown and the old scroll position restored.
					Done();
					
					break;
				}
			}
		}
	}
}
