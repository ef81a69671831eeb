/// <summary>
/// Item IDs fall into two series, 10000001 to 10000005 for GOLD through COMPETITION_ITEM and
/// 20000001 to 20000006 for the rest, each series counting up by one.
/// </summary>
public class ItemDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			GOLD = 10000001,
			GEAR_RAINBOW = 10000002,
			HUNTER_MEDAL = 10000003,
			GEAR_SILVER = 10000004,
			COMPETITION_ITEM = 10000005,
			POT_STAMINA = 20000001,
			POT_POWER = 20000002,
			GACHA_PREMIUM = 20000003,
			KEY_GOLD = 20000004,
			KEY_PLATINUM = 20000005,
			ORB_DETACH = 20000006;
}
