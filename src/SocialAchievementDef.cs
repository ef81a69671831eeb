/// <summary>
/// Achievement IDs are 10000 plus the chapter number for chapter clears, and 20000 plus (level
/// minus 10) divided by 10 for level thresholds, so LEVEL50_OVER is 20000 + 4 = 20004.
/// </summary>
public class SocialAchievementDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			CHAPTER1_CLEAR = 10001,
			CHAPTER2_CLEAR = 10002,
			CHAPTER3_CLEAR = 10003,
			CHAPTER4_CLEAR = 10004,
			CHAPTER5_CLEAR = 10005,
			CHAPTER6_CLEAR = 10006,
			LEVEL20_OVER = 20001,
			LEVEL30_OVER = 20002,
			LEVEL40_OVER = 20003,
			LEVEL50_OVER = 20004,
			LEVEL60_OVER = 20005,
			LEVEL70_OVER = 20006,
			LEVEL80_OVER = 20007,
			LEVEL90_OVER = 20008,
			LEVEL100_OVER = 20009;
}
