/*
 * Shows a scrolling row of hunter model cells, one per hunter in the first deck, and tracks which
 * hunter sits at the scroll center. Setup must run first to create the cells under the player
 * root. ModelSetup then gives the cells hunter ids, starting at the chosen hunter and wrapping
 * around, and loads each cell's model from the given deck. Each frame, Update reads the centered
 * cell's hunter id and flags whether the scroll has not yet settled on that cell.
 */
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
    public class SimUIEquipDetailHunters : MonoBehaviour
    {
        //設定
        private bool setup_ = false;
        //ハンター選択Id
        private int hunterId_;
        //ハンターIdとセンター番号変換表.
        private int[] modelId_ = new int[3];

        //モデルセットアップ.
        private bool setupModel_ = false;
       
        //スクロールの移動.
        private bool isScrollMove_;
        
        //プレイヤーの親用のトランスフォーム.
        [SerializeField]
        private Transform _trsPlayer;

        //ハンターのモデル.
        private List<SimUIDetailHunterModel> cellHunters_ = new List<SimUIDetailHunterModel>();

        //UICenter
        [SerializeField]
        private UICenterOnChild _centerOnChild;

        //UIScrollView
        [SerializeField]
        private UIScrollView _scrollView;

        public SimUIDetailHunterModel hunterModel
        {
            get
            {
                // Maps the hunter id to its cell through the id-to-cell table built in ModelSetup.
                return cellHunters_[modelId_[hunterId_]];
            }
        }
        
        public List<SimUIDetailHunterModel> huntersModel
        {
            get { return cellHunters_; }
        }
        
        public int centerHunterId
        {
            get { return hunterId_; }
        }

        public bool isScrollMove
        {
            get { return isScrollMove_; }
        }

        //構築.
        public void Setup(GameObject prefabCell)
        {
            // The cell count comes from deck 0's hunter list, whatever deck is later passed to
            // ModelSetup.
            for (int scrollIndex = 0; scrollIndex < SimParamManager.jsonDeckDatas[0].hunterData.Length; ++scrollIndex)
            {
                var cellHunter = prefabCell.InstantiateAsChild(_trsPlayer).GetComponent<SimUIDetailHunterModel>();
                cellHunters_.Add(cellHunter);
                cellHunters_[scrollIndex].InitRotation(true);
            }
            setup_ = true;
        }

        //モデル構築.
        public void ModelSetup(int deckNo, int hunterNo)
        {
            //ID.
            var id = hunterNo;
            //centerId.
            var centerId = 0;
            hunterId_ = id;
            foreach (var model in cellHunters_)
            {
                // Ids are assigned only once. For example, with 3 hunters and hunterNo 1, cells 0,
                // 1 and 2 get ids 1, 2 and 0, so modelId_[1]=0, modelId_[2]=1 and modelId_[0]=2.
                if (!setupModel_)
                {
                    model.hunterId = id;
                    model.InitRotation(true);
                    modelId_[id] = centerId++;
                }
                SimUIHunterModel hunterModel = model.GetHunterModel(SimDetailHunterPosition.Hunter);
                hunterModel.layerName = SimHunterUtil.GetCullingLayerName(0);
                hunterModel.Setup(SimParamManager.jsonDeckDatas[deckNo].hunterData[model.hunterId]);
                // Advances to the next hunter and wraps to 0 past the end of the deck's hunter
                // list.
                id++;
                if (SimParamManager.jsonDeckDatas[deckNo].hunterData.Length <= id)
                {
                    id = 0;
                }
            }
            setupModel_ = true;
            // Starts out as settled; the next Update recomputes this flag.
            isScrollMove_ = false;
        }

        //データ解放.
        public void releaseData_()
        {
            
        }

        //更新.
        public void Update()
        {
            // Nothing is tracked until Setup has built the cells.
            if (setup_ == false)
            {
                return;
            }
            var centerObject = _centerOnChild.centeredObject;
            // While no child is centered, hunterId_ keeps its previous value.
            if (centerObject == null)
            {
                return;
            }
            var cellHunter = centerObject.GetComponent<SimUIDetailHunterModel>();
            if (cellHunter == null)
            {
                return;
            }
            hunterId_ = cellHunter.hunterId;

            // Runs after hunterId_ is updated so the check uses the cell currently centered; it
            // relies on modelId_ having been filled by ModelSetup.
            CheckScrollMove();
        }

        //スクロールの移動かチェック.
        private void CheckScrollMove()
        {
            //IDからモデルを取得.
            var id = modelId_[hunterId_];
            // Adds the scroll view's x offset to the cell's local x. For example, a scroll at -200
            // and a cell at 180 give -20, which lies inside the open range (-50, 50) and counts as
            // settled.
            var position = _scrollView.transform.localPosition.x + cellHunters_[id].transform.localPosition.x;
            if (position < 50 && position > -50)
            {
                isScrollMove_ = false;
            }
            else
            {
                isScrollMove_ = true;
            }
        }
    }
}
