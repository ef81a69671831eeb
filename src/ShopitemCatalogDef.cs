/// <summary>
/// Five catalog IDs, each with the same name and value as a constant in ShopitemDef, for example
/// PRIZE_PACK_3 at 4002.
/// </summary>
public class ShopitemCatalogDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			CARD_CAPACITY_UP = 1000,
			RECOVER_STAMINA = 2000,
			RECOVER_POWER = 3000,
			PRIZE_PACK_3 = 4002,
			ORB_TORERU = 5000;
}
