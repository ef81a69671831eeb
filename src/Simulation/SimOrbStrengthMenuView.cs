/*
 * Builds the orb strengthening menu: a scroll view that holds one text cell per SimOrbStrCellType
 * value, loaded from two prefabs. cmdCreate loads both assets, waits until they are loaded, then
 * instantiates and labels the cells, and anchors and resets the scroll view on later steps. The
 * cells and scrollView properties expose the result to the owning window. release_ tears
 * everything down and resets isCreated_, and runs from both cmdRelease and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// オーブ強化メニュービュー
    /// </summary>
    public class SimOrbStrengthMenuView : SimPanelView
    {
        /// <summary>
        /// リソース区分値
        /// </summary>
        private enum ResourceType
        {
            ScrollView, // スクロールビュー
            Cell,       // セル
            Num,        // 総数
        }

        // リソース定義
        private string[] ResourceNames = new string[(int)ResourceType.Num]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab"
            ,"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab"
        };

        // データ
        SysResourceRequest[] requests_;

        bool isCreated_ = false;
        GameObject goScrollView_;
        SimUIScrollView scrollView_;
        List<SimUICellText> cells_ = new List<SimUICellText>();

        public List<SimUICellText> cells { get { return cells_; } }
        public SimUIScrollView scrollView { get { return scrollView_; } }

        /// <summary>
        /// コマンド：生成。
        /// </summary>
        public override void cmdCreate()
        {

            switch (phase)
            {
                case 0:
                    // A second create after a successful one finishes at once. release_ clears the
                    // flag so that creation can run again.
                    if (isCreated_)
                    {
                        Done();
                        return;
                    }
                    isCreated_ = true;
                    requests_ = new SysResourceRequest[(int)ResourceType.Num];
                    for (int i = 0; i < (int)ResourceType.Num; ++i)
                    {
                        requests_[i] = SysResourceLoader.Load(ResourceNames[i]);
                    }
                    phase++;
                    break;
                case 1:
                    for (int i = 0; i < (int)ResourceType.Num; ++i)
                    {
                        // Checks every request on each step and returns until all of them have
                        // finished loading.
                        if (!requests_[i].isDone) return;
                    }

                    goScrollView_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

                    //セルの生成
                    for (int i = 0; i < (int)SimOrbStrCellType.Num; i++)
                    {
                        var cell = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellText>();
                        // Label keys are "equip_" plus the lowercased enum name, so a value named
                        // Abc would read the key equip_abc. The same text goes into the active,
                        // inactive and coming-soon labels.
                        cell.labelText.text = SysTextData.GetText("equip_" + ((SimOrbStrCellType)i).ToString().ToLower());
                        cell.labelNonActiveText.text = SysTextData.GetText("equip_" + ((SimOrbStrCellType)i).ToString().ToLower());
                        cell.labelComingSoonText.text = SysTextData.GetText("equip_" + ((SimOrbStrCellType)i).ToString().ToLower());
                        cell.isIconType = false;
                        // The icon type is cast from the same index i, so icon type value i is
                        // paired with cell type value i.
                        cell.orbStrengthIconType = (SimOrbStrengthCellTextIconType)i;

                        // buttonNo is the cell's position. The menu window's click handler
                        // switches on it, and the window also uses the same position to index its
                        // menuId table.
                        cell.button.buttonNo = i;

                        scrollView_.AddCell(cell);
                        cells_.Add(cell);
                    }
                    phase++;
                    break;
                case 2:
                    scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
                    phase++;
                    break;
                case 3:
                    scrollView_.ResetPosition();
                    Done();
                    break;
            }
        }

        /// <summary>
        /// コマンド：ビューを表示。
        /// </summary>
        public override void cmdShow()
        {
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

        /// <summary>
        /// The null checks mean a second call, such as OnDestroy after cmdRelease, skips the scroll
        /// view and the requests. It then only clears the already empty list and resets the flag.
        /// </summary>
        protected void release_()
        {
            if (goScrollView_ != null)
            {
                GameObject.Destroy(goScrollView_);
                goScrollView_ = null;
            }

            if (requests_ != null)
            {
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }

            cells_.Clear();
            isCreated_ = false;
        }
    }
}
