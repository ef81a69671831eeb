/*
 * Draws the orb strengthening screen from three prefabs: a status panel for the orb, a panel of
 * required souls and a start button. cmdCreate loads the assets, waits for them, fills each part
 * from the orb and the base data for its next level, and enables the button only when the
 * requirements are met. UpdateView repeats that check for a changed orb after creation. release_
 * destroys the three parts and runs from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// オーブ強化画面の描画クラス
    /// </summary>
    public class SimOrbStrengthView : SimPanelView
    {
        /// <summary>
        /// リソース区分値。
        /// </summary>
        private enum ResourceType
        {
            OrbStatus,        // オーブステータス画面
            Soul,          // 強化用ソウル
            Button,        // ボタン
            Num,            // 総数。
        }

        // リソース定義
        private string[] ResourceNames = new string[(int)ResourceType.Num]
        {
        "Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimEquipOrbStrengthen.prefab"
        ,"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/SimEquipIndicateMaterialSoul.prefab"
        ,"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipStrengthenBtn.prefab"
        };

        // データ
        SimJsonOrbData orbData_;
        int level_;
        SysResourceRequest[] requests_;
        SimUIOrbStrengthStatus orbStrength_;
        SimUIArousalSoul needSoul_;
        SimUIEquipStrengthBtn strengthButton_;

        public SimOrbStrengthView(SimJsonOrbData orbData, int level)
        {
            orbData_ = orbData;
            level_ = level;
        }

        public SimUIOrbStrengthStatus orbStrength { get { return orbStrength_; } }
        public SimUIArousalSoul needSoul { get { return needSoul_; } }
        public SimUIEquipStrengthBtn strengthButton { get { return strengthButton_; } }

        /// <summary>
        /// Viewの更新
        /// </summary>
        /// <param name="orbData"></param>
        public void UpdateView(SimJsonOrbData orbData)
        {
            orbData_ = orbData;
            // UpdateView needs cmdCreate to have finished, because needSoul_ and strengthButton
            // are created there. Requirements come from the base data for level + 1, so an orb at
            // level 3 is checked against the level 4 entry.
            var nextLevelData = SimBaseDataUtil.GetLevelBaseData(SimBaseDataUtil.GetBaseData(orbData_), orbData_.level + 1);
            // The start button needs both the recipe check and the gold check to pass and a gold
            // cost above zero. A level entry with 0 gold keeps the button disabled even when both
            // checks pass.
            strengthButton.strStartButton.isEnable = needSoul_.CheckRecipe(nextLevelData.recipe, nextLevelData.level) && needSoul_.CheckNeedGold(nextLevelData.gold, nextLevelData.level)&&nextLevelData.gold>0;
            needSoul_.Setup(nextLevelData.recipe, orbData_.id, nextLevelData.level);
        }

        /// <summary>
        /// コマンド：生成。
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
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
                        // Returns until every requested asset has finished loading, keeping phase
                        // at 1.
                        if (!requests_[i].isDone) return;
                    }

                    orbStrength_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.OrbStatus].prefab).GetComponent<SimUIOrbStrengthStatus>();
                    orbStrength_.Setup(orbData_);

                    var nextLevelData = SimBaseDataUtil.GetLevelBaseData(SimBaseDataUtil.GetBaseData(orbData_), orbData_.level + 1);
                    needSoul_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.Soul].prefab).GetComponent<SimUIArousalSoul>();
                    // 必要なソウル設定
                    needSoul_.Setup(nextLevelData.recipe, orbData_.id, nextLevelData.level);

                    strengthButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.Button].prefab).GetComponent<SimUIEquipStrengthBtn>();
                    strengthButton_.strStartButton.isEnable = needSoul_.CheckRecipe(nextLevelData.recipe, nextLevelData.level) && needSoul_.CheckNeedGold(nextLevelData.gold, nextLevelData.level)&&nextLevelData.gold>0;


                    Done();
                    break;
            }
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
            // Each part is destroyed and set to null, so a second call from OnDestroy after
            // cmdRelease skips it.
            if (orbStrength_ != null)
            {
                GameObject.Destroy(orbStrength_.gameObject);
                orbStrength_ = null;
            }
            if (needSoul_ != null)
            {
                GameObject.Destroy(needSoul_.gameObject);
                needSoul_ = null;
            }
            if (strengthButton_ != null)
            {
                GameObject.Destroy(strengthButton_.gameObject);
                strengthButton_ = null;
            }
        }
    }

}
