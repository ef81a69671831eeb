/// <summary>
/// Mission condition kinds are the integers 0 to 8, and zero is MISSION_COND_INVALID, so an int
/// left at its default of zero reads as the invalid condition.
/// </summary>
public class MissionConditionDef {
//==============================================
//コードによる直接の参照は非推奨です
//開発用const定数
//定数値,コード,の整合性チェック用
//==============================================
		public const int
			MISSION_COND_INVALID = 0,
			MISSION_COND_QUEST = 1,
			MISSION_COND_WEEKDAY_QUEST = 2,
			MISSION_COND_GEAR_QUEST = 3,
			MISSION_COND_GACHA = 4,
			MISSION_COND_GEAR_MARGE = 5,
			MISSION_COND_COMPE = 6,
			MISSION_COND_ALL_DAILY = 7,
			MISSION_COND_FIRST_TIME = 8;
}
