/*
 * Builds and tears down the quest detail screen as a view that works in phases. cmdCreate starts
 * asynchronous loads for two prefabs and waits until both finish. It then instantiates the quest
 * detail panel, set up from the data given to the constructor, and a recording button on the main
 * panel. cmdShow and cmdHide play the window animation forward or in reverse only for an Open or
 * Close change, and otherwise hand off to the base behaviour. release_ destroys both instantiated
 * objects and unloads the loaded assets, and runs from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    //
    // クエスト詳細ビュー
    //
    [LoadMapping(key = "QUEST_DETAIL", json = "Assets/Sim Assets/Data/Json/quest/quest_detail.json")]
    public class SimQuestDetailView : SimPanelView
    {
        //=========================================================================
        // 参照
        //=========================================================================
        // リソースタイプ.
        private enum ResourceType
        {
            /// <summary>
            /// These values index both ResourceNames and requests_, so their order must match the
            /// path array; Num is the entry count and sizes both arrays.
            /// </summary>
            SimQuestDetail,
            SimLobiRecButton,
            Num
        }

        // リソースファイル名配列.
        private string[] ResourceNames = new string[(int)ResourceType.Num]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestDetail.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Lobi/SimLobiRecButton.prefab",
        };

        // リクエスト配列.
        private SysResourceRequest[] requests_ = null;

        //=========================================================================
        // インスタンス
        //=========================================================================
        // クエストデータ
        private SimJsonQuestData questData_ = null;
        // クエストベースデータ
        private SimJsonQuestBaseData questBaseData_ = null;

        /// <summary>
        /// Created in cmdCreate phase 1 and reset to null by release_, so it is null before loading
        /// finishes and after release.
        /// </summary>
        private SimUILobiRecButton lobiRecButton_ = null;
        // クエスト詳細
        private SimUIQuestDetail questDetail_ = null;
        /// <summary>
        /// Both accessors return null until cmdCreate has instantiated the objects, and again after
        /// release_.
        /// </summary>
        public SimUIQuestDetail questDetail { get { return this.questDetail_; } }
        public SimUILobiRecButton lobiRecButton { get { return this.lobiRecButton_; } }

        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public SimQuestDetailView(SimJsonQuestData questData, SimJsonQuestBaseData questBaseData)
        {
            // Only stored here; cmdCreate passes both objects to the detail panel's Setup once its
            // prefab is instantiated.
            this.questData_ = questData;
            this.questBaseData_ = questBaseData;
        }

        //--------------------------------------------------------------
        // 作る.
        //--------------------------------------------------------------
        public override void cmdCreate()
        {
            // Each call runs the step chosen by phase; a step that returns without calling Done
            // leaves the command pending, so the same step is checked again.
            switch (this.phase)
            {
                case 0:
                    // リソースのロードを開始する
                    this.requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // The loads are asynchronous, so this loop only starts them; phase 1 does
                        // the waiting.
                        this.requests_[i] = SysResourceLoader.Load(this.ResourceNames[i], SysResourceLoadType.Async);
                    }
                    this.phase++;
                    break;
                case 1:
                    // リソースのロードを待つ
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // If any request is still pending, the method returns without Done, so
                        // nothing is instantiated until both prefabs have loaded.
                        if (this.requests_[i].isDone == false)
                        {
                            return;
                        }
                    }
                    // クエスト詳細を作成
                    this.questDetail_ = SysUIPanelManager.Instantiate2d(this.panelId, SysUIAnchorType.CenterScale, this.requests_[(int)ResourceType.SimQuestDetail].prefab).GetComponent<SimUIQuestDetail>();
                    // Setup runs right after instantiation, with the same quest and base data the
                    // constructor received.
                    this.questDetail_.Setup(questData_, questBaseData_);

                    // This button goes on the Main panel with a top-left anchor and offset (1000,
                    // 1000), not on this view's own panelId.
                    this.lobiRecButton_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.TopLeft, this.requests_[(int)ResourceType.SimLobiRecButton].prefab, new Vector2(1000f, 1000f)).GetComponent<SimUILobiRecButton>();
                    // The start button is shown only when capture is enabled for quest recording;
                    // the stop button starts hidden, and the window swaps the two when recording
                    // starts or stops.
                    this.lobiRecButton_.buttonStart.isDisplay = SimLobiSetting.IsEnableCapture(LobiRecordingType.Quest);
                    this.lobiRecButton_.buttonStop.isDisplay = false;

                    // 完了
                    this.Done(null);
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
                    // args[0] carries the change type; for anything other than Open, base.cmdShow
                    // runs and this command finishes at once, without animation.
                    if ((int)args[0] != (int)SimWindowChangeType.Open)
                    {
                        this.SelfCommand(base.cmdShow, args);
                        this.Done(null);
                        return;
                    }
                    else
                    {
                        this.ShowPanel();
                        this.questDetail_.gameObject.SetActive(true);
                        // cmdHide uses the same animation name and plays it in reverse.
                        this.questDetail_.anime.PlayForward("common_window_01");
                    }
                    this.phase++;
                    break;
                case 1:
                    // The empty branch keeps the command pending while the open animation runs;
                    // Done is called on the first check after it stops.
                    if (this.questDetail_.anime.IsAnimating("common_window_01"))
                    {
                    }
                    else
                    {
                        this.Done(null);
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
                    // Only a Close change plays the reverse animation; other changes defer to
                    // base.cmdHide.
                    if ((int)args[0] != (int)SimWindowChangeType.Close)
                    {
                        this.SelfCommand(base.cmdHide, args);
                        this.Done(null);
                        return;
                    }
                    // Playing in reverse hides the window visually; the object is not deactivated
                    // here.
                    this.questDetail_.anime.PlayReverse("common_window_01");
                    this.phase++;
                    break;
                case 1:
                    if (this.questDetail_.anime.IsAnimating("common_window_01"))
                    {
                    }
                    else
                    {
                        this.Done(null);
                    }
                    break;
            }
        }

        //--------------------------------------------------------------
        // 解放.
        //--------------------------------------------------------------
        public override void cmdRelease()
        {
            // release_ is also called from OnDestroy; every step nulls what it freed, so a second
            // call does nothing.
            this.release_();
            this.Done(null);
        }

        protected override void OnDestroy()
        {
            this.release_();

            // The view releases its own objects before the base class runs its destroy handling.
            base.OnDestroy();
        }

        protected void release_()
        {
            // Each field is nulled after Destroy so that a later call from OnDestroy skips it.
            if (this.questDetail_ != null)
            {
                UnityEngine.Object.Destroy(this.questDetail_.gameObject);
                this.questDetail_ = null;
            }
            if (this.lobiRecButton_ != null)
            {
                UnityEngine.Object.Destroy(this.lobiRecButton_.gameObject);
                this.lobiRecButton_ = null;
            }
            if (this.requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; i++)
                {
                    // Phase 0 fills every slot in the same loop that creates the array, so each
                    // entry is non-null whenever requests_ is.
                    this.requests_[i].UnloadAsset();
                }
                this.requests_ = null;
            }
        }
    }
}
