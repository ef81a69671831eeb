/*
 * Builds the quest difficulty window from one prefab loaded asynchronously, set up from either
 * gacha quest data or event quest data. Each command is called again and again, and phase moves
 * one step at a time: cmdCreate starts the load, then waits for it and instantiates the panel.
 * cmdShow and cmdHide play the shared window clip forward or in reverse and finish once it stops.
 * Their Open and Close paths read questDifficulty_ without a null check, so cmdCreate has to
 * finish first. cmdRelease and OnDestroy both go through release_, which destroys the panel and
 * unloads the asset.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    //
    // クエスト難易度選択ビュー
    //
    [LoadMapping(key = "QUEST_DIFFICULTY", json = "Assets/Sim Assets/Data/Json/quest/quest_difficulty.json")]
    public class SimQuestDifficultyView : SimPanelView
    {
        //=========================================================================
        // 参照
        //=========================================================================
        // リソースタイプ.
        private enum ResourceType
        {
            SimQuestDifficulty,
            /// <summary>
            /// Num stays last because it sizes requests_ and bounds every loop over it, which is
            /// one entry here.
            /// </summary>
            Num
        }

        // リクエスト配列.
        private SysResourceRequest[] requests_ = null;

        //=========================================================================
        // インスタンス
        //=========================================================================
        // ガチャクエストデータ
        private SimJsonGachaQuestData gachaQuestData_ = null;
        // イベントクエストデータ
        private SimJsonEventQuestData eventQuestData_ = null;

        // クエスト難易度画面
        private SimUIQuestDifficulty questDifficulty_ = null;
        /// <summary>
        /// Null until phase 1 of cmdCreate has run, and null again after release_.
        /// </summary>
        public SimUIQuestDifficulty questDifficulty { get { return this.questDifficulty_; } }

        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public SimQuestDifficultyView(SimJsonGachaQuestData gachaQuestData)
        {
            this.gachaQuestData_ = gachaQuestData;
        }

        /// <summary>
        /// An event view leaves gachaQuestData_ null, so Setup in cmdCreate takes the event branch.
        /// </summary>
        public SimQuestDifficultyView(SimJsonEventQuestData eventQuestData)
        {
            this.eventQuestData_ = eventQuestData;
        }

        //--------------------------------------------------------------
        // 作る.
        //--------------------------------------------------------------
        public override void cmdCreate()
        {
            switch (this.phase)
            {
                case 0:
                    // Depth is set before loading so the panel uses it once it is built.
                    this.SetDepth(-1);

                    // リソースのロードを開始する
                    this.requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // Path comes from the enum name, e.g. SimQuestDifficulty gives
                        // ".../Quest/SimQuestDifficulty.prefab"; renaming a value changes the
                        // asset it loads.
                        this.requests_[i] = SysResourceLoader.Load(string.Format("Assets/Sim Assets/Interfaces/Prefabs/Quest/{0}.prefab", (ResourceType)i), SysResourceLoadType.Async);
                    }
                    this.phase++;
                    break;
                case 1:
                    // リソースのロードを待つ
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // Returning without touching phase means the next call checks again, and
                        // any unfinished request holds back creation.
                        if (this.requests_[i].isDone == false)
                        {
                            return;
                        }
                    }
                    // クエスト難易度選択を作成
                    this.questDifficulty_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[(int)ResourceType.SimQuestDifficulty].prefab).GetComponent<SimUIQuestDifficulty>();
                    // Gacha data is used first; with neither source set, Setup is not called.
                    if (this.gachaQuestData_ != null)
                    {
                        this.questDifficulty_.Setup(this.gachaQuestData_);
                    }
                    else if (this.eventQuestData_ != null)
                    {
                        // The panel is still created when both sources are null; it is just left
                        // without Setup.
                        this.questDifficulty_.Setup(this.eventQuestData_);
                    }

                    // 完了
                    this.Done();
                    break;
            }
        }

        //--------------------------------------------------------------
        // 見せる.
        //--------------------------------------------------------------
        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:
                    // Only Open plays the window animation; other changes use the base show.
                    if ((int)args[0] != (int)SimWindowChangeType.Open)
                    {
                        this.SelfCommand(base.cmdShow, args);
                        this.Done();
                        return;
                    }
                    else
                    {
                        this.ShowPanel();
                        {
                            // Activates the panel first, so the open clip then plays on an active
                            // object.
                            this.questDifficulty_.gameObject.SetActive(true);
                            this.questDifficulty_.anime.PlayForward("common_window_01");
                        }
                    }
                    this.phase++;
                    break;
                case 1:
                    // The empty branch keeps the command in phase 1 while the clip plays, and it
                    // is polled again on the next call.
                    if (this.questDifficulty_.anime.IsAnimating("common_window_01"))
                    {
                    }
                    else
                    {
                        this.Done();
                    }
                    break;
            }
        }

        //--------------------------------------------------------------
        // 消す.
        //--------------------------------------------------------------
        public override void cmdHide()
        {
            switch (phase)
            {
                case 0:
                    // Only Close plays the clip in reverse; any other change hides through the
                    // base class.
                    if ((int)args[0] != (int)SimWindowChangeType.Close)
                    {
                        this.SelfCommand(base.cmdHide, args);
                        this.Done();
                        return;
                    }
                    {
                        // Plays the same clip backward, so closing mirrors the open animation.
                        this.questDifficulty_.anime.PlayReverse("common_window_01");
                    }
                    this.phase++;
                    break;
                case 1:
                    if (this.questDifficulty_.anime.IsAnimating("common_window_01"))
                    {
                    }
                    else
                    {
                        this.Done();
                    }
                    break;
            }
        }

        //--------------------------------------------------------------
        // 解放.
        //--------------------------------------------------------------
        public override void cmdRelease()
        {
            // Both steps finish within this one call, so release never waits a frame.
            this.release_();
            this.Done();
        }

        /// <summary>
        /// Also covers destruction without cmdRelease; release_ skips whatever it has already
        /// cleared.
        /// </summary>
        protected override void OnDestroy()
        {
            this.release_();

            base.OnDestroy();
        }

        /// <summary>
        /// Runs from both cmdRelease and OnDestroy; each field is nulled after use, so a second run
        /// does nothing.
        /// </summary>
        protected void release_()
        {
            if (this.questDifficulty_ != null)
            {
                UnityEngine.Object.Destroy(this.questDifficulty_.gameObject);
                this.questDifficulty_ = null;
            }
            if (this.requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; i++)
                {
                    // Every entry was filled in phase 0, so once the array exists the loop expects
                    // no null request.
                    this.requests_[i].UnloadAsset();
                }
                // Clearing the array means the OnDestroy call after cmdRelease unloads nothing a
                // second time.
                this.requests_ = null;
            }
        }
    }
}
