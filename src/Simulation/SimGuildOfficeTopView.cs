/*
 * Builds the widgets of the guild office screen: the tab bar plus four dialogs (create, guild
 * search, friend search and my guild), each from a prefab loaded asynchronously. cmdCreate starts
 * all loads in INIT and polls in CREATE until every request is done. It then instantiates
 * everything under this panel, numbers the tab buttons and completes in DONE. The properties
 * expose the instances to the owning window, which decides visibility and wires the buttons.
 * Release unloads the loaded assets and destroys the instances; it runs from both cmdRelease and
 * OnDestroy.
 */
namespace Simulation
{
    using DRAROTEC;
    using UnityEngine;

    public class SimGuildOfficeTopView : SimPanelView
    {
        public SimGuildOfficeTab Tab
        {
            get
            {
                return (this.mTab);
            }
        }

        public SimGuildOfficeCreateDialog CreateDialog
        {
            get
            {
                return (this.mCreateDialog);
            }
        }

        public SimGuildOfficeSearchDialog SearchDialog
        {
            get
            {
                return (this.mSearchDialog);
            }
        }

        public SimGuildOfficeFriendSearchDialog FriendSearchDialog
        {
            get
            {
                return (this.mFriendSearchDialog);
            }
        }
        
        public SimUIGuildHallInfo MyGuildDialog
        {
		    get{return (this.mMyGuildDialog);}
        }

        /// <summary>
        /// 作成。
        /// </summary>
        public override void cmdCreate()
        {
            switch ((CommandCreatePhase)this.phase)
            {
                //初期化
                case CommandCreatePhase.INIT:
					this.mRequests = new SysResourceRequest[(int)ResourceType.SIZE_OF];
					for(int i=0; i<(int)ResourceType.SIZE_OF; i++)
					{
	                    // All five loads start in the same call; their order follows ResourceType,
	                    // which indexes RESOURCE_NAME_TABLE.
	                    this.mRequests[i] = DRAROTEC.SysResourceLoader.Load(
                            RESOURCE_NAME_TABLE[i],
                            DRAROTEC.SysResourceLoadType.Async
                            );
					}
					
                    phase = (int)CommandCreatePhase.CREATE;
                    break;

				case CommandCreatePhase.CREATE:
					for(int i=0; i<(int)ResourceType.SIZE_OF; i++)
					{
                        // One unfinished load returns early with phase unchanged, so instantiation
                        // waits for all five.
                        if (!this.mRequests[i].isDone)
	                    {
	                        return;
	                    }
					}
					
                    //タブビュー表示
                    this.mTab = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId
						, DRAROTEC.SysUIAnchorType.Top
						, this.mRequests[(int)ResourceType.TAB].prefab
						).GetComponent<SimGuildOfficeTab>();
					// タブのボタン番号を設定します
					{
					                    // Buttons are numbered 0, 1, 2 in array order. The
					                    // window's OnPressTab compares these numbers against
					                    // SimGuildOfficeTab.SimGuildOfficeTabType, so the prefab's
					                    // tab order must match that enum.
					                    int i = 0;
					                    foreach(SimGuildOfficeTabIcon cell in mTab.TabButton)
					                    {
					                        cell.Button.buttonNo = i;
					                        i++;
					                    }
					}
			
					//作成ダイアログビュー表示
					this.mCreateDialog = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId
						, DRAROTEC.SysUIAnchorType.Center
						, this.mRequests[(int)ResourceType.CREATE_GUILD_DIALOG].prefab
						).GetComponent<SimGuildOfficeCreateDialog>();
			
					//検索ダイアログビュー表示
					this.mSearchDialog = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId
						, DRAROTEC.SysUIAnchorType.Center
						, this.mRequests[(int)ResourceType.SEARCH_GUILD_DIALOG].prefab
						).GetComponent<SimGuildOfficeSearchDialog>();
			
					//検索ダイアログビュー表示
					this.mFriendSearchDialog = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId
						, DRAROTEC.SysUIAnchorType.Center
						, this.mRequests[(int)ResourceType.FRIEND_SEARCH_DIALOG].prefab
						).GetComponent<SimGuildOfficeFriendSearchDialog>();
			
					this.mMyGuildDialog = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId
						,DRAROTEC.SysUIAnchorType.CenterScale
						,this.mRequests[(int)ResourceType.MY_GUILD_DIALOG].prefab
						).GetComponent<SimUIGuildHallInfo>();

            		phase = (int)CommandCreatePhase.DONE;
                    break;
                //終了
                case CommandCreatePhase.DONE:
                    this.Done();
                    break;
            }
        }

        public override void cmdRelease()
        {
            Release();
            Done();
        }

        /// <summary>
        /// 破棄。
        /// </summary>
        protected override void OnDestroy()
        {
            Release();
            base.OnDestroy();
        }


        #region 内部メソッド
        /// <summary>
        /// 解放のためのメソッド
        /// </summary>
        protected void Release()
        {
			// Each released piece is nulled afterwards, so calling Release again finds nothing
			// left to unload or destroy.
			if(this.mRequests != null)
			{
				for(int i=0; i<(int)ResourceType.SIZE_OF; i++)
				{
					this.mRequests[i].UnloadAsset();
				}
	            this.mRequests = null;
			}

            if (this.mTab != null)
            {
                Destroy(this.mTab.gameObject);
                this.mTab = null;
            }

            if (this.mCreateDialog != null)
            {
                Destroy(this.mCreateDialog.gameObject);
                this.mCreateDialog = null;
            }

            if (this.mSearchDialog != null)
            {
                Destroy(this.mSearchDialog.gameObject);
                this.mSearchDialog = null;
            }

            if (this.mFriendSearchDialog != null)
            {
                Destroy(this.mFriendSearchDialog.gameObject);
                this.mFriendSearchDialog = null;
            }

            if (this.mMyGuildDialog != null)
            {
                Destroy(this.mMyGuildDialog.gameObject);
                this.mMyGuildDialog = null;
            }
        }
        #endregion
        #region インナークラス
        enum CommandCreatePhase
        {
            INIT,
            CREATE,
            DONE,
        }

        /// <summary>
        /// Indexes both mRequests and RESOURCE_NAME_TABLE; SIZE_OF is the count and sizes both
        /// arrays, so entries must stay in the same order as the paths.
        /// </summary>
        enum ResourceType
        {
            TAB,
            CREATE_GUILD_DIALOG,
            SEARCH_GUILD_DIALOG,
            FRIEND_SEARCH_DIALOG,
            MY_GUILD_DIALOG,
            
            SIZE_OF,
        }
        #endregion

        // フィールド
        private SysResourceRequest[] mRequests;
        private SimGuildOfficeTab mTab;
        private SimGuildOfficeCreateDialog mCreateDialog;
        private SimGuildOfficeSearchDialog mSearchDialog;
        private SimGuildOfficeFriendSearchDialog mFriendSearchDialog;
        private SimUIGuildHallInfo mMyGuildDialog;

        // 定数定義
        private string[] RESOURCE_NAME_TABLE = new string[(int)ResourceType.SIZE_OF]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/InformationOffice/SimGuildOfficeTab.prefab",                    // ギルド検索タブ
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/InformationOffice/SimGuildOfficeCreateDialog.prefab",           // ギルド作成ダイアログ
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/InformationOffice/SimGuildOfficeSearchDialog.prefab",            // ギルド検索ダイアログ
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/InformationOffice/SimGuildOfficeFriendSearchDialog.prefab",      // ギルド検索(フレンドID検索)ダイアログ
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Hall/SimGuildHallInfo.prefab" ,                                   // ギルド検索(マイギルド)ダイアログ
        };
    }
}
