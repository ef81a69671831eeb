// Stand-in for the platform's sign-in and achievements service (Google Play Games): it never signs in,
// and an achievements report names the ids in the log and sends nothing.
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ソーシャルプラットフォーム(サインイン・実績)の窓口
	/// </summary>
	public class SocialPlatformManager : SysSingletonBase<SocialPlatformManager>
	{
		// サインイン済みか
		private bool isAuthenticated_ = false;

		public bool IsAuthenticated
		{
			get { return isAuthenticated_; }
		}

		// サインイン
		public void Auth()
		{
			SysDebug.Log("SocialPlatformManager: no sign-in service");
		}

		// サインアウト
		public void SignOut()
		{
			isAuthenticated_ = false;
		}

		// 実績画面表示
		public void ShowAchievementUI()
		{
			SysDebug.Log("SocialPlatformManager: achievements need sign-in");
		}

		// 実績リセット
		public void ResetAchievements()
		{
		}

		// 実績報告 (サインインしていなければ報告しない)
		public bool ReportAchievements(string[] achievementIds)
		{
			UnityEngine.Debug.Log("SocialPlatformManager: not signed in, achievements not reported: " + string.Join(",", achievementIds));
			return isAuthenticated_;
		}
	}
}
