/*
 * Loads three prefabs asynchronously, then builds a centred appointment dialog and a scroll view
 * filled with ten text cells, and lets a caller mark one cell by index. cmdCreate is a two-phase
 * poll. Phase 0 starts every load. Phase 1 returns early on each call until all loads are done,
 * then instantiates the widgets. CreateLodgeScrollCell needs both requests_ and mLodgeScrollView
 * to be set, and Setup relies on the list that it fills. release_ destroys the two instantiated
 * roots and is called from both cmdRelease and OnDestroy.
 */
using System.Collections.Generic;

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ギルドロッジ詳細 じょぶ配属。
    /// </summary>
    public class SimGuildLodgeAppointmentView : SimPanelView
    {
        /// <summary>
        /// カレント情報へのアクセサ。
        /// </summary>
        public SimUIGuildLodgeAppointment info   {   get { return mLodge; }    }
        /// <summary>
        /// メンバーセルリストへのアクセサ。
        /// </summary>
        public List<SimUIGuildLodgeAppointmentCellText> memberCellList  {   get { return mLodgeCellList; }  }

        // ---- PRIVATE ---- //
        // GetResource（仮）
        private string[] ResourceNames = new string[]{
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimGuildLodgeAppointmentDialog.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimUIGuildLodgeScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Guild/Lodge/SimGuildLodgeAppointmentCellText.prefab",
        };

		private List<SimUIGuildLodgeAppointmentCellText> mLodgeCellList = new List<SimUIGuildLodgeAppointmentCellText>();

        /// <summary>
        /// Indexes into ResourceNames and requests_, with Num as the count, so the order of these
        /// entries must match the order of the paths.
        /// </summary>
        private enum ResourceType
        {
            Lodge,
            LodgeScrollView,
			LodgeCellText,
            Num,
        }
        // リソースローダ
        private SysResourceRequest[] requests_;
        private SimUIGuildLodgeAppointment mLodge;
        private SimUIScrollView mLodgeScrollView;
		// -------- //

        public override void cmdCreate()
        {
            switch (this.phase)
            {
                //初期化
                case 0:
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for(int i=0; i<(int)ResourceType.Num; i++)
                    {
                        // Every load is started in the same call, so the three requests progress
                        // together and phase 1 waits for the whole set.
                        requests_[i] = SysResourceLoader.Load(
                            ResourceNames[i], SysResourceLoadType.Async
                            );
                    }
                    phase++;
                    break;
                case 1:
                    // ビューのプレハブリソースロードが完了したか調べる
                    for(int i=0; i<(int)ResourceType.Num; i++)
                    {
                        // A single unfinished request makes the whole phase retry on a later call,
                        // so nothing is instantiated from a partial set.
                        if (!requests_[i].isDone)
                        {
                            return;
                        }
                    }

                    this.mLodge
                        = SysUIPanelManager.Instantiate2d(
                        this.panelId,   SysUIAnchorType.CenterScale,
                        this.requests_[(int)ResourceType.Lodge].prefab)
                        .GetComponent<SimUIGuildLodgeAppointment>();

                    this.mLodgeScrollView
                        = SysUIPanelManager.Instantiate2d(
                        this.panelId, SysUIAnchorType.CenterScale,
                        this.requests_[(int)ResourceType.LodgeScrollView].prefab)
                        .GetComponent<SimUIScrollView>();
                    // ビュー製作で表示物がちらつく対策
					SysTransformExtension.SetLocalPositionZ(this.mLodgeScrollView.scrollView.gameObject.transform, -1500);
					this.mLodgeScrollView.cellPadding = 10;
                    this.mLodgeScrollView.gameObject.SetActive(false);
					CreateLodgeScrollCell();
					this.mLodgeScrollView.gameObject.SetActive(true);

                    // Done is reached only after both widgets and all cells exist; until then each
                    // call stays in phase 1.
                    Done();
                    break;
            }
        }
        
        /// <summary>
        /// 表示。
        /// </summary>
        public override void cmdShow()
        {

            ///
            /// 固有の表示処理を記述する。
            ///
			
            //ビュー表示。
            SelfCommand(base.cmdShow, this.args);

            //完了
            Done();
        }

        public override void cmdRelease()
        {
            // release_ nulls each field after destroying it, so a later call from OnDestroy finds
            // nothing left to destroy.
            release_();
            Done();
        }

        /// <summary>
        /// 破棄。
        /// </summary>
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        protected void release_()
        {
            if (this.mLodge != null)
            {
                UnityEngine.Object.Destroy(this.mLodge.gameObject);
                this.mLodge = null;
            }
            if (this.mLodgeScrollView != null)
            {
                UnityEngine.Object.Destroy(this.mLodgeScrollView.gameObject);
                this.mLodgeScrollView = null;
            }
        }

        /// <summary> 現状はデーターを引き渡して無い為大雑把設定 </summary>
        /// <param name="classType"> 職業タイプ </param>
        public void Setup(int classType)
        {
            // 職業セットアップ
            for(int i=0; i<10; i++)
            {
                // Only the cell whose index equals classType gets the Appointment icon, and the
                // other cells are left as they are. For example, classType 3 changes only
                // mLodgeCellList[3], and a classType outside 0..9 changes no cell.
                if(i == classType)
                {
                    // 職業セット。
                    mLodgeCellList[i].iconType = SimGuildLodgeAppointmentIconType.Appointment;
                }
            }

        }

        /// <summary>
        /// Rebuilds the cells from scratch. It clears both the scroll view and the list, then
        /// creates ten cells as children of the scroll view. Cell i is labelled "Name"+i and gets
        /// buttonNo i, so a press on it reports i. The cell prefab request must already be done.
        /// </summary>
        public void CreateLodgeScrollCell()
        {
            mLodgeScrollView.ClearCells(true);
            mLodgeCellList.Clear();
			// モックアップの時は、一時的に10で作成
            for(int i = 0; i < 10; i ++)
            {
				// obj を作成し、コンポーネントを取得する。
				mLodgeCellList.Add(SysGameObjectExtension.InstantiateAsChild(
						requests_[(int)ResourceType.LodgeCellText].prefab, 
						mLodgeScrollView.transform).GetComponent<SimUIGuildLodgeAppointmentCellText>());
                // 名前と情報を設定
                mLodgeCellList[i].SetCell("Name"+ i,"info");
                // ボタンのタッチイベントを設定
                mLodgeCellList[i].button.buttonNo = i;
                // The scroll view registers the SimUICell component on the same object, not the
                // text cell component.
                SimUICell tOperCell = mLodgeCellList[i].GetComponent<SimUICell>();
                mLodgeScrollView.AddCell(tOperCell);
            }

            // The position reset and the anchoring to this panel run after every cell has been
            // added.
            mLodgeScrollView.ResetPosition();
            mLodgeScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
        }
    }
}
