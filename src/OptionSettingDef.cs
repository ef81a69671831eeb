/// <summary>
/// Three push notification setting IDs are numbered 1 to 3, and none uses zero, so an unset int
/// matches no setting.
/// </summary>
public class OptionSettingDef {
//==============================================
//開発用const定数
//定数値,コード,データベース間の整合性チェック用
//★Editor.Data.CShapeExporter.cs:19 で作られるファイル
//==============================================
		public const int
			PUSH_AP_FULL_RECOVER = 1,
			PUSH_BP_FULL_RECOVER = 2,
			PUSH_FRIEND_REQUEST = 3;
}
