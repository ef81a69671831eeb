/// <summary>
/// Hunter ranks run from 1 for B_5 up to 15 for S_1, as three letter grades of five steps each, so
/// every grade and step gets one integer.
/// </summary>
public class HunterRankDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			B_5 = 1,
			B_4 = 2,
			B_3 = 3,
			B_2 = 4,
			B_1 = 5,
			A_5 = 6,
			A_4 = 7,
			A_3 = 8,
			A_2 = 9,
			A_1 = 10,
			S_5 = 11,
			S_4 = 12,
			S_3 = 13,
			S_2 = 14,
			S_1 = 15;
}
