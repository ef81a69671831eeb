/*
 * Holds the GearMerge reply and converts it both ways between JSON text, the SysJsonData tree and
 * the object. Deserialize parses the text and hands the tree to DeserializeJsonData. That method
 * reads each known key in turn into a fresh SimJsonGearMerge, then calls VerifyEmptyObject on the
 * tree. Serialize goes the other way through SerializeJsonData. The nested gear object is passed
 * to SimJsonGearDataSerializer in both directions, so its layout is defined there.
 */
using System.Text;
using System.IO.Compression;
using DRAROTEC;

namespace Simulation
{
/// GearMerge API用のデータ
public class SimJsonGearMerge {

	public int							res;		// 成否(ステータス)
	public string						msg = string.Empty;
	public int							stat;		// 成否(ステータス)
	public string						message = string.Empty;
	/// <summary>
	/// Read from the isGreate key as a bool; the field keeps false when that key fails its check.
	/// </summary>
	public bool							isGreate;
	public SimJsonGearData				gear = new SimJsonGearData();

} // SimJsonGearMerge


/// GearMerge API用のデータ変換ユーティリティ
public class SimJsonGearMergeSerializer {

	/// JSON ファイルを GearMerge API用のデータに変換する.
	public static SimJsonGearMerge Deserialize( string __jsonText ) {

		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jdata );
	}

	/// GearMerge API用のデータに変換する.
	public static string	Serialize( SimJsonGearMerge __data ) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// JSON データを GearMerge API用のデータに変換する.
	public static SimJsonGearMerge	DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {

		// Starting from a new object means any key that fails its Verify check leaves its field at
		// the default: 0, false, an empty string or an empty gear object.
		SimJsonGearMerge	__obj = new SimJsonGearMerge();
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.res", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				// The value comes out of the tree as a long and is narrowed to int with a cast.
				__obj.res = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.msg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.msg = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.stat", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				__obj.stat = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "isGreate" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.isGreate", ref __node, DRAROTEC.SysJsonType.Bool, true
													, double.MinValue, double.MaxValue ) ){
				__obj.isGreate = __node.GetBool();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "message" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.message", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.message = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "gear" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGearMerge.gear", ref __node, DRAROTEC.SysJsonType.Dictionary, true
													, double.MinValue, double.MaxValue ) ){
				// The default gear object is replaced only when the node passes the Dictionary
				// check, and the gear serializer builds the new one.
				__obj.gear = SimJsonGearDataSerializer.DeserializeJsonData( __node );
			}
		}
		// Runs last, after every known key has gone through Pickout, so it sees the tree as those
		// calls left it.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGearMerge", __jsonData );
		return __obj;
	}

	/// JSON データを GearMerge API用のデータに変換する.
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGearMerge __data ) {

		DRAROTEC.SysJsonData	__jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		__jsonData[ "res" ] = __data.res;
		__jsonData[ "msg" ] = __data.msg;
		__jsonData[ "stat" ] = __data.stat;
		__jsonData[ "isGreate" ] = __data.isGreate;
		__jsonData[ "message" ] = __data.message;
		// The gear is written as a nested node built by the gear serializer, the counterpart of
		// the read in DeserializeJsonData.
		__jsonData[ "gear" ] = SimJsonGearDataSerializer.SerializeJsonData( __data.gear );
		return __jsonData;
	}

} // SimJsonGearMergeSerializer

} // Simulation
