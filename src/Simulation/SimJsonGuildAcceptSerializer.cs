/*
 * Converts the accept-or-reject result between JSON text, a SysJsonData tree and
 * SimJsonGuildAccept, which carries only res, msg and stat. Deserialize parses and reads, and
 * Serialize builds and renders. Each key is assigned only when SysJsonUtil.Verify accepts it;
 * otherwise it keeps its zero or empty default.
 */
namespace Simulation {

/// <summary>
/// ギルドへの申請を許可/却下する
/// </summary>
public class SimJsonGuildAcceptSerializer {
	public static SimJsonGuildAccept Deserialize(string __jsonText) {
		var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( __jsonData );
	}

	public static string Serialize(SimJsonGuildAccept __data) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	public static SimJsonGuildAccept DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		var __data = new SimJsonGuildAccept();
		// true
		{
			var __value = __jsonData.Pickout( "res" );
			// res alone passes true as Verify's flag. Its long is cast to int, which keeps the low
			// 32 bits in the default unchecked context.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuildAccept.res", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.res = (int)__value.GetLong();
			}
		}
		// エラー時のメッセージ
		{
			var __value = __jsonData.Pickout( "msg" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuildAccept.msg", ref __value, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null ) ) {
				__data.msg = __value.GetString();
			}
		}
		// 1:okのほか、0:error
		{
			var __value = __jsonData.Pickout( "stat" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuildAccept.stat", ref __value, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null ) ) {
				__data.stat = (int)__value.GetLong();
			}
		}
		// Runs after the three keys are picked out, and is labelled with the type name.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGuildAccept", __jsonData );
		return __data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildAccept __data) {
		var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// true
		__jsonData["res"] = __data.res;
		// エラー時のメッセージ
		__jsonData["msg"] = __data.msg;
		// 1:okのほか、0:error
		__jsonData["stat"] = __data.stat;
		return __jsonData;
	}
}
} // Simulation
