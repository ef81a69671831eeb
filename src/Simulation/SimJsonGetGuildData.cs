/*
 * Holds the GetGuildData reply: the guild, the caller's membership record and a list of building
 * IDs. It converts that reply between JSON and the object. DeserializeJsonData reads the status
 * keys, hands the two nested dictionaries to their own serializers and turns the ID list into an
 * int array. VerifyEmptyObject runs on the tree last. SerializeJsonData writes the keys back into
 * a new dictionary node, and Serialize and Deserialize add the text step.
 */
using System.Text;
using System.IO.Compression;
using DRAROTEC;

namespace Simulation
{
/// GetGuildData API用のデータ
public class SimJsonGetGuildData {

	public int							res;		// 成否(ステータス)
	public string						msg = string.Empty;
	public int							stat;		// 成否(ステータス)
	/// <summary>
	/// Starts as an empty object, and it is replaced only when the guildData key passes the
	/// Dictionary check.
	/// </summary>
	public SimJsonGuildData				guildData = new SimJsonGuildData();
	/// <summary>
	/// Like guildData, this starts as an empty object and is replaced only when its key passes the
	/// check.
	/// </summary>
	public SimJsonGuildMemberData		guildMemberData = new SimJsonGuildMemberData();
	public int[]						guildBuildings = new int[0];		// ギルドに設置した建築物IDの配列

} // SimJsonGetGuildData


/// GetGuildData API用のデータ変換ユーティリティ
public class SimJsonGetGuildDataSerializer {

	/// JSON ファイルを GetGuildData API用のデータに変換する.
	public static SimJsonGetGuildData Deserialize( string __jsonText ) {

		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jdata );
	}

	/// GetGuildData API用のデータに変換する.
	public static string	Serialize( SimJsonGetGuildData __data ) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// JSON データを GetGuildData API用のデータに変換する.
	public static SimJsonGetGuildData	DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {

		SimJsonGetGuildData	__obj = new SimJsonGetGuildData();
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.res", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				__obj.res = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.msg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.msg = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.stat", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				__obj.stat = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "guildData" );
			// When this check fails, guildData keeps the empty object set by the constructor.
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.guildData", ref __node, DRAROTEC.SysJsonType.Dictionary, false
													, double.MinValue, double.MaxValue ) ){
				__obj.guildData = SimJsonGuildDataSerializer.DeserializeJsonData( __node );
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "guildMemberData" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.guildMemberData", ref __node, DRAROTEC.SysJsonType.Dictionary, false
													, double.MinValue, double.MaxValue ) ){
				__obj.guildMemberData = SimJsonGuildMemberDataSerializer.DeserializeJsonData( __node );
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "guildBuildings" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetGuildData.guildBuildings", ref __node, DRAROTEC.SysJsonType.List, false
													, double.MinValue, double.MaxValue ) ){
				// Sized from the list's Count; an empty list gives an empty array.
				__obj.guildBuildings = new int[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					// Each ID is read with GetLong and cast to int, so a list [3, 7] becomes new
					// int[]{ 3, 7 }.
					__obj.guildBuildings[ i ] = (int)__node[ i ].GetLong();
				}
			}
		}
		// Called after all six keys have been through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetGuildData", __jsonData );
		return __obj;
	}

	/// JSON データを GetGuildData API用のデータに変換する.
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGetGuildData __data ) {

		DRAROTEC.SysJsonData	__jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		__jsonData[ "res" ] = __data.res;
		__jsonData[ "msg" ] = __data.msg;
		__jsonData[ "stat" ] = __data.stat;
		__jsonData[ "guildData" ] = SimJsonGuildDataSerializer.Serialize( __data.guildData );
		__jsonData[ "guildMemberData" ] = SimJsonGuildMemberDataSerializer.Serialize( __data.guildMemberData );
		// Each int ID is widened to long as it is appended. An empty array never touches the
		// guildBuildings key.
		foreach( long __node in __data.guildBuildings ){
			__jsonData[ "guildBuildings" ].Add( __node );
		}
		return __jsonData;
	}

} // SimJsonGetGuildDataSerializer

} // Simulation
