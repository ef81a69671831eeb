/*
 * Shows event rankings on two pages, top ranks and ranks around the player, switched by a button.
 * cmdCreate fetches the event info into SimParamManager if it is not there yet, then fetches the
 * ranking lists; if either request fails, it ends early with a Back result. Once both are present,
 * it builds the view and fills the scroll view with the top list. cmdRequestListData turns the
 * server lists into cell data, giving equal points a shared rank and marking the player's own
 * entries. UpdatePage applies the current page's list, labels, row callback and view rect.
 * cmdUpdatePage calls it after a switch press, removing press handlers before the change and
 * re-adding them after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ビュー
/// </summary>
namespace Simulation
{
    public class SimRankingListWindow : SimWindowBase
    {
        /// <summary>
        /// ページ名
        /// </summary>
        private String[] _listPageNames = new String[] {
            "ページ１",
            "ページ２",
        };

        /// <summary>
        /// Page indices used by _page and the per-page arrays. Num (2) is where OnPressSwitch wraps
        /// back to TopRanking.
        /// </summary>
        private enum ListPage
        {
            TopRanking = 0,
            AroundRanking = 1,
            Num,
        };

        /// <summary>
        /// Indexes _listPageNames, _listSwitchNames and _listViewRect, so all three need an entry
        /// for each page.
        /// </summary>
        private int _page = 0;

        /// <summary>
        /// スイッチ名
        /// </summary>
        private String[] _listSwitchNames = new String[] {
            "ページ２",
            "ページ１",
        };

        /// <summary>
        /// ランキング情報通信リクエスト
        /// </summary>
        private SimSeqHttpRequestRankingEventInfo _requestRankingEventInfo = null;
        /// <summary>
        ///  ランキングデータ通信リクエスト
        /// </summary>
        private SimSeqHttpRequestRankingEventRankingView _requestRrankingEventRanking = null;

        /// <summary>
        /// ランキングデータ
        /// </summary>
        private SimJsonRankingEventRankingView _rankingEventRanking = null;

        /// <summary>
        /// リストのスクロールビューのレクト設定値
        /// </summary>
        private Rect[] _listViewRect = new Rect[]
        {
            new Rect(0f, -70f, 640f, 700f),
            new Rect(0f, -140f, 640f, 560f),
        };

        /// <summary>
        /// ボーダー順位のセルの位置
        /// </summary>
        private Vector3 _borderCellPos = new Vector3(0f, 200f, 0f);

        /// <summary>
        /// The top and around lists feed the two pages, and the border list supplies the single
        /// cell shown on the around page. All three are built in cmdRequestListData.
        /// </summary>
        private List<SimUIRankingListCell.CellData> _topListData;
        private List<SimUIRankingListCell.CellData> _aroundListData;
        private List<SimUIRankingListCell.CellData> _borderListData;

        /// <summary>
        /// Set by OnPressEndCell to the pressed cell's button ID.
        /// </summary>
        private int _waitCellIndex;

        private SimRankingListView view_;
        private SimWindowInputResult inputResult_;
        /// <summary>
        /// When set, cmdInput waits on this request and takes its result instead of
        /// SimUIManager.inputResult.
        /// </summary>
        private DRAROTEC.SysCommandRequest cmdRequest_;

        //----------------------------------------------------------
        // ページの設定
        private void SetupTitle()
        {
            // Both pages show the same event title.
            _listPageNames[0] = SimParamManager.jsonRankingEventInfo != null ? SimParamManager.jsonRankingEventInfo.title : "no data";
            _listPageNames[1] = SimParamManager.jsonRankingEventInfo != null ? SimParamManager.jsonRankingEventInfo.title : "no data";

            // 切替スイッチの名前を入れる箇所
            _listSwitchNames[0] = DRAROTEC.SysTextData.GetText("ranking_list_switch_around");
            // Indexed by the current page, so the switch names the other page: page 0 shows the
            // around text and page 1 shows the top text.
            _listSwitchNames[1] = DRAROTEC.SysTextData.GetText("ranking_list_switch_top");
        }

        //-----------------------------------------------------------
        public void UpdatePage()
        {
            // Page 0 uses the top list and page 1 the around list. If the chosen list is null, the
            // view is left unchanged.
            List<SimUIRankingListCell.CellData> currentList = (_page == (int)ListPage.TopRanking) ? _topListData : _aroundListData;
            if (currentList != null)
            {
                // 自分自身の順位表示  ※トップ順位にはなし
                if (_page == (int)ListPage.TopRanking)
                {
                    // The view's single cell is both the scroll view's template and the own-rank
                    // display; it is hidden on the top page.
                    view_.cell.gameObject.SetActive(false);
                }
                else
                {
                    // Shows the first border entry, or the first top entry when the border list is
                    // empty.
                    if (_borderListData.Count > 0) view_.cell.Data = _borderListData[0];
                    else view_.cell.Data = _topListData[0];
                    view_.cell.gameObject.transform.localPosition = _borderCellPos;
                    view_.cell.gameObject.SetActive(true);
                }

                // タイトル、スイッチ表示
                view_.title.label = _listPageNames[_page];
                view_.buttonSwitch.label.text = _listSwitchNames[_page];

                // リスト
                view_.scrollView.SetLimit(currentList.Count);

                if (_page == (int)ListPage.TopRanking)
                {
                    view_.scrollView.SetOnInitializeItem(OnUpdateList_Top);
                }
                else
                {
                    view_.scrollView.SetOnInitializeItem(OnUpdateList_Around);
                }

                // Page 0 uses a 700-high rect at y -70, and page 1 a 560-high rect at y -140,
                // shown together with the own-rank cell at _borderCellPos.
                view_.scrollView.SetViewRect(_listViewRect[_page]);
                // Returns to the start of the list. For the around page, cmdUpdatePage then
                // centres on the player's entry.
                view_.scrollView.ResetPosition();
            }
        }

        //----------------------------------------------------------------------
        public override SimViewBase OnInitialize()
        {
            // windowのタイトル設定
            menuTitle = DRAROTEC.SysTextData.GetText("ranking_window_title_ranking");

            view_ = new SimRankingListView();

            return view_;
        }

        //---------------------------------------------------------
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // Event info is fetched only when no earlier fetch has stored it; a stored
                    // copy is reused.
                    if (SimParamManager.jsonRankingEventInfo == null)
                    {
                        SelfCommand(cmdRequestRankingInfoData);
                    }
                    phase++;
                    break;
                case 1:
                    // If the info is still null after the request, the window ends with
                    // inputResult_, which a failed request sets to Back.
                    if (SimParamManager.jsonRankingEventInfo == null)
                    {
                        Done(inputResult_);
                        break;
                    }
                    // Ranking data is kept between calls until cmdRelease clears it, so it is
                    // fetched only when missing.
                    if (_rankingEventRanking == null)
                    {
                        SelfCommand(cmdRequestListData);
                    }
                    phase++;
                    break;
                case 2:
                    if (_rankingEventRanking == null)
                    {
                        Done(inputResult_);
                        break;
                    }
                    // 一画面目作成
                    WaitCommand(this.view_, view_.cmdCreate);
                    phase++;
                    break;

                case 3:
                    // Gives each created row the scroll view's index as its button ID, which
                    // OnPressEndCell later receives.
                    SimUILoopScrollView.OnCreate onCreate = data =>
                    {
                        var comp = data.mGameObject.GetComponent<SimUIRankingListCell>();
                        comp.SetButtonID(data.mIndex);
                    };

                    int topListCount = _topListData != null ? _topListData.Count : 0;
                    // The scroll view starts with the top list and OnUpdateList_Top; a null list
                    // gives zero rows.
                    view_.scrollView.Create(topListCount, 6, onCreate, OnUpdateList_Top);

                    int aroundListCount = _aroundListData != null ? _aroundListData.Count : 0;

                    // ページの切り替えしますよと
                    view_.buttonSwitch.button.isDim = aroundListCount == 0;

                    phase++;
                    break;

                case 4:
                    // The window always opens on the top page.
                    _page = (int)ListPage.TopRanking;
                    SetupTitle();
                    UpdatePage();
                    // 終了
                    Done();
                    break;
            }
        }

        //---------------------------------------------------------
        public override void cmdRelease()
        {
            // A pending ranking request is destroyed unless it is already being destroyed.
            // Clearing _rankingEventRanking makes the next cmdCreate or page switch fetch the data
            // again.
            if (_requestRrankingEventRanking != null)
            {
                if (!(_requestRrankingEventRanking).isDestroying)
                {
                    _requestRrankingEventRanking.Destroy();
                    _requestRrankingEventRanking = null;
                }
            }
            _rankingEventRanking = null;
            Done();
        }

        //---------------------------------------------------------
        public override void cmdInput()
        {
            switch (phase)
            {
                // コールバックを登録して、ボタンの押下を開始する
                case 0:
                    phase = 0;
                    // Resets the session state so that phase 101 can restart input by calling this
                    // method again at phase 0.
                    inputResult_ = null;
                    cmdRequest_ = null;

                    // コールバック追加
                    addCallback_();

                    // ボタンの押下開始
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;

                case 1:
                    // A set cmdRequest_ takes precedence over a button result. Handlers come off,
                    // the request is awaited, and phase becomes 100 and then 101, so the next call
                    // reads the request's result.
                    if (cmdRequest_ != null)
                    {
                        phase = 100;

                        // コールバック削除
                        removeCallback_();

                        // ボタンの押下終了
                        SimUIManager.EndAcceptButtonPress();

                        WaitRequest(cmdRequest_);

                        phase++;
                        break;
                    }
                    else
                    {
                        // A handler result or a SimUIManager result ends input; with neither, this
                        // phase repeats on later calls.
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;
                            if (inputResult_ == null)
                            {
                                break;// ボタンが押されていない
                            }
                        }

                        // コールバック削除
                        removeCallback_();

                        // ボタンの押下終了
                        SimUIManager.EndAcceptButtonPress();

                        // 入力を終了する
                        Done(inputResult_);
                        break;
                    }
                // Does the same teardown and wait as the request branch of phase 1, then moves to
                // 101.
                case 100:
                    phase = 100;

                    // コールバック削除
                    removeCallback_();

                    // ボタンの押下終了
                    SimUIManager.EndAcceptButtonPress();

                    WaitRequest(cmdRequest_);

                    phase++;
                    break;
                case 101:
                    // The as cast yields null for a null result or one of another type. In that
                    // case input restarts: phase returns to 0 and cmdInput runs again at once,
                    // re-adding handlers and accepting presses.
                    inputResult_ = cmdRequest_.result as SimWindowInputResult;
                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                        return;
                    }
                    phase = 0;
                    cmdInput();
                    break;
            }
        }

        //----------------------------------------------------------开始情报通信的命令
        public void cmdRequestRankingInfoData()
        {
            switch (phase)
            {
                case 0:
                    // A request already in flight ends this command at once instead of starting a
                    // second one.
                    if (_requestRankingEventInfo == null)
                    {
                        _requestRankingEventInfo = new SimSeqHttpRequestRankingEventInfo();
                        phase++;
                    }
                    else
                    {
                        Done();
                    }
                    break;

                case 1:
                    if (this._requestRankingEventInfo != null)
                    {
                        // Checked on later calls until the HTTP request completes.
                        if (!_requestRankingEventInfo.request.isDone) break;

                        if (_requestRankingEventInfo.isSuccess)
                        {
                            // Stored in SimParamManager, so later runs of cmdCreate skip the
                            // fetch.
                            SimParamManager.jsonRankingEventInfo = _requestRankingEventInfo.jsonResult;
                        }
                        else
                        {
                            // On failure the command ends with a Back result and an empty menu
                            // title. cmdCreate phase 1 then finds no event info and ends the
                            // window with that result.
                            inputResult_ = new SimWindowInputResult()
                            {
                                changeType = SimWindowChangeType.Back,
                            };
                            menuTitle = String.Empty;
                            Done(inputResult_);
                            return;
                        }

                        _requestRankingEventInfo = null;
                    }
                    phase++;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        //-----------------------------------------------------------
        // 开始ランキングデータ通信的命令
        public void cmdRequestListData()
        {
            switch (phase)
            {
                case 0:
                    // Any previous ranking data is dropped and a new request is started.
                    _rankingEventRanking = null;
                    if (_rankingEventRanking == null)
                    {
                        _requestRrankingEventRanking = new SimSeqHttpRequestRankingEventRankingView();
                        phase++;
                    }
                    else
                    {
                        Done();
                    }
                    break;
                case 1:
                    if (_requestRrankingEventRanking != null)
                    {
                        if (!_requestRrankingEventRanking.request.isDone)
                        {
                            break;
                        }
                        if (_requestRrankingEventRanking.isSuccess)
                        {
                            _rankingEventRanking = _requestRrankingEventRanking.jsonResult;
                        }
                        else
                        {
                            // Failure is handled as in cmdRequestRankingInfoData: a Back result
                            // and an empty title, and phase 2 is not reached.
                            inputResult_ = new SimWindowInputResult()
                            {
                                changeType = SimWindowChangeType.Back,
                            };
                            menuTitle = String.Empty;
                            Done(inputResult_);
                            return;
                        }

                        // The finished request is released before the lists are built.
                        _requestRrankingEventRanking = null;
                    }
                    phase++;
                    break;
                case 2:
                    // UIデータを作る
                    _topListData = new List<SimUIRankingListCell.CellData>();
                    // Equal points share a rank, and the next distinct score skips past the tied
                    // entries. For example, with headRank 1 and points 500, 500, 400, the ranks
                    // are 1, 1, 3.
                    int rank = _rankingEventRanking.topRanking.headRank;
                    int rankAdd = 0;
                    int prevPoint = 0;
                    foreach (var data in _rankingEventRanking.topRanking.rankingList)
                    {
                        if (prevPoint != data.eventPoint)
                        {
                            // rankAdd counts the entries since the last rank change and is reset
                            // when the rank advances.
                            rank += rankAdd;
                            rankAdd = 0;
                        }
                        _topListData.Add(new SimUIRankingListCell.CellData(rank, data));
                        rankAdd++;
                        prevPoint = data.eventPoint;
                    }
                    // 自分のリストデータをセット
                    SimUIRankingListCell.CellData me = _topListData.FirstOrDefault(n => n._user_id == SimParamManager.jsonPlayerData.userId);
                    // Only the first entry matching the player's userId is marked; _isMe is what
                    // cmdUpdatePage searches for when centring.
                    if (me != null) me._isMe = true;

                    ////////////////////////////////////////////////////////////////////////////
                    _aroundListData = new List<SimUIRankingListCell.CellData>();
                    // The around list uses the same tie rule, starting from its own headRank.
                    rank = _rankingEventRanking.nearRanking.headRank;
                    rankAdd = 0;
                    prevPoint = 0;
                    foreach (var data in _rankingEventRanking.nearRanking.rankingList)
                    {
                        if (prevPoint != data.eventPoint)
                        {
                            rank += rankAdd;
                            rankAdd = 0;
                        }
                        _aroundListData.Add(new SimUIRankingListCell.CellData(rank, data));
                        rankAdd++;
                        prevPoint = data.eventPoint;
                    }
                    // 自分のリストデータをセット
                    me = _aroundListData.FirstOrDefault(n => n._user_id == SimParamManager.jsonPlayerData.userId);
                    if (me != null) me._isMe = true;

                    /////////////////////////////////////////////////////////////////////////////
                    _borderListData = new List<SimUIRankingListCell.CellData>();
                    // Each border entry gets headRank unchanged; no point comparison is made for
                    // this list.
                    rank = _rankingEventRanking.borderRanking.headRank;
                    foreach (var data in _rankingEventRanking.borderRanking.rankingList)
                    {
                        _borderListData.Add(new SimUIRankingListCell.CellData(rank, data));
                    }

                    // Ends without a result; callers check _rankingEventRanking instead.
                    Done();
                    break;
            }
        }

        //------------------------------------------------------------
        // ページ切り替え
        void cmdUpdatePage()
        {
            switch (phase)
            {
                case 0:
                    // コールバック削除
                    removeCallback_();
                    // Handlers are removed first, so addCallback_ at the end leaves one
                    // subscription per handler. Data cleared by cmdRelease is fetched again here.
                    if (_rankingEventRanking == null)
                    {
                        SelfCommand(cmdRequestListData);
                    }
                    phase++;
                    break;

                case 1:
                    UpdatePage();

                    // 自分まで移動
                    if (_page == (int)ListPage.AroundRanking)
                    {
                        // Searches the around list for the entry marked _isMe. A value of -1 means
                        // the player is not in that list, and the list stays at its start.
                        int me = -1;
                        if (_aroundListData != null)
                        {
                            for (int i = 0; i < _aroundListData.Count; i++)
                            {
                                if (_aroundListData[i]._isMe)
                                {
                                    me = i;
                                    break;
                                }
                            }
                        }

                        if (me != -1)
                        {
                            // Centres the scroll view on the player's row after UpdatePage has
                            // reset the position.
                            view_.scrollView.MoveCenterTargetItem(me);
                        }
                    }

                    // コールバック追加
                    addCallback_();

                    Done();
                    break;
            }
        }

        //------------------------------------------------------------
        // リストアイテム更新時にコールバックされる
        private void OnUpdateList_Top(SimUILoopScrollView.OnInitializeItemData data)
        {
            SimUIRankingListCell comp = data.mGameObject.GetComponent<SimUIRankingListCell>();
            int index = data.mWrapIndex;
            int realIndex = data.mRealIndex;

            // Rows beyond the end of the top list are hidden instead of filled.
            if (_topListData != null && realIndex < _topListData.Count)
            {
                comp.Data = _topListData[realIndex];
                comp.gameObject.SetActive(true);
            }
            else
            {
                comp.gameObject.SetActive(false);
            }
        }

        private void OnUpdateList_Around(SimUILoopScrollView.OnInitializeItemData data)
        {
            SimUIRankingListCell comp = data.mGameObject.GetComponent<SimUIRankingListCell>();
            int index = data.mWrapIndex;
            int realIndex = data.mRealIndex;


            // The same range rule applies to the around list.
            if (_aroundListData != null && realIndex < _aroundListData.Count)
            {
                comp.Data = _aroundListData[realIndex];
                comp.gameObject.SetActive(true);
            }
            else
            {
                comp.gameObject.SetActive(false);
            }
        }

        //----------------------------------------------------------
        // ボタンが押された時の処理を登録
        private void addCallback_()
        {
            // すべてのボタンのコールバック追加
            foreach (var item in view_.scrollView.ListItems)
            {
                // Each ListItems entry is cast to SimUIRankingListCell and its endUI press is
                // hooked; removeCallback_ unhooks the same rows.
                var itemUI = item as SimUIRankingListCell;
                itemUI.endUI.onPressOn += OnPressEndCell;
            }
            view_.buttonSwitch.button.onPressOn += OnPressSwitch;
        }

        //---------------------------------------------------------
        // ボタンのコールバック削除
        private void removeCallback_()
        {
            // すべてのボタンのコールバック削除
            foreach (var item in view_.scrollView.ListItems)
            {
                var itemUI = item as SimUIRankingListCell;
                itemUI.endUI.onPressOn -= OnPressEndCell;
            }
            view_.buttonSwitch.button.onPressOn -= OnPressSwitch;
        }

        //-----------------------------------------------------
        // ボタン
        // セル選択
        private void OnPressEndCell(int buttonNo)
        {
            // buttonNo is the index given to the cell by the onCreate callback in cmdCreate.
            _waitCellIndex = buttonNo;
        }

        //-----------------------------------------------------
        // ページ切り替え
        private void OnPressSwitch(int buttonNo)
        {
            // Cycles the pages: 0 goes to 1, while 1 reaches Num (2) and wraps back to 0.
            _page += 1;
            if (_page == (int)ListPage.Num)
            {
                _page = (int)ListPage.TopRanking;
            }

            // The page change itself runs in cmdUpdatePage, which swaps the handlers and refreshes
            // the view.
            SelfCommand(cmdUpdatePage);
        }
    }
}
