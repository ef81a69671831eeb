/*
 * Failure screen shown at the end of a battle. The static Create loads the "ResultFailure" prefab,
 * instantiates it and returns its ResultFailureView, or null if the prefab did not load. The
 * instance's Awake separately loads a title object and places it centred on the main 2D panel, and
 * OnDestroy destroys that title along with the view.
 */
using DRAROTEC;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
    /// <summary>
    /// リザルトの失敗画面
    /// </summary>
    public class ResultFailureView : MonoBehaviour
    {
        /// <summary>
        /// タイトル用のViewオブジェクト
        /// </summary>
        private GameObject titleView;

        /// <summary>
        /// 初期化
        /// </summary>
        void Awake()
        {
            string path = BattleResources.CommonModelPath("ResultFailureTitle");
            var request = SysResourceLoader.Load(path, SysResourceLoadType.Async);
            // The title lives on the UI panel rather than under this object, so it is destroyed
            // explicitly in OnDestroy.
            titleView = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, request.prefab);
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        void OnDestroy()
        {
            if (titleView != null)
            {
                GameObject.Destroy(titleView);
                titleView = null;
            }
        }

        //-------------------------------------------------------------------
        // 静的メソッド

        /// <summary>
        /// 生成
        /// </summary>
        public static ResultFailureView Create()
        {
            ResultFailureView view = null;
            string path = BattleResources.CommonModelPath("ResultFailure");
            var prefab = SysResourceLoader.Load(path, SysResourceLoadType.Async).prefab;
            // When the prefab is missing, nothing is instantiated and null is returned.
            if (prefab != null)
            {
                var go = Instantiate(prefab) as GameObject;
                view = go.GetComponent<ResultFailureView>();
            }
            return view;
        }
    }
}
