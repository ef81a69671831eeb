/*
 * Builds and fills the guild lodge screen: a header panel with guild name, lodge level, member
 * count and a sort popup, plus a scroll list with one cell per guild member. cmdCreate starts
 * three asynchronous prefab loads, then on each call checks whether they are done. Once they are,
 * it instantiates the panel and scroll view and fills the list in role order. The owning window
 * then calls Setup, calls UpdateUI after level changes, and calls CreateLodgeScrollCell whenever
 * the sort changes, and each of these reads guild data from SimParamManager. release_ destroys the
 * panel and scroll view and runs from either cmdRelease or OnDestroy.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ギルド宿舎画面の表示クラス.
    /// </summary>
    public class SimGuildLodgeView : SimPanelView
    {
        /// <summary>
        /// リソース種別.
        /// </summary>
        private enum ResourceType
        {
            /// <summary>
            /// Each value indexes both ResourceNames and requests_, so the enum order must match
            /// the path order.
            /// </summary>
            Lodge,      // 宿舎.
            LodgeScrollView,    // 宿舎スクロール表示.
            LodgeCellText,  // ギルドメンバー一覧のセル.

            /// <summary>
            /// Num is the count of resources and sizes the request array.
            /// </summary>
            Num
        }

        /// <summary>
        /// Paths are listed in ResourceType order.
        /// </summary>
        private string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimGuildLodge.prefab",       // 宿舎.
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimUIGuildLodgeScrollView.prefab",    // 宿舎スクロール表示.
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimGuildLodgeCellText.prefab", // ギルドメンバー一覧のセル.
        };

        private SysResourceRequest[] requests_;     // リソースリクエスト.

        private SimUIGuildLodge mLodge;     // 宿舎画面.
        private SimUIScrollView mLodgeScrollView;         // 宿舎画面ギルド一覧の選択エリア.
        /// <summary>
        /// Holds the current list's cells in display order. A cell's index here equals its
        /// buttonNo.
        /// </summary>
        private List<SimUIGuildLodgeCellText> mLodgeCellList = new List<SimUIGuildLodgeCellText>();    // ギルド一覧のセル情報.

        /// <summary>
        /// 宿舎画面インターフェースを取得する.
        /// </summary>
        public SimUIGuildLodge info
        {
            get { return mLodge; }
        }

        /// <summary>
        /// ギルドメンバー一覧のセル情報を取得する.
        /// </summary>
        public List<SimUIGuildLodgeCellText> memberCellList
        {
            get { return mLodgeCellList; }
        }

        /// <summary>
        /// 生成のコマンド.
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // All loads start together; phase 1 polls them.
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];

                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }

                    phase++;
                    break;

                case 1:
                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        // Returns while any load is pending, so this phase repeats on each call
                        // until all three are done.
                        if (requests_[i].isDone == false)
                        {
                            return;
                        }
                    }

                    // 宿舎画面.
                    mLodge = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Lodge].prefab).GetComponent<SimUIGuildLodge>();

                    // ギルドメンバー一覧.
                    mLodgeScrollView = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.LodgeScrollView].prefab).GetComponent<SimUIScrollView>();
                    mLodgeScrollView.cellPadding = 10f;
                    // The scroll view stays hidden while its cells are built and is shown again
                    // once all of them are added.
                    mLodgeScrollView.gameObject.SetActive(false);

                    // スクロールにセルを登録する.
                    CreateLodgeScrollCell(GuildLodgeSortType.ClassType);

                    mLodgeScrollView.gameObject.SetActive(true);
                    Done();
                    break;
            }
        }

        /// <summary>
        /// 表示ON/OFFコマンド.
        /// </summary>
        public override void cmdShow()
        {
            // Passes the visibility change to SimPanelView with the same arguments.
            SelfCommand(base.cmdShow, args);
            Done();
        }

        /// <summary>
        /// 後始末のコマンド.
        /// </summary>
        public override void cmdRelease()
        {
            release_();
            Done();
        }

        /// <summary>
        /// 後始末.
        /// </summary>
        protected override void OnDestroy()
        {
            // Shares release_ with cmdRelease. The null checks let it run twice without destroying
            // the same object again.
            release_();
            base.OnDestroy();
        }

        /// <summary>
        /// 後始末.
        /// </summary>
        protected void release_()
        {
            // 宿舎.
            if (mLodge != null)
            {
                Destroy(mLodge.gameObject);
                mLodge = null;
            }

            // スクロール.
            if (mLodgeScrollView != null)
            {
                // Member cells were instantiated as children of this scroll view, so destroying it
                // destroys them too.
                Destroy(mLodgeScrollView.gameObject);
                mLodgeScrollView = null;
            }
        }

        /// <summary>
        /// セットアップ.
        /// </summary>
        /// <param name="type">ソート種別.</param>
        public void Setup(GuildLodgeSortType type)
        {
            mLodge.guildName.text = SimParamManager.guildManager.guildData.guildName;
            mLodge.guildLv.text = SysTextData.GetText("guild_barracks_lv", new string[] { SimParamManager.guildManager.guildData.lodgeLevel.ToString() });
            // The member count key takes memberNum first and memberMax second.
            mLodge.guildMemberNum.text = SysTextData.GetText("guild_office_search_result_member_num",
                new string[] 
                { 
                    SimParamManager.guildManager.guildData.memberNum.ToString(), 
                    SimParamManager.guildManager.guildData.memberMax.ToString() 
                });

            var sort = mLodge.guildSort.gameObject.GetComponent<UILabel>();
            // The label uses the sort type's int value plus one: a type with value 0 shows key
            // guild_barracks_sort_type_1.
            sort.text = SysTextData.GetText("guild_barracks_sort", new string[] { SysTextData.GetText("guild_barracks_sort_type_" + ((int)type + 1)) });

            mLodge.guildSort.items.Clear();
            // Six popup items are rebuilt from keys _1 to _6, so item index i matches key i+1.
            // SortCallback in the window casts that index back to a GuildLodgeSortType.
            for (int i = 0; i < 6; i++)
            {
                var sortName = SysTextData.GetText("guild_barracks_sort_type_" + (i + 1));
                mLodge.guildSort.items.Add(sortName);
            }
        }

        /// <summary>
        /// 宿舎情報を更新する.
        /// </summary>
        public void UpdateUI()
        {
            // Refreshes only the level and member count. The guild name, sort label and cells are
            // left unchanged.
            mLodge.guildLv.text = SysTextData.GetText("guild_barracks_lv", new string[] { SimParamManager.guildManager.guildData.lodgeLevel.ToString() });
            mLodge.guildMemberNum.text = SysTextData.GetText("guild_office_search_result_member_num",
                new string[]
                {
                    SimParamManager.guildManager.guildData.memberNum.ToString(), 
                    SimParamManager.guildManager.guildData.memberMax.ToString() 
                });
        }

        /// <summary>
        /// 宿舎画面にソートの種類に応じてセルを並び替える.
        /// </summary>
        /// <param name="type"></param>
        public void CreateLodgeScrollCell(GuildLodgeSortType type)
        {
            // 一度全てクリアする.
            mLodgeScrollView.ClearCells();
            // Both the scroll view and the local list are cleared, so cell indexes restart at 0.
            mLodgeCellList.Clear();

            // 並び替え.
            List<SimJsonGuildMemberData> list = new List<SimJsonGuildMemberData>(SimParamManager.guildManager.guildMemberList);

            // A sort type with no case here keeps the manager's list order.
            switch (type)
            {
                case GuildLodgeSortType.ClassType:
                    // Role and join time sort ascending. Donation points, event points and level
                    // sort descending: givePoint values 300 and 120 compare as 120 - 300 = -180,
                    // so 300 comes first.
                    list.Sort((a, b) => a.role - b.role);
                    break;

                case GuildLodgeSortType.DonationPt:
                    list.Sort((a, b) => b.givePoint - a.givePoint);
                    break;

                case GuildLodgeSortType.EventPt:
                    list.Sort((a, b) => b.eventPoint - a.eventPoint);
                    break;

                case GuildLodgeSortType.JoinTime:
                    list.Sort((a, b) => (int)a.joinTime - (int)b.joinTime);
                    break;

                case GuildLodgeSortType.Lv:
                    list.Sort((a, b) => b.level - a.level);
                    break;

                case GuildLodgeSortType.Name:
                    // string.Compare orders names ascending by the current culture's rules.
                    list.Sort((a, b) => string.Compare(a.userName, b.userName));
                    break;
            }

            int i = 0;
            foreach (var data in list)
            {
                // Each cell is instantiated from the loaded cell prefab under the scroll view's
                // transform.
                mLodgeCellList.Add(requests_[(int)ResourceType.LodgeCellText].prefab.InstantiateAsChild(mLodgeScrollView.transform).GetComponent<SimUIGuildLodgeCellText>());
                mLodgeCellList[i].SetCell(data.userName, data.level.ToString(), data.givePoint.ToString(), data.eventPoint.ToString(), data.role, i, data.userId);
                // buttonNo is set to the list index, and OnClickMember in the window uses it to
                // find the cell in memberCellList.
                mLodgeCellList[i].button.buttonNo = i;
                SimUICell cell = mLodgeCellList[i].GetComponent<SimUICell>();
                mLodgeScrollView.AddCell(cell);
                ++i;
            }

            mLodgeScrollView.ResetPosition();

            // スクロールのアンカーを設定する.
            mLodgeScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, 0);
        }
    }
}
