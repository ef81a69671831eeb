/*
 * Holds the GetDeckData reply, a status plus an array of decks, and converts it between JSON and
 * the object. DeserializeJsonData reads the status keys, then builds the deck array element by
 * element through SimJsonDeckDataSerializer. SerializeJsonData mirrors this by appending one
 * nested node per deck. Serialize and Deserialize wrap these two methods with text conversion.
 */
using System.Text;
using System.IO.Compression;
using DRAROTEC;

namespace Simulation
{
/// GetDeckData API用のデータ
public class SimJsonGetDeckData {

	public int							res;		// 成否(ステータス)
	public string						msg = string.Empty;
	public int							stat;		// 成否(ステータス)
	/// <summary>
	/// Starts as an empty array rather than null, so code that loops over it works even when the
	/// reply carried no decks.
	/// </summary>
	public SimJsonDeckData[]			deckData = new SimJsonDeckData[0];

} // SimJsonGetDeckData


/// GetDeckData API用のデータ変換ユーティリティ
public class SimJsonGetDeckDataSerializer {

	/// JSON ファイルを GetDeckData API用のデータに変換する.
	public static SimJsonGetDeckData Deserialize( string __jsonText ) {

		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jdata );
	}

	/// GetDeckData API用のデータに変換する.
	public static string	Serialize( SimJsonGetDeckData __data ) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// JSON データを GetDeckData API用のデータに変換する.
	public static SimJsonGetDeckData	DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {

		SimJsonGetDeckData	__obj = new SimJsonGetDeckData();
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetDeckData.res", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				__obj.res = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetDeckData.msg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.msg = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetDeckData.stat", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				__obj.stat = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "deckData" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetDeckData.deckData", ref __node, DRAROTEC.SysJsonType.List, true
													, double.MinValue, double.MaxValue ) ){
				// The array is sized from the list node's Count, so an empty list gives an empty
				// array rather than null.
				__obj.deckData = new SimJsonDeckData[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					// Elements are converted in index order, so deckData[i] matches list entry i.
					__obj.deckData[ i ] = SimJsonDeckDataSerializer.DeserializeJsonData( __node[ i ] );
				}
			}
		}
		// Runs after the four known keys have been through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetDeckData", __jsonData );
		return __obj;
	}

	/// JSON データを GetDeckData API用のデータに変換する.
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGetDeckData __data ) {

		DRAROTEC.SysJsonData	__jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		__jsonData[ "res" ] = __data.res;
		__jsonData[ "msg" ] = __data.msg;
		__jsonData[ "stat" ] = __data.stat;
		// The deckData key is only touched inside this loop, so with an empty array it is never
		// set. Each deck is appended as a nested node in array order.
		foreach( SimJsonDeckData __node in __data.deckData ){
			__jsonData[ "deckData" ].Add( SimJsonDeckDataSerializer.SerializeJsonData( __node ) );
		}
		return __jsonData;
	}

} // SimJsonGetDeckDataSerializer

} // Simulation
