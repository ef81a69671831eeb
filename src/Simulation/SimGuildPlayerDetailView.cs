/*
 * Builds the guild member detail screen from four prefabs: a guild profile panel, a player info
 * panel, a title panel and a 3D hunter model. cmdCreate starts all four loads and then, on each
 * call, checks whether they are done. Once they are, it instantiates each panel and caches its
 * component. Setup must come after creation, because it writes player data, guild points and role
 * text into those cached components and disables the role action buttons the viewing player may
 * not use. release_ destroys the four objects and clears the cached references, whether reached
 * from cmdRelease or OnDestroy.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// ギルドプレイヤー詳細画面の表示クラス.
    /// </summary>
    public class SimGuildPlayerDetailView : SimPanelView
    {
        /// <summary>
        /// リソース種別.
        /// </summary>
        private enum ResourceType
        {
            /// <summary>
            /// Values index ResourceNames and requests_ in the same order, and Num sizes both.
            /// </summary>
            SimGuildPlayerDetail,           // プレイヤー詳細画面.
            SimDetailPlayerInfo,			// プレイヤー情報画面.
            SimDetailHunterTitle,			// モデル右上に名前など表示.
            SimDetailHunterModel,			// 3Dモデル部分の表示.

            Num
        }

        private string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimGuildPlayerDetail.prefab",       // プレイヤー詳細画面.
            "Assets/Sim Assets/Interfaces/Prefabs/Detail/SimDetailPlayerInfo.prefab",			  // プレイヤー情報画面.
            "Assets/Sim Assets/Interfaces/Prefabs/Detail/SimDetailHunterTitle.prefab",			  // モデル右上に名前など表示.
            "Assets/Sim Assets/Interfaces/Prefabs/Detail/SimDetailHunterModel.prefab",			  // 3Dモデル部分の表示.
        };

        private SysResourceRequest[] requests_;     // リソースリクエスト.

        /// <summary>
        /// The root objects are kept for destruction in release_; the component fields below are
        /// taken from them.
        /// </summary>
        private GameObject goSimDetailHunterProfile_;	// プロフィール画像.
        private GameObject goSimDetailPlayerInfo_;		// プレイヤー情報の表示.
        private GameObject goSimDetailHunterTitle_;		// ハンターの名前などの表示.
        private GameObject goHunterModel_;				// ハンターの3Dモデル関連.
        private SimUIPlayerInfo playerInfo_;			// プレイヤー情報.
        private SimUIDetailHunterTitle hunterTitle_;	// ハンター名などの表示.
        private SimUIDetailHunterModel hunterModel_;	// ハンターの3Dモデル部分.
        private SimUIGuildPlayerDetail hunterProfile_;		// ハンターのプロフィール.

        /// <summary>
        /// プレイヤー情報画面を取得する.
        /// </summary>
        public SimUIPlayerInfo playerInfo
        {
            get { return playerInfo_; }
        }

        /// <summary>
        /// ハンター名などの表示を取得する.
        /// </summary>
        public SimUIDetailHunterTitle hunterTitle
        {
            get { return hunterTitle_; }
        }

        /// <summary>
        /// ハンターの3Dモデル部分を取得する.
        /// </summary>
        public SimUIDetailHunterModel hunterModel
        {
            get { return hunterModel_; }
        }

        /// <summary>
        /// ハンターのプロフィールを取得する.
        /// </summary>
        public SimUIGuildPlayerDetail hunterProfile
        {
            get { return hunterProfile_; }
        }

        #region UI関係.

        /// <summary>
        /// セットアップ.
        /// </summary>
        /// <param name="playerData">SimJsonPlayerData.</param>
        /// <param name="guildMemberData">SimJsonGuildMemberData.</param>
        public void Setup(SimJsonPlayerData playerData, SimJsonGuildMemberData guildMemberData)
        {
            // These calls go through the cached components, so calling Setup before cmdCreate has
            // instantiated the panels throws a NullReferenceException.
            playerInfo.Setup(playerData);
            hunterTitle.Setup(playerData);

            SimUIHunterModel hunterModel0 = hunterModel_.GetHunterModel(SimDetailHunterPosition.Hunter);
            hunterModel0.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterModel0.SetupHunterDetail(playerData.hunter);

            // 自分の役職が1以外なら役職操作ボタンを無効にする.
            if (SimParamManager.guildManager.playerGuildData.role != 1)
            {
                // All four role action buttons are disabled together. When the viewer's role is 1,
                // the buttons keep the state left by hunterProfile_.Setup(true) in cmdCreate.
                hunterProfile_.appointmentdButton.isEnable = false;
                hunterProfile_.dismissalButton.isEnable = false;
                hunterProfile_.transferButton.isEnable = false;
                hunterProfile_.expulsionButton.isEnable = false;
            }

            // 自分自身は除名できない.
            if (SimParamManager.jsonHome.userParam.userId == playerData.userId)
            {
                // This runs after the role check, so even a viewer with role 1 cannot use
                // expulsion on their own entry.
                hunterProfile_.expulsionButton.isEnable = false;
            }

            // Points and role come from the guild member data, while total power comes from the
            // player's hunter data.
            hunterProfile_.donationPt.text = SysTextData.GetText("guild_office_guild_detail_member_donation_point", new string[] { guildMemberData.givePoint.ToString() });
            hunterProfile_.eventPt.text = SysTextData.GetText("guild_office_guild_detail_member_event_point", new string[] { guildMemberData.eventPoint.ToString() });
            hunterProfile_.powerTotal.text = SysTextData.GetText("profile_total_atk") + ":" + playerData.hunter.totalPower.ToString();
            // Example: a member with role 2 shows the text of key guild_role_type_2 inside the
            // position string.
            hunterProfile_.classType.text = SysTextData.GetText("guild_office_guild_detail_member_position", new string[] { SysTextData.GetText("guild_role_type_" + guildMemberData.role) });
        }

        #endregion

        /// <summary>
        /// 生成のコマンド.
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase)
            {
                // リソース読み込み開始.
                case 0:
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];

                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                    }
                    // Falls into case 1 in the same call, so finished loads are checked at once.
                    goto case 1;

                // リソース読み込み終了待ち.
                case 1:
                    // phase is set explicitly because case 0 arrives here without advancing it.
                    phase = 1;

                    for (int i = 0; i < (int)ResourceType.Num; i++)
                    {
                        if (requests_[i].isDone == false)
                        {
                            // Returns while any load is pending; the next call retries this phase.
                            return;
                        }
                    }

                    // プロフィール画像.
                    goSimDetailHunterProfile_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimGuildPlayerDetail].prefab);
                    hunterProfile_ = goSimDetailHunterProfile_.GetComponent<SimUIGuildPlayerDetail>();
                    hunterProfile_.Setup(true);

                    // プレイヤー情報の表示.
                    goSimDetailPlayerInfo_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.SimDetailPlayerInfo].prefab);
                    playerInfo_ = goSimDetailPlayerInfo_.GetComponent<SimUIPlayerInfo>();

                    // ハンターの名前などの表示.
                    goSimDetailHunterTitle_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimDetailHunterTitle].prefab);
                    hunterTitle_ = goSimDetailHunterTitle_.GetComponent<SimUIDetailHunterTitle>();

                    // ハンターの3Dモデル関連
                    goHunterModel_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.SimDetailHunterModel].prefab);
                    goHunterModel_.GetComponent<BoxCollider>().enabled = false;
                    hunterModel_ = goHunterModel_.GetComponent<SimUIDetailHunterModel>();

                    phase++;
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        /// <summary>
        /// 表示ON/OFFコマンド.
        /// </summary>
        public override void cmdShow()
        {
            // The model's rotation is reset before the base show runs.
            hunterModel_.InitRotation(false);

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
            // Shares release_ with cmdRelease. The null checks keep a second call from destroying
            // anything again.
            release_();
            base.OnDestroy();
        }

        /// <summary>
        /// 後始末.
        /// </summary>
        protected void release_()
        {
            if (goSimDetailHunterProfile_ != null)
            {
                Destroy(goSimDetailHunterProfile_);
                goSimDetailHunterProfile_ = null;
                // hunterProfile_ is cleared together with its object; the other component
                // references are cleared unconditionally below.
                hunterProfile_ = null;
            }

            if (goSimDetailPlayerInfo_ != null)
            {
                Destroy(goSimDetailPlayerInfo_);
                goSimDetailPlayerInfo_ = null;
            }

            if (goSimDetailHunterTitle_ != null)
            {
                Destroy(goSimDetailHunterTitle_);
                goSimDetailHunterTitle_ = null;
            }

            if (goHunterModel_ != null)
            {
                Destroy(goHunterModel_);
                goHunterModel_ = null;
            }

            playerInfo_ = null;
            hunterTitle_ = null;
            hunterModel_ = null;
        }
    }
}
