/*
 * Loads the prefabs for the ranking difficulty panel, then builds the panel, a loop scroll view
 * and a hidden row template. InitList fills the scroll view with one row per quest from the quest
 * data the caller passes. cmdCreate must finish before InitList, because InitList parents the
 * scroll view under the panel's list transform and uses the template. InitList collects each
 * created row component; once the scroll view reports setup done, it exposes their buttons and
 * raises isCompleteInitList for callers to poll. cmdShow and cmdHide play the window animation
 * forward or in reverse, and release_ destroys the instantiated objects and unloads the loaded
 * assets.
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
	public class SimRankingDifficultyView : SimPanelView
    {
        /// <summary>
        /// リソース種類
        /// </summary>
		enum ResourceType
		{
			LoopScrollView,
            SimRankingDifficulty,
            SimRankingDifficultyItem,

			Num,
		}
        /// <summary>
        /// Paths are in the same order as ResourceType, because cmdCreate loads ResourceNames[i]
        /// into requests_[i]. Entries and enum members must stay aligned, and Num (3) sets how many
        /// are read.
        /// </summary>
        private string[] ResourceNames = new string[]{
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUILoopScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingDifficulty.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Ranking/SimRankingDifficultyItem.prefab",
        };

        private SimUIButton[] _buttons;
        /// <summary>
        /// Filled by the onCreate callback in InitList with the component of each row the scroll
        /// view creates, in creation order. ClearList destroys their objects.
        /// </summary>
        private List<SimUIRankingDifficultyItem> _listItems = new List<SimUIRankingDifficultyItem>();
        /// <summary>
        /// Set false at the start of InitList and true only in the setup callback, after Create has
        /// finished.
        /// </summary>
        private bool _isCompleteInitList;

		// リソース
		private DRAROTEC.SysResourceRequest[] requests_;

        private SimUILoopScrollView _scrollView;
        private SimUIRankingDifficulty _rankingDifficulty;
        /// <summary>
        /// Row template: instantiated in cmdCreate, set inactive there, and given to the scroll
        /// view by SetListItem in InitList.
        /// </summary>
        private SimUIRankingDifficultyItem _rankingDifficultyItem;


        #region property
        public SimUIRankingDifficulty rankingDifficulty { get { return _rankingDifficulty; } }
        public SimUIButton[] buttons { get { return _buttons; } }
        public bool isCompleteInitList { get { return _isCompleteInitList; } }
        #endregion

        /// <summary>
        /// リストのインスタンス生成
        /// </summary>
        public void InitList(SimUILoopScrollView.OnInitializeItem value, SimJsonGachaQuestData questGacha, SimJsonEventQuestData questEvent, Action onCompletInitList = null)
        {
            // Reset first, so a caller polling isCompleteInitList waits for this build and does
            // not see the previous one as finished.
            _isCompleteInitList = false;

            _listItems.Clear();
            // Runs once per row object the scroll view creates and records its component. The
            // setup action reads this list afterwards.
            SimUILoopScrollView.OnCreate onCreate = n =>
            {
                _listItems.Add(n.mGameObject.GetComponent<SimUIRankingDifficultyItem>());
            };
            // Passed to Create as its completion callback. Only here is the button array built,
            // the completion flag raised and the optional onCompletInitList invoked.
            Action setup = () =>
            {
                // Buttons are taken in creation order; the window gives each one the list position
                // its row shows as buttonNo.
                _buttons = _listItems.Select(n => n.button).ToArray();

                _isCompleteInitList = true;

                if(onCompletInitList != null)
                {
                    onCompletInitList();
                }
            };

            // These calls use the instances made in cmdCreate phase 1, so InitList has to come
            // after view creation.
            _scrollView.SetParent(_rankingDifficulty.trsList);
            _scrollView.SetListItem(_rankingDifficultyItem);
            _scrollView.SetViewRect(new Rect(0, -4, 500, 500));
            _scrollView.SetVerticalScrollBarMargin(275);
            _scrollView.SetSoftness(0, 0);

            // Gacha data wins when both are given. With neither, or with a null questData array,
            // Create is never called, so setup never runs and isCompleteInitList stays false.
            SimJsonQuestData[] questData = null;
            if(questGacha != null)
            {
                questData = questGacha.questData;
            }
            else if(questEvent != null)
            {
                questData = questEvent.questData;
            }

            if(questData != null)
            {
                // One row per quest: for example, 8 quests give a count of 8. value is the per-row
                // fill callback the scroll view calls with each row's indices.
                _scrollView.Create(questData.Length, 6, onCreate, value, setup);
            }
        }

        /// <summary>
        /// リストのクリーンナップ
        /// </summary>
        private void ClearList()
        {
            // Drops the button array, destroys every recorded row object (skipping entries that
            // are null or already destroyed) and then empties the list.
            _buttons = null;
            for (int i = 0; i < _listItems.Count; i++)
            {
                if(_listItems[i] != null && _listItems[i].gameObject != null)
                {
                    UnityEngine.Object.Destroy(_listItems[i].gameObject);
                }
            }
            _listItems.Clear();
        }

        //---------------------------------------------------------
        public override void cmdCreate()
        {
			// Each call runs one phase. Phase 0 starts async loads for all resources. Phase 1
			// returns without advancing while any request is pending, then instantiates. Phase 2
			// finishes with Done.
			switch (phase)
			{
				case 0:
                    SetDepth(-1);

					// リソースロード
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
					phase++;
					break;
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						// One unfinished request makes the whole phase retry on a later call, so
						// instantiation happens only once all requests are done.
						if (!requests_[i].isDone)
						{
							return;
						}
					}

					// インスタンス
                    GameObject goScrollView = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.LoopScrollView].prefab);
                    _scrollView = goScrollView.GetComponent<SimUILoopScrollView>();

                    GameObject goRankingDifficulty = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimRankingDifficulty].prefab);
                    _rankingDifficulty = goRankingDifficulty.GetComponent<SimUIRankingDifficulty>();

                    GameObject goRankingDifficultyItem = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimRankingDifficultyItem].prefab);
                    _rankingDifficultyItem = goRankingDifficultyItem.GetComponent<SimUIRankingDifficultyItem>();
                    // Hidden so the template itself is not shown. InitList hands it to the scroll
                    // view as its list item.
                    _rankingDifficultyItem.gameObject.SetActive(false);

					phase++;
					break;
				case 2:
					// 終了
                    Done();
                    break;
            }
        }

        //---------------------------------------------------------
        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:
                    // Only an Open change plays this window's animation. Any other change type is
                    // passed to the base cmdShow through SelfCommand, and this command ends at
                    // once.
                    if(((int)args[0] != (int)SimWindowChangeType.Open)){
                        SelfCommand(base.cmdShow, args);
                        Done();
                        return;
                    }
                    
                    // 表示
                    ShowPanel();

                    _rankingDifficulty.gameObject.SetActive(true);
                    DRAROTEC.SysAnimationExtension.PlayForward(_rankingDifficulty.anime, "common_window_01");
                    phase++;
                    break;
                case 1:
                    // Checked on each call until the forward animation stops; Done is not reached
                    // while it plays.
                    if (DRAROTEC.SysAnimationExtension.IsAnimating(_rankingDifficulty.anime, "common_window_01"))
                    {
                        break;
                    }

                    Done();
                    break;
            }
        }

        //---------------------------------------------------------
        public override void cmdHide()
        {
            switch (phase)
            {
                case 0:
                    // Mirrors cmdShow: only a Close change plays the same animation backwards, and
                    // other types fall back to the base cmdHide.
                    if (((int)args[0] != (int)SimWindowChangeType.Close))
                    {
                        SelfCommand(base.cmdHide, args);
                        Done();
                        return;
                    }

                    DRAROTEC.SysAnimationExtension.PlayReverse(_rankingDifficulty.anime, "common_window_01");
                    phase++;
                    break;
                case 1:
                    if (DRAROTEC.SysAnimationExtension.IsAnimating(_rankingDifficulty.anime, "common_window_01"))
                    {
                        break;
                    }

                    Done();
                    break;
            }
        }

        //---------------------------------------------------------
        public override void cmdRelease()
        {
            // release_ also runs from OnDestroy. Each field is nulled after being destroyed, so
            // running it again after cmdRelease does no further work.
            release_();
            Done();
        }

        //---------------------------------------------------------
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        //---------------------------------------------------------
        protected void release_()
        {
            // ボタンリスト
            ClearList();

            if (_rankingDifficultyItem != null)
            {
                UnityEngine.Object.Destroy(_rankingDifficultyItem.gameObject);
                _rankingDifficultyItem = null;
            }

            // Uses Unity's overloaded bool test, so a destroyed component counts as false and is
            // skipped. releaseData is called before the object is destroyed.
            if (_rankingDifficulty)
            {
                _rankingDifficulty.releaseData();
                UnityEngine.Object.Destroy(_rankingDifficulty.gameObject);
                _rankingDifficulty = null;
            }

            if (_scrollView)
            {
                UnityEngine.Object.Destroy(_scrollView.gameObject);
                _scrollView = null;
            }

            // リソース
            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    // Unloads every loaded asset. requests_ stays null until cmdCreate phase 0
                    // runs, and the check above covers that case.
                    requests_[i].UnloadAsset();
                }

                requests_ = null;
            }
        }
    }
}
