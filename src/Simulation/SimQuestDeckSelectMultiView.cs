/*
 * Builds the multiplayer equipment (deck) selection panel: a deck selector, an OK button, an
 * equipment-change button, a room filter button and an optional room key. cmdCreate is called
 * repeatedly: phase 0 starts async loads of all six prefabs, and phase 1 waits for them, then
 * instantiates and positions the widgets, which read-only properties expose. Teardown goes through
 * release_ from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    //------------------------------------------------------------------------------
    /// クエスト装備決定ビュー（マルチ）
    //------------------------------------------------------------------------------
    public class SimQuestDeckSelectMultiView : SimPanelView
    {
        /// <summary>
        /// Values index both requests_ and ResourceNames, from QuestDeckSelect 0 through
        /// QUEST_ROOM_FILTER 5, and Num (6) sizes the array, so a new entry needs a path at the
        /// same position.
        /// </summary>
        private enum ResourceType
        {
            // リソース enumはここから
            QuestDeckSelect = 0,    // デッキセレクト
            CellQuestDeck,          // 装備表示
            QuestButton,            // OKボタン
            QuestButtonEquipChange, // 装備変更ボタン
            MenuSubRoomKey,         // ルーム鍵
            QUEST_ROOM_FILTER,      // 部屋絞り込みボタン
            Num,    // リソース数
        }

        // リソース
        private DRAROTEC.SysResourceRequest[] requests_;
        private SimUIQuestDeckSelect questDeckSelect_;
        private SimUIButton questButton_;
        private SimUIButton buttonChangeEquip_;
        private SimUIQuestMenuRoomKey roomKey_;

        /// <summary>
        /// When false the room key is not instantiated, though its prefab is still loaded in phase
        /// 0.
        /// </summary>
        private bool useRoomKey_;

        // 読み込むリソース名
        string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestDeckSelectMulti.prefab",    // デッキセレクト
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimCellQuestDeckMulti.prefab",      // 装備表示
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonOK.prefab",           // OKボタン
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonEquipChange.prefab",  // 装備変更ボタン
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimMenuSubRoomKey.prefab",          // ルーム鍵
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/Filter/SimQuestRoomFilterButton.prefab",          // 部屋絞り込みボタン
		};

        public SimQuestDeckSelectMultiView(bool useRoomKey)
        {
            useRoomKey_ = useRoomKey;
        }

        public SimUIQuestMenuRoomKey roomKey
        {
            get { return this.roomKey_; }
        }

        public SimUIButton buttonOK { get { return this.questButton_; } }
        public SimUIButton buttonChangeEquip { get { return this.buttonChangeEquip_; } }
        public SimUIQuestDeckSelect questDeckSelect { get { return this.questDeckSelect_; } }

        /// <summary>
        /// Reads through to the selector, so it works only between cmdCreate phase 1 and release_;
        /// at any other time the access throws NullReferenceException.
        /// </summary>
        public int deckId { get {return this.questDeckSelect_.deckId; } }

        public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData) {
            this.questDeckSelect_.SetupQuestLimitation(jsonData);
        }

        /// <summary>
        /// The filter button is created with the other widgets in phase 1 and anchored top-right
        /// whatever the value of useRoomKey_.
        /// </summary>
        private SimUIButton mButtonRoomFilter;
        public SimUIButton ButtonRoomFilter { get { return mButtonRoomFilter; } }
        public override void cmdCreate()
        {
            switch (this.phase) {
            case 0:
                this.requests_ = new DRAROTEC.SysResourceRequest[(int)(ResourceType.Num)];

                for (int resourceType = 0; resourceType < (int)(ResourceType.Num); ++resourceType)
                {
                    this.requests_[resourceType] = DRAROTEC.SysResourceLoader.Load(ResourceNames[resourceType], DRAROTEC.SysResourceLoadType.Async);
                }

                ++this.phase;
                break;

            case 1:
                for (int i = 0; i < (int)(ResourceType.Num); ++i)
                {
                    // Returning keeps phase at 1, so the poll repeats on the next call until every
                    // request is done.
                    if (!this.requests_[i].isDone)
                    {
                        return;
                    }
                }

                this.questDeckSelect_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, this.requests_[(int)(ResourceType.QuestDeckSelect)].prefab).GetComponent<SimUIQuestDeckSelect>();
                this.questDeckSelect_.transform.SetLocalPositionY(-30f);
                this.questDeckSelect_.Setup(this.requests_[(int)(ResourceType.CellQuestDeck)].prefab, null);

                this.questButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, this.requests_[(int)(ResourceType.QuestButton)].prefab).GetComponent<SimUIButton>();
                this.questButton_.transform.SetLocalPositionY(-30f);

                this.buttonChangeEquip_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, this.requests_[(int)(ResourceType.QuestButtonEquipChange)].prefab).GetComponent<SimUIButton>();
                // The selector and both center buttons are placed 30 units down on the CenterScale
                // anchor.
                this.buttonChangeEquip_.transform.SetLocalPositionY(-30f);

                if (this.useRoomKey_) {
                    this.roomKey_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, this.requests_[(int)(ResourceType.MenuSubRoomKey)].prefab).GetComponent<SimUIQuestMenuRoomKey>();
                    // The room key is created inactive, so it stays hidden until its GameObject is
                    // activated.
                    this.roomKey_.gameObject.SetActive(false);
                }

                this.mButtonRoomFilter = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, this.requests_[(int)(ResourceType.QUEST_ROOM_FILTER)].prefab).GetComponent<SimUIButton>();
                Done();
                break;
            }
        }

        public override void cmdRelease()
        {
            this.release_();

            this.Done();
        }

        protected override void OnDestroy()
        {
            this.release_();

            base.OnDestroy();
        }

        protected void release_()
        {
            // Destroys the deck selector's GameObject and nulls the field, so when OnDestroy calls
            // this after cmdRelease there is nothing left to do for it.
            if (this.questDeckSelect_ != null)
            {
                UnityEngine.GameObject.Destroy(this.questDeckSelect_.gameObject);
                this.questDeckSelect_ = null;
            }
        }
    }
}
