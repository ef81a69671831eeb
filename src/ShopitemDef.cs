/// <summary>
/// Shop item IDs use 10, 20 and 30 for the first three, then thousands, with prize packs 1 to 3 at
/// 4000, 4001 and 4002.
/// </summary>
public class ShopitemDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			STAMINA_RECOVER_IMMEDIATE = 10,
			POWER_RECOVER_IMMEDIATE = 20,
			BATTLE_CONTINUE = 30,
			CARD_CAPACITY_UP = 1000,
			RECOVER_STAMINA = 2000,
			RECOVER_POWER = 3000,
			PRIZE_PACK_1 = 4000,
			PRIZE_PACK_2 = 4001,
			PRIZE_PACK_3 = 4002,
			ORB_TORERU = 5000;
}
