/*
 * Converts the guild-member response between JSON text, a SysJsonData tree and
 * SimJsonGetGuildMemberData. Deserialize parses the text and defers to DeserializeJsonData, and
 * Serialize builds the tree with SerializeJsonData and renders it. Each key is picked out and
 * checked by SysJsonUtil.Verify before it is assigned, so a rejected key leaves the initializer
 * default in place. The two nested objects pass through SimJsonGuildMemberDataSerializer and
 * SimJsonPlayerDataSerializer in both directions.
 */
namespace Simulation {

/// <summary>
/// ギルドメンバー情報を取得
/// </summary>
public class SimJsonGetGuildMemberDataSerializer {
	public static SimJsonGetGuildMemberData Deserialize(string __jsonText) {
		var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( __jsonData );
	}

	public static string Serialize(SimJsonGetGuildMemberData __data) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	public static SimJsonGetGuildMemberData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		var __data = new SimJsonGetGuildMemberData();
		// true
		{
			var __value = __jsonData.Pickout( "res" );
			// Only res passes true as Verify's flag, while msg, stat and both nested objects pass
			// false. In the default unchecked context the int cast keeps only the low 32 bits of
			// the long.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildMemberData.res", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.res = (int)__value.GetLong();
			}
		}
		// エラー時のメッセージ
		{
			var __value = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildMemberData.msg", ref __value, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null ) ) {
				__data.msg = __value.GetString();
			}
		}
		// 1:okのほか、0:error
		{
			var __value = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildMemberData.stat", ref __value, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null ) ) {
				__data.stat = (int)__value.GetLong();
			}
		}
		// メンバーギルド情報
		{
			var __value = __jsonData.Pickout( "guildMemberData" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildMemberData.guildMemberData", ref __value, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null ) ) {
				__data.guildMemberData = SimJsonGuildMemberDataSerializer.DeserializeJsonData( __value );
			}
		}
		// プレイヤーデータ
		{
			var __value = __jsonData.Pickout( "playerData" );
			// When playerData fails the Dictionary check, the field keeps its initial empty
			// SimJsonPlayerData and does not become null.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildMemberData.playerData", ref __value, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null ) ) {
				__data.playerData = SimJsonPlayerDataSerializer.DeserializeJsonData( __value );
			}
		}
		// Runs once, after all blocks, and is labelled with the type name, so a new key needs its
		// Pickout block placed before this call.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetGuildMemberData", __jsonData );
		return __data;
	}

	/// <summary>
	/// Writes the keys in the same order as they are read: res, msg, stat, guildMemberData,
	/// playerData.
	/// </summary>
	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGetGuildMemberData __data) {
		var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// true
		__jsonData["res"] = __data.res;
		// エラー時のメッセージ
		__jsonData["msg"] = __data.msg;
		// 1:okのほか、0:error
		__jsonData["stat"] = __data.stat;
		// メンバーギルド情報
		__jsonData["guildMemberData"] = SimJsonGuildMemberDataSerializer.Serialize( __data.guildMemberData );
		// プレイヤーデータ
		__jsonData["playerData"] = SimJsonPlayerDataSerializer.Serialize( __data.playerData );
		return __jsonData;
	}
}
} // Simulation
