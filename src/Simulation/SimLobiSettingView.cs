/*
 * Panel view that loads the settings prefab asynchronously while its sequence drives it. It then
 * instantiates the prefab centered and scaled on the view's panel and exposes the SimUILobiSetting
 * component for the window to bind to. cmdCreate runs over repeated calls: first it starts the
 * loads, then it polls until all are done. cmdRelease and OnDestroy share release_, which frees
 * both the instance and the loaded assets.
 */
using UnityEngine;

namespace Simulation
{
    public class SimLobiSettingView : SimPanelView
    {
        /// <summary>
        /// Num counts the resources and sizes requests_. Each entry before it indexes
        /// ResourceNames.
        /// </summary>
        enum ResourceType
        {
            LobiSetting,
            Num,
        }

        //  リソースリクエスト
        private DRAROTEC.SysResourceRequest[] requests_;

        //  インスタンス
        SimUILobiSetting lobiSetting_;
        public SimUILobiSetting lobiSetting { get { return lobiSetting_; } }

        //  リソース名
        private string[] ResourceNames =
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Lobi/SimLobiSetting_Launch.prefab",
        };

        //--------------------------------------------------------------------
        /**
        *   @fn     void cmdCreate()
        *   @brief  シーケンスにより実行されるVIEW生成。
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public override void cmdCreate()
        {
            switch ( phase )
            {
                //  リソースの読み込み。
                case 0:
                    // Phase 0 starts every load and moves on without waiting.
                    requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
                    for ( int i = 0; i < (int)ResourceType.Num; ++i )
                    {
                        requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async );
                    }

                    ++phase;
                    break;

                //  リソースの読み込みが終わり次第完了。
                case 1:
                    for ( int i = 0; i < (int)ResourceType.Num; ++i )
                    {
                        // Returns while any request is still pending, so this phase runs again on
                        // the next call.
                        if ( !requests_[i].isDone ) { return; }
                    }

                    // 生成
                    lobiSetting_ = DRAROTEC.SysUIPanelManager.Instantiate2d( panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.LobiSetting].prefab ).GetComponent<SimUILobiSetting>();
                    // Paints the buttons from the current settings before the view reports done.
                    lobiSetting_.Setup();

                    Done();
                    break;
            }
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void cmdRelease()
        *   @brief  シーケンスにより実行されるリソース解放。
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public override void cmdRelease()
        {
            release_();
            Done();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnDestroy()
        *   @brief  OnDestroy で呼び出される。
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void release_()
        *   @brief  破棄処理
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        protected void release_()
        {
            // The null checks make a second call a no-op, since both cmdRelease and OnDestroy call
            // this.
            if ( lobiSetting_ != null ) { Destroy( lobiSetting_.gameObject ); lobiSetting_ = null; }

            if ( requests_ != null )
            {
                for ( int i = 0; i < (int)ResourceType.Num; ++i )
                { requests_[i].UnloadAsset(); }
                requests_ = null;
            }
        }
    }
}
