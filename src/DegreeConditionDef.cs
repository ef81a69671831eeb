// Make sure this is synchronized with DegreeConditionDef.AchievementConditionType in siege.achievement.proto
public class DegreeConditionDef
{
	public const int DEGREE_COND_INVALID = 0;				// 不正条件
	/// <summary>
	/// Start is 1 and the world-clear code jumps to 100000.
	/// </summary>
	public const int DEGREE_COND_START = 1;					// クリア前画面表示可能
	
	// クエストをクリアした
	public const int DEGREE_COND_WORLD_CLEAR = 100000;	// xx世界をクリアした
}
