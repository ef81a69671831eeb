/*
 * Builds a debug menu that shows or resets achievements through SocialPlatformManager. A third
 * button rebuilds a child window with one button per configured achievement, and each of those
 * buttons reports its single uniq_id.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    public class SimDebugMenuSocialPlatform : SysSingletonBase<SimDebugMenuSocialPlatform>
    {

        public static SysDebugMenuWindow CreateDebugMenu()
        {
            var result = new SysDebugMenuWindow();

            result.AddButton("実績画面表示", (info) => {  SysSingletonBase<SocialPlatformManager>.instance.ShowAchievementUI(); }  );
            result.AddButton("実績リセット", (info) => {  SysSingletonBase<SocialPlatformManager>.instance.ResetAchievements(); }  );
			result.AddButton("実績リスト生成", (info) => {  UpdateAchievementMenu(result); }  );

            return result;
        }

		/// <summary>
		/// The child entry added by the last rebuild. It is kept so a new press replaces the old
		/// list instead of adding a second one.
		/// </summary>
		static SysDebugMenuInfo childWindow_ = null;
		static void UpdateAchievementMenu(SysDebugMenuWindow window)
		{
			if(childWindow_ != null)
				window.Remove(childWindow_);

			var achievementWindow = new SysDebugMenuWindow();
			foreach(var baseData in SimParamManager.jsonGameBaseData.socialAchievementBaseData)
			{
				// Each button's lambda captures its own copy of the entry, so it reports its own
				// id.
				var achievementData = baseData;
				achievementWindow.AddButton(achievementData.name, (info) => {
					var socialManager = SysSingletonBase<SocialPlatformManager>.instance as SocialPlatformManagerPotato;
					socialManager.ReportAchievements(new int[]{achievementData.uniq_id});
				 });
			}
			childWindow_ = window.AddChildWindow("実績解放...", achievementWindow);
		}
    }
}
