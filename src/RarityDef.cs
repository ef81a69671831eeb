/// <summary>
/// Seven rarity constants, where each value is the digit in its name, so RARITY_1 is 1 and RARITY_7
/// is 7.
/// </summary>
public class RarityDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			RARITY_1 = 1,
			RARITY_2 = 2,
			RARITY_3 = 3,
			RARITY_4 = 4,
			RARITY_5 = 5,
			RARITY_6 = 6,
			RARITY_7 = 7;
}
