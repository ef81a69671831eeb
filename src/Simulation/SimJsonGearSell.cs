/*
 * Holds the GearSell reply, with the gold and medal gained, and converts it between JSON and the
 * object. DeserializeJsonData reads res, msg, stat, gold and medal in that order into a new
 * SimJsonGearSell. A key that fails its Verify check keeps its default, 0 or an empty string, and
 * VerifyEmptyObject runs on the tree afterwards. SerializeJsonData writes the same five keys back
 * into a new dictionary node, and Serialize turns that node into text.
 */
using System.Text;
using System.IO.Compression;
using DRAROTEC;

namespace Simulation
{
/// GearSell API用のデータ
public class SimJsonGearSell {

	public int							res;		// 成否(ステータス)
	public string						msg = string.Empty;
	public int							stat;		// 成否(ステータス)
	public int							gold;		// 獲得ゴールド
	public int							medal;		// 獲得メダル

} // SimJsonGearSell


/// GearSell API用のデータ変換ユーティリティ
public class SimJsonGearSellSerializer {

	/// JSON ファイルを GearSell API用のデータに変換する.
	public static SimJsonGearSell Deserialize( string __jsonText ) {

		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jdata );
	}

	/// GearSell API用のデータに変換する.
	public static string	Serialize( SimJsonGearSell __data ) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// JSON データを GearSell API用のデータに変換する.
	public static SimJsonGearSell	DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {

		// Defaults from the constructor stand for any key that is skipped, so a reply without gold
		// reads as 0 gold.
		SimJsonGearSell	__obj = new SimJsonGearSell();
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearSell.res", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				__obj.res = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearSell.msg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.msg = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearSell.stat", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				__obj.stat = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "gold" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearSell.gold", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				// Gold and medal arrive as longs and are cast to int, like res and stat.
				__obj.gold = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "medal" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearSell.medal", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				__obj.medal = (int)__node.GetLong();
			}
		}
		// Called only after all five keys have been through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGearSell", __jsonData );
		return __obj;
	}

	/// JSON データを GearSell API用のデータに変換する.
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGearSell __data ) {

		DRAROTEC.SysJsonData	__jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// The keys are written in the same order they are read, and each is copied straight from
		// its field with no checks.
		__jsonData[ "res" ] = __data.res;
		__jsonData[ "msg" ] = __data.msg;
		__jsonData[ "stat" ] = __data.stat;
		__jsonData[ "gold" ] = __data.gold;
		__jsonData[ "medal" ] = __data.medal;
		return __jsonData;
	}

} // SimJsonGearSellSerializer

} // Simulation
