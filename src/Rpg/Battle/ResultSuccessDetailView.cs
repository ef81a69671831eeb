/*
 * Result detail panel that ranks hunters. UpdateRankInfo tints a rank slot's number and wall
 * sprites with the hunter's player color. For the local player only, it places an indicator under
 * that slot's placeholder. Taps on the button or the screen set public flags that other code
 * polls.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
    public class ResultSuccessDetailView : MonoBehaviour
    {
        /// <summary>
        /// One entry per rank slot, indexed by rankId.
        /// </summary>
        [System.Serializable]
        public class RankInfo
        {
            public UISprite number;
            public UISprite wall;
            public Transform placeHolder;
        };


        [SerializeField]
        private RankInfo[] rankInfos;

        // ボタン
        [SerializeField]
        private SimUIButton button;

        [SerializeField]
        private SimUIButton screen;

        /// <summary>
        /// Set by the Awake handlers and never cleared in this class.
        /// </summary>
        public bool onClick;
        public bool onClickScreen;

        //===============================================================================
        // プロパティ

        /// <summary>
        /// ボタン
        /// </summary>
        public SimUIButton Button { get { return button; } }

        //===============================================================================
        // Unityイベント

        /// <summary>
        /// 初期化
        /// </summary>
        void Awake()
        {
            // 閉じるボタンが押されたら
            if (button != null)
            {
                // The button number is ignored; any click sets the flag.
                button.onClick += (int buttonNo) =>
                {
                    onClick = true;
                };
            }

            // スクリーンがタッチされたら
            if (screen != null)
            {
                screen.onClick += (int screenNo) =>
                {
                    onClickScreen = true;
                };
            }
        }

        //===============================================================================
        // メソッド
        public void UpdateRankInfo(int rankId, Hunter hunter)
        {
            Color[] playerColors = BattleResources.Instance.playerColor;

            // Out-of-range rank ids are ignored.
            if (rankId >= 0 && rankId < rankInfos.Length)
            {
                RankInfo info = rankInfos[rankId];
                // hunter.Id indexes the player color table.
                Color color = playerColors[hunter.Id];

                // カラー変更
                info.number.color = color;
                info.wall.color = color;

                // プレイヤーのみ、自機マーキングを配置する
                if (hunter.Status.IsMyOwn)
                {
                    // Each call for the local player adds another indicator instance under the
                    // placeholder.
                    var indicatorPrefab = BattleResources.Instance.GetPrefab(BattleResources.UIModelPath("ResultSuccessDetailIndicator"));
                    if (indicatorPrefab != null)
                    {
                        indicatorPrefab.InstantiateAsChild(info.placeHolder);
                    }
                }
            }
        }
    }
}
