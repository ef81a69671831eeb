/*
 * Builds the soul menu view: a scroll view holding two text cells. cmdCreate goes through phases 0
 * to 3: it starts async loads of both prefabs, waits for all of them, instantiates the scroll view
 * and cells, anchors the scroll view and resets its position. release_ destroys the scroll view,
 * unloads the loaded assets, clears the cell list and resets isCreated_. It runs from both
 * cmdRelease and OnDestroy, so a later cmdCreate builds everything again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// ソウルメニューの見た目
    /// </summary>
    public class SimSoulView : SimPanelView
    {
        /// <summary>
        /// リソースの種類
        /// </summary>
        private enum ResourceType
        {
            /// <summary>
            /// スクロールビュー
            /// </summary>
            ScrollView = 0,
            /// <summary>
            /// セル
            /// </summary>
            Cell = 1,

            /// <summary>
            /// リソースの数
            /// </summary>
            Num = 2,
        };

        /// <summary>
        /// リソースのリスト
        /// </summary>
        string[] ResourceNames = new string[(int)ResourceType.Num] {
            "Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab"
        };

        // リソースについて
        private DRAROTEC.SysResourceRequest[] requests_;
        // 生成したかのチェック
        private bool isCreated_ = false;
        // インスタンスの格納する場所
        private GameObject goScrollView_ = null;
        // スクロールビューのコンポーネント
        private SimUIScrollView scrollView_ = null;
        // セルのリスト
        private List<SimUICellText> cells_ = new List<SimUICellText>();
        
        /// <summary>
        /// セルのリストプロパティ
        /// </summary>
        public List<SimUICellText> cells { get { return cells_; } }
        /// <summary>
        /// スクロールビュープロパティ
        /// </summary>
        public SimUIScrollView scrollView { get { return scrollView_; } } 

        /// <summary>
        /// リソースの生成
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase) {
                    // リソース生成開始
                case 0:
                    // A second cmdCreate without a release in between finishes at once and builds
                    // nothing new.
                    if (isCreated_) {
                        Done(null);
                        return;
                    }
                    isCreated_ = true;

                    // One request per ResourceNames entry, indexed by ResourceType.
                    requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
                    for (int i=0; i<(int)ResourceType.Num; ++i) {
                        requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
                    }
                    phase++;
                    break;

                    // リソース取得終了待ち
                case 1:
                    // Returns with phase still 1 until every request reports done.
                    for (int i=0; i<(int)ResourceType.Num; ++i) {
                        if (!requests_[i].isDone) return;
                    }

                    // スクロールビューの生成
                    goScrollView_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab);
                    scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

                    // Makes two cells, i = 0 and 1. Each label key is "equip_" plus the
                    // lower-cased SimSoulCelltype name for i, and the button number i is the value
                    // that SimSoulWindow.OnClickCell switches on.
                    for (int i = 0; i < 2; ++i ) {
                        SimUICellText cell = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICellText>();
                        cell.labelText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimSoulCelltype)i).ToString().ToLower());
                        cell.labelNonActiveText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimSoulCelltype)i).ToString().ToLower());
                        cell.labelComingSoonText.text = DRAROTEC.SysTextData.GetText("equip_" + ((SimSoulCelltype)i).ToString().ToLower());
                        cell.isIconType = false;
                        cell.soulIconType = (SimSoulCellTextIconType) i;
                        cell.button.buttonNo = i;
                        scrollView_.AddCell(cell);
                        cells_.Add(cell);
                    }
                    phase++;
                    break;

                    // スクロールビューのアンカー設定
                case 2:
                    // Anchoring runs in its own phase, one call after the objects are
                    // instantiated.
                    scrollView_.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal);
                    phase++;
                    break;

                    // スクロールビュー位置初期化
                case 3:
                    scrollView_.ResetPosition();
                    Done(null);
                    break;
            }
        }

        /// <summary>
        /// 表示
        /// </summary>
        public override void cmdShow()
        {
            SelfCommand(base.cmdShow, args);
            Done(null);
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public override void cmdRelease()
        {
            release_();
            Done(null);
        }

        /// <summary>
        /// 破棄
        /// </summary>
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        /// <summary>
        /// 解除処理
        /// </summary>
        protected void release_()
        {
            // The null checks let release_ run from both cmdRelease and OnDestroy; a second call
            // finds nothing left to free.
            if (goScrollView_ != null) {
                Object.Destroy(goScrollView_);
                goScrollView_ = null;
            }

            if (requests_ != null) {
                for (int i=0; i<(int)ResourceType.Num; ++i) {
                    requests_[i].UnloadAsset();
                }
                requests_ = null;
            }
            // The cells are not destroyed one by one here; only the list is emptied.
            cells_.Clear();
            isCreated_ = false;
        }

    }
}
