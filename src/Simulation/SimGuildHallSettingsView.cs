/*
 * Loads the guild hall settings prefab over two polled cmdCreate phases and instantiates it. On
 * show, it fills the prefab from SimParamManager.guildManager.guildData: the name and comment
 * fields, plus the policy and join popups. Each popup's item list is rebuilt from text keys, and
 * an onChange handler copies the selected item into the label on the same object. release_
 * destroys the instance from cmdRelease or OnDestroy.
 */
using DRAROTEC;
using UnityEngine;


namespace Simulation
{
	public class SimGuildHallSettingsView : SimPanelView
	{
        // リソースタイプ
        private enum ResourceType
        {
            HallSettings,       // ギルド集会所設定情報
			
            Num			// 要素数
        }

		// リソース要求
		private SysResourceRequest[] requests_ = null;


        // GUI関連
        private SimUIGuildHallSettings mInfo = null;


		// 使用リソース情報(SimGuildHallSettingsView用)
		private string[] ResourceNames = new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallSettings.prefab"
		};


        /// <summary>
        /// 集会所情報プロパティ
        /// </summary>
        public SimUIGuildHallSettings info
        {
            get { return mInfo; }
        }

		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					requests_ [num] = SysResourceLoader.Load (ResourceNames [num], SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					if (!requests_ [num].isDone) {
						return;
					}
				}

                mInfo = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale,
                    requests_[(int)ResourceType.HallSettings].prefab).GetComponent<SimUIGuildHallSettings>();

				Done ();
				break;
			}
		}

        public override void cmdShow() 
        {
            // 集会所設定情報の設定
            Setup();

            SelfCommand(base.cmdShow, args);
		    Done();
        }

		public override void cmdRelease()
		{
            release_();

            Done();
        }

        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        protected void release_()
        {
            if (mInfo != null)
            {
                Destroy(mInfo.gameObject);
                mInfo = null;
            }
        }

        /// <summary>
        /// 集会所設定情報のセットアップ
        /// </summary>
        private void Setup()
        {
            SimJsonGuildData tGuildData = SimParamManager.guildManager.guildData;
            mInfo.GuildName.value = tGuildData.guildName;
            mInfo.GuildComment.value = tGuildData.guildComment;

            UILabel tGuildPolicyLabel = mInfo.GuildPolicy.GetComponent<UILabel>();
            // The text key suffix is guildType itself, and it matches the item keys numbered 1 to
            // 3 that are added below.
            tGuildPolicyLabel.text = SysTextData.GetText("guild_office_create_guild_policy_type_" + tGuildData.guildType);
            // The items are cleared before refilling so that a repeated show does not duplicate
            // them.
            mInfo.GuildPolicy.items.Clear();

            for(int i = 1; i < 4; i++)
            {
                string tItemText = SysTextData.GetText("guild_office_create_guild_policy_type_" + i);
                mInfo.GuildPolicy.items.Add(tItemText);
            }

            // オプションが変更された事を確かめる
            EventDelegate.Add(mInfo.GuildPolicy.onChange, delegate ()
            {
                UILabel gron = mInfo.GuildPolicy.GetComponent<UILabel>();
                gron.text = mInfo.GuildPolicy.value;
            });

            UILabel tGuildJoinLabel = mInfo.GuildJoin.GetComponent<UILabel>();
            // The join key suffix is guildOfferType plus one, so offer type 0 reads the key ending
            // in _1.
            tGuildJoinLabel.text = SysTextData.GetText("guild_office_create_guild_join_system_type_" + (tGuildData.guildOfferType + 1));
            mInfo.GuildJoin.items.Clear();

            // Adds two items, using key suffixes 1 and 2.
            for(int i = 0; i < 2; i++)
            {
                string tItemText = SysTextData.GetText("guild_office_create_guild_join_system_type_" + (i + 1));
                mInfo.GuildJoin.items.Add(tItemText);
            }

            // オプションが変更された事を確かめる
            EventDelegate.Add(mInfo.GuildJoin.onChange, delegate ()
            {
                UILabel gron = mInfo.GuildJoin.GetComponent<UILabel>();
                gron.text = mInfo.GuildJoin.value;
            });
        }
    }
}
