/*
 * Converts the other-guild response between JSON text, a SysJsonData tree and
 * SimJsonGetOtherGuildData. The text methods only wrap the tree methods: one parses and then
 * reads, the other builds and then renders. Each key is checked by SysJsonUtil.Verify and copied
 * only on success, so a failed key keeps its zero, empty or new-object default. Guild data is
 * delegated to SimJsonGuildDataSerializer.
 */
namespace Simulation {

/// <summary>
/// 他のギルド情報取得
/// </summary>
public class SimJsonGetOtherGuildDataSerializer {
	public static SimJsonGetOtherGuildData Deserialize(string __jsonText) {
		var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( __jsonData );
	}

	public static string Serialize(SimJsonGetOtherGuildData __data) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	public static SimJsonGetOtherGuildData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		var __data = new SimJsonGetOtherGuildData();
		// true
		{
			var __value = __jsonData.Pickout( "res" );
			// res alone passes true as Verify's flag. Its long is cast to int, and in the default
			// unchecked context that keeps only the low 32 bits.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetOtherGuildData.res", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.res = (int)__value.GetLong();
			}
		}
		// エラー時のメッセージ
		{
			var __value = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetOtherGuildData.msg", ref __value, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null ) ) {
				__data.msg = __value.GetString();
			}
		}
		// 1:okのほか、0:error
		{
			var __value = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetOtherGuildData.stat", ref __value, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null ) ) {
				__data.stat = (int)__value.GetLong();
			}
		}
		// ギルドデータ
		{
			var __value = __jsonData.Pickout( "guildData" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetOtherGuildData.guildData", ref __value, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null ) ) {
				__data.guildData = SimJsonGuildDataSerializer.DeserializeJsonData( __value );
			}
		}
		// Runs after every expected key has been picked out, and is labelled with the type name.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetOtherGuildData", __jsonData );
		return __data;
	}

	/// <summary>
	/// Writes res, msg, stat and guildData in the read order, and adds the guild as the SysJsonData
	/// tree that SimJsonGuildDataSerializer.SerializeJsonData returns.
	/// </summary>
	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGetOtherGuildData __data) {
		var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// true
		__jsonData["res"] = __data.res;
		// エラー時のメッセージ
		__jsonData["msg"] = __data.msg;
		// 1:okのほか、0:error
		__jsonData["stat"] = __data.stat;
		// ギルドデータ
		__jsonData["guildData"] = SimJsonGuildDataSerializer.SerializeJsonData( __data.guildData );
		return __jsonData;
	}
}
} // Simulation
