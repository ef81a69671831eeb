/// <summary>
/// Four ticker IDs, 10000 to 10003, where each constant's name repeats its own value.
/// </summary>
public class MessageTickerDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			TICKER_10000 = 10000,
			TICKER_10001 = 10001,
			TICKER_10002 = 10002,
			TICKER_10003 = 10003;
}
