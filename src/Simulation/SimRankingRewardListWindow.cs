/*
 * Shows rank rewards and point rewards as two pages of one loop scroll list, switched by a single
 * button. cmdCreate fetches ranking event info only when SimParamManager holds none, then converts
 * its rank and point entries into cell data lists. It then builds the view, fills the list for the
 * rank page and sets the title and switch labels. The _page index selects the list, cell template,
 * count, item callback, labels and view rect together, so those arrays must stay in ListPage
 * order. A page switch removes the button callback, rebuilds the list through cmdUpdateList and
 * then adds the callback again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Simulation
{
	public class SimRankingRewardListWindow : SimWindowBase
	{
        private enum ListPage
        {
			RankReward,
			PointReward,
            Num
        }
        /// <summary>
        /// These initial texts are replaced in SetupTitle before UpdatePage first reads them;
        /// entries are indexed by ListPage.
        /// </summary>
        private string[] _listPageNames = {
            "ページ１",
            "ページ２",
        };
        /// <summary>
        /// Each page's switch label names the other page, so the rank page at index 0 gets the
        /// point text.
        /// </summary>
        private string[] _listSwitchNames = {
			"ページ２",
			"ページ１"
        };
        private Rect[] _listViewRect = {
			new Rect(0f, -70f, 640f, 700f),
			new Rect(0f, -70f, 640f, 700f)
        };
        private bool _flagCompleteListClear;
        private bool _flagCompleteListInit;
        private int _page = 0;

        private SimSeqHttpRequestRankingEventInfo _requestRankingEventInfo;
        private List<SimUIRankingRewardListCell_Rank.CellData> _rankRewardDatas;
        private List<SimUIRankingRewardListCell_Point.CellData> _pointRewardDatas;
        private int _waitCellIndex = 0;
		private SimRankingRewardListView view_;
		private SimWindowInputResult  inputResult_;
		private DRAROTEC.SysCommandRequest cmdRequest_;

		public SimRankingRewardListWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("ranking_window_title_reward");

			view_ = new SimRankingRewardListView();

			return view_;
		}

		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				{
					if(SimParamManager.jsonRankingEventInfo == null)
					{
						SelfCommand(cmdRequestRankingInfoData);
					}
					phase += 1;
				}
				break;
            case 1:
                {
                    //ランク報酬
                    _rankRewardDatas = new List<SimUIRankingRewardListCell_Rank.CellData>();
                    // Phase 1 runs only after that fetch completes; if the fetch left the info
                    // null, both lists stay empty.
                    if (SimParamManager.jsonRankingEventInfo != null)
                    foreach (SimJsonRankingRankRewardData rankRewardData in SimParamManager.jsonRankingEventInfo.rankRewards)
                    {
                        _rankRewardDatas.Add(new SimUIRankingRewardListCell_Rank.CellData(rankRewardData));
                    }

                    //ポイント報酬
					int pointIndex = 0;
                    _pointRewardDatas = new List<SimUIRankingRewardListCell_Point.CellData>();
                    if (SimParamManager.jsonRankingEventInfo != null)
                    foreach (SimJsonRankingPointRewardData pointRewardData in SimParamManager.jsonRankingEventInfo.pointRewards)
					{
						// A point reward counts as reached when eventPoint is at least its point;
						// e.g. 500 event points reaches entries of 500 or less but not 600.
						bool reward = SimParamManager.jsonRankingEventInfo.eventPoint >= pointRewardData.point;
						// pointIndex is the entry's position in pointRewards, starting at 0.
						_pointRewardDatas.Add(new SimUIRankingRewardListCell_Point.CellData(pointRewardData, reward, pointIndex));
						pointIndex++;
                    }


					phase += 1;
                }
                break;
			case 2:
				WaitCommand(view_, view_.cmdCreate);
				phase += 1;
				break;
			case 3:
				// Creation always starts on the rank reward page.
				_page = (int)ListPage.RankReward;
				SelfCommand(cmdUpdateList);
				phase += 1;
				break;
			case 4:
				// SetupTitle fills the label arrays that UpdatePage then reads, so this order
				// matters.
				SetupTitle();
				UpdatePage();
				Done();
				break;
			}
		}

		/*
		 * 解放
		 */
		public override void cmdRelease()
		{
			_requestRankingEventInfo = null;
			Done();
		}

		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_();

				SimUIManager.BeginAcceptButtonPress();

				phase += 1;
				break;
			case 1:
			case 100:
				// A non-null cmdRequest_ switches to the 100 path: callbacks and button input
				// stop, the window waits for that request, and it resumes at phase 101.
				if(phase == 100 || cmdRequest_ != null)
				{
					phase = 100;
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					phase += 1;
				}
				else
				{
					if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if(inputResult_ == null)
							return;
					}
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress();

					Done(inputResult_);
				}
				break;
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if(inputResult_ != null)
				{
					Done(inputResult_);
				}
				else
				{
					// When the request yields no SimWindowInputResult, input restarts from phase 0
					// through a direct call to cmdInput, which adds the callbacks again and
					// accepts presses.
					phase = 0;
					cmdInput();
				}
				break;
			}
		}

		private void cmdUpdateList()
		{
			switch(phase)
			{
			case 0:
				{
					_flagCompleteListClear = false;
					_flagCompleteListInit = false;

					// Clear reports completion only through this callback, so phase 1 polls the
					// flag.
					Action cbClear =
                        delegate ()
						{
							_flagCompleteListClear = true;
						};

					view_.scrollView.Clear(cbClear);
					phase += 1;
				}
				break;
			case 1:
				{
					if(!_flagCompleteListClear)
					{
						// A break without Done keeps phase 1, so the check repeats until the clear
						// callback fires.
						break;
					}

					view_.scrollView.UpdateView();

                    // The template is set from _page before Create below, so both use the same
                    // page.
                    UpdateActiveCell();

					//閉じた後に、リストを生成し直す
					view_.scrollView.Create(
						GetTargetListCount(),
						6,
						delegate(SimUILoopScrollView.OnCreateData n)
						{
							_flagCompleteListInit = true;
						},
						GetTargetListAction(),
                        null);
					phase += 1;
					break;
				}
			case 2:
				{
					if(!_flagCompleteListInit)
					{
						break;
					}

					view_.scrollView.UpdateView();
					Done();
				}
				break;
			}
		}

		public void cmdRequestRankingInfoData()
		{
			switch(phase)
			{
			case 0:
				{
					// If a request is already present, this command ends at once instead of
					// starting another.
					if(_requestRankingEventInfo == null)
					{
						_requestRankingEventInfo = new SimSeqHttpRequestRankingEventInfo();
						phase += 1;
					}
					else
					{
						Done();
					}
				}
				break;
			case 1:
				if(_requestRankingEventInfo != null)
				{
					if(!_requestRankingEventInfo.request.isDone) return;

					// As in the main window, the result is stored only when the request succeeded.
					if(_requestRankingEventInfo.isSuccess)
					{
						SimParamManager.jsonRankingEventInfo = _requestRankingEventInfo.jsonResult;
					}
					_requestRankingEventInfo = null;
				}
				phase += 1;
				break;
			case 2:
				Done();
				break;
			}
		}

		private void cmdUpdatePage()
		{
			switch(phase)
			{
			case 0:
				//ボタンいったんオフ
				removeCallback_();
				phase += 1;
				break;
			case 1:
				//リストを閉じる
				SelfCommand(cmdUpdateList);
				phase += 1;
				break;
			case 2:
				UpdatePage();
				//ボタンオン
				addCallback_();
				Done();
				break;
			}
		}

		//Cellの初期化
		private void UpdateActiveCell()
		{
			SimRankingRewardListView.CellType cellType;
			if (_page == (int)ListPage.RankReward) {
				cellType = SimRankingRewardListView.CellType.Rank;
			} else {
				cellType = SimRankingRewardListView.CellType.Point;
			}
			view_.SetActiveCell(cellType);
		}

		//リスト数
		private int GetTargetListCount()
		{
			// E.g. with 3 rank entries and 5 point entries, page 0 gives 3 and page 1 gives 5.
			return _page == (int)ListPage.RankReward ? _rankRewardDatas.Count : _pointRewardDatas.Count;
		}

		//Listの中身
		private SimUILoopScrollView.OnInitializeItem GetTargetListAction()
		{
			SimUILoopScrollView.OnInitializeItem action = null;

			if (_page == (int)ListPage.RankReward)
			{
				action = OnUpdateList_Rank;
			}
			else
			{
				action = OnUpdateList_Point;
			}
			return action;
		}

		private void SetupTitle()
		{   
			// Without event info the title falls back to "no data". Each page name is the event
			// title, a newline, then the page text with any newlines removed.
			_listPageNames[(int)ListPage.RankReward] = SimParamManager.jsonRankingEventInfo != null ? SimParamManager.jsonRankingEventInfo.title : "no data";
			_listPageNames[(int)ListPage.RankReward] += "\n";
			_listPageNames[(int)ListPage.RankReward] += DRAROTEC.SysTextData.GetText("ranking_reward_switch_rank").Replace("\n", string.Empty);

			_listPageNames[(int)ListPage.PointReward] = SimParamManager.jsonRankingEventInfo != null ? SimParamManager.jsonRankingEventInfo.title : "no data";
			_listPageNames[(int)ListPage.PointReward] += "\n";
			_listPageNames[(int)ListPage.PointReward] += DRAROTEC.SysTextData.GetText("ranking_reward_switch_point").Replace("\n", string.Empty);


			// Switch labels keep the text unmodified, newlines included, unlike the page names
			// above.
			_listSwitchNames[(int)ListPage.RankReward] = DRAROTEC.SysTextData.GetText("ranking_reward_switch_point");
			_listSwitchNames[(int)ListPage.PointReward] = DRAROTEC.SysTextData.GetText("ranking_reward_switch_rank");

        }

		private void UpdatePage()
		{
			view_.title.label = _listPageNames[_page];
			view_.buttonSwitch.label.text = _listSwitchNames[_page];
			view_.scrollView.SetViewRect(_listViewRect[_page]);

            view_.scrollView.ResetPosition();
        }

        private void OnUpdateList_Rank(SimUILoopScrollView.OnInitializeItemData data)
		{
			SimUIRankingRewardListCell_Rank cell = data.mGameObject.GetComponent<SimUIRankingRewardListCell_Rank>();
			int wrapIndex = data.mWrapIndex;
			int realIndex = data.mRealIndex;

			// Cells are filled by mRealIndex, the position in the data list. An index past the
			// list end, or an object without the rank cell component, is left unchanged.
			if(cell != null && realIndex < _rankRewardDatas.Count)
			{
				cell.Data = _rankRewardDatas[realIndex];
			}
		}
        private void OnUpdateList_Point(SimUILoopScrollView.OnInitializeItemData data)
		{
			SimUIRankingRewardListCell_Point cell = data.mGameObject.GetComponent<SimUIRankingRewardListCell_Point>();
			int wrapIndex = data.mWrapIndex;
			int realIndex = data.mRealIndex;

			// Same guard as the rank callback, applied to the point list.
			if(cell != null && realIndex < _pointRewardDatas.Count)
			{
				cell.Data = _pointRewardDatas[realIndex];
			}
		}

		private void addCallback_()
		{
			foreach(SimUICell cell in view_.scrollView.ListItems)
			{
				SimUIRankingListCell listCell = cell as SimUIRankingListCell;
			}
            // Must be paired with removeCallback_; cmdUpdatePage removes the callback before
            // rebuilding and adds it again afterwards.
            view_.buttonSwitch.button.onPressOn += OnPressSwitch;
        }
		private void removeCallback_()
		{
			foreach(SimUICell cell in view_.scrollView.ListItems)
			{
				SimUIRankingListCell listCell = cell as SimUIRankingListCell;
			}
            view_.buttonSwitch.button.onPressOn -= OnPressSwitch;
        }

		//ボタンが押された
		private void OnPressSwitch(int buttonNo)
		{
			//ページ切り替え
			_page++;

			if(_page == ((int)ListPage.Num))
			{
				_page = (int)ListPage.RankReward;
			}
			// The rebuild runs as a command rather than inline because it waits on the clear and
			// create callbacks.
			SelfCommand(cmdUpdatePage);
        }
    }
}
