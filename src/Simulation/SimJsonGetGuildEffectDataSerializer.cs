/*
 * Converts the guild-effect response between JSON text, a DRAROTEC SysJsonData tree and
 * SimJsonGetGuildEffectData. Deserialize parses the text and then reads the tree, and Serialize
 * builds the tree and then renders it. Reading picks out each key and checks it with
 * SysJsonUtil.Verify, and assigns it only when that check passes, so a rejected key keeps the
 * default from the field initializer. The nested effect object goes through
 * SimJsonGuildEffectDataSerializer in both directions.
 */
namespace Simulation {

/// <summary>
/// ギルド効果を取得
/// </summary>
public class SimJsonGetGuildEffectDataSerializer {
	public static SimJsonGetGuildEffectData Deserialize(string __jsonText) {
		var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( __jsonData );
	}

	public static string Serialize(SimJsonGetGuildEffectData __data) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	public static SimJsonGetGuildEffectData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		var __data = new SimJsonGetGuildEffectData();
		// true
		{
			var __value = __jsonData.Pickout( "res" );
			// res is the only key here that passes true as Verify's flag, and the bounds span the
			// whole double range. In the default unchecked context the int cast keeps the low 32
			// bits, so 4294967297 reads as 1.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildEffectData.res", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.res = (int)__value.GetLong();
			}
		}
		// エラー時のメッセージ
		{
			var __value = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildEffectData.msg", ref __value, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null ) ) {
				__data.msg = __value.GetString();
			}
		}
		// 1:okのほか、0:error
		{
			var __value = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildEffectData.stat", ref __value, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null ) ) {
				__data.stat = (int)__value.GetLong();
			}
		}
		// ギルド効果データ
		{
			var __value = __jsonData.Pickout( "guildEffectData" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildEffectData.guildEffectData", ref __value, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null ) ) {
				__data.guildEffectData = SimJsonGuildEffectDataSerializer.DeserializeJsonData( __value );
			}
		}
		// Called once, after every field block, and labelled with the type name, so a new field
		// needs its own Pickout block above this call.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetGuildEffectData", __jsonData );
		return __data;
	}

	/// <summary>
	/// Writes res, msg, stat and then the nested data, in the same order as DeserializeJsonData
	/// reads them.
	/// </summary>
	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGetGuildEffectData __data) {
		var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// true
		__jsonData["res"] = __data.res;
		// エラー時のメッセージ
		__jsonData["msg"] = __data.msg;
		// 1:okのほか、0:error
		__jsonData["stat"] = __data.stat;
		// ギルド効果データ
		__jsonData["guildEffectData"] = SimJsonGuildEffectDataSerializer.Serialize( __data.guildEffectData );
		return __jsonData;
	}
}
} // Simulation
