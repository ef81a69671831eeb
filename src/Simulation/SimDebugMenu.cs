/*
 * Adds a "Simulation" entry to the global SysDebugMenu root and fills it with five child windows,
 * each built by another class's CreateDebugMenu. Initialize runs the build through the singleton
 * instance, and isInitialized_ stops a second call from adding the child windows again. When the
 * singleton is destroyed, OnSingletonDestroy removes the entry from the global root and drops the
 * window references.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    //デバッグメニュー管理クラス
    public class SimDebugMenu : SysSingletonBase<SimDebugMenu>
    {
        /// <summary>
        /// Handle returned when rootWindow_ is attached to the global root, kept so
        /// OnSingletonDestroy can remove exactly that entry.
        /// </summary>
        SysDebugMenuInfo rootInfo_;
		SysDebugMenuWindow rootWindow_;
		SysDebugMenuWindow locationWindow_;
		SysDebugMenuWindow talkWindow_;
        SysDebugMenuWindow lobirecWindow_;
		SysDebugMenuWindow socialPlatformWindow_;
        SysDebugMenuWindow urlMultiWindow_;
        bool isInitialized_;

        /// <summary>
        /// Exposes this instance's window so other code can attach more entries under "Simulation".
        /// </summary>
        public static SysDebugMenuWindow rootWindow
        {
            get { return instance.rootWindow_; }
        }

        //
        //デバッグメニューの作成
        public static void Initialize()
        {
            instance.initDebugMenu_();
        }

        private void initDebugMenu_()
        {
            // Set before the build so repeated Initialize calls return at once instead of adding
            // duplicate child windows.
            if(isInitialized_)
                return;
            isInitialized_ = true;
            //ウインドウ
            if(rootWindow_ == null)
            {
                rootWindow_  = new SysDebugMenuWindow();
                rootInfo_    = SysDebugMenu.rootWindow.AddChildWindow("Simulation", rootWindow_, null);
            }

            lobirecWindow_  = SimDebugMenuLobiRec.CreateDebugMenu();
            rootWindow_.AddChildWindow("Lobi Rec", lobirecWindow_, null);

            locationWindow_  = SysLocationManager.CreateDebugMenu();
            rootWindow_.AddChildWindow("位置情報サービス", locationWindow_, null);

            talkWindow_ = SimScenarioUtil.CreateDebugMenu();
            rootWindow_.AddChildWindow("会話テスト", talkWindow_, null);

			socialPlatformWindow_		= SimDebugMenuSocialPlatform.CreateDebugMenu();
			rootWindow_.AddChildWindow("ソーシャルプラットフォーム", socialPlatformWindow_, null);

            urlMultiWindow_ = SimSNSHandler.CreateDebugMenu();
            rootWindow_.AddChildWindow("URLマルチ", urlMultiWindow_, null);
        }

        //
        //シングルトン管理
        //  シーン遷移時にシングルトンオブジェクトが破棄されるため、
        //  それに伴い破棄
        //
        protected override void OnSingletonDestroy()
        {
            // The handle is removed only while both it and the global root still exist, so a
            // teardown after the global menu is gone skips the removal.
            if(rootInfo_ != null && SysDebugMenu.rootWindow != null)
                SysDebugMenu.rootWindow.Remove(rootInfo_);
            rootWindow_ = null;
            rootInfo_ = null;
            locationWindow_ = null;
            talkWindow_ = null;
			socialPlatformWindow_	= null;
            urlMultiWindow_ = null;
            // Called last, after the global entry is removed and the references are cleared.
            OnDestroy();
        }
    }
}
