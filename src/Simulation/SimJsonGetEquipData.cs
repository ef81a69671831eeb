/*
 * Holds the GetEquipData reply: gear, orbs, souls, orb recipes, a tutorial gear ID and a merge
 * message. It converts that reply between JSON and the object. DeserializeJsonData reads the
 * status keys, then fills each of the four arrays from a list node by handing every element to
 * that type's serializer. It then reads the two trailing scalars and runs VerifyEmptyObject.
 * SerializeJsonData writes the same keys, appending list entries one by one. Serialize and
 * Deserialize add the text step on each side.
 */
using System.Text;
using System.IO.Compression;
using DRAROTEC;

namespace Simulation
{
/// GetEquipData API用のデータ
public class SimJsonGetEquipData {

	public int							res;		// 成否(ステータス)
	public string						msg = string.Empty;
	public int							stat;		// 成否(ステータス)
	/// <summary>
	/// Each of the four arrays starts empty rather than null and is replaced only if its key passes
	/// the List check.
	/// </summary>
	public SimJsonGearData[]			gear = new SimJsonGearData[0];
	public SimJsonOrbData[]				orb = new SimJsonOrbData[0];
	public SimJsonSoulData[]			soul = new SimJsonSoulData[0];
	public SimJsonOrbRecipeData[]		orbRecipe = new SimJsonOrbRecipeData[0];
	public long							tutorialGearUniqueId;		// チュートリアルで渡した装備のユニークID（SSRorbの合成を始める時はnull）
	/// <summary>
	/// Read from the gearMergeMsg key; it stays an empty string if that key fails its check.
	/// </summary>
	public string						gearMergeMsg = string.Empty;

} // SimJsonGetEquipData


/// GetEquipData API用のデータ変換ユーティリティ
public class SimJsonGetEquipDataSerializer {

	/// JSON ファイルを GetEquipData API用のデータに変換する.
	public static SimJsonGetEquipData Deserialize( string __jsonText ) {

		DRAROTEC.SysJsonData jdata = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jdata );
	}

	/// GetEquipData API用のデータに変換する.
	public static string	Serialize( SimJsonGetEquipData __data ) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// JSON データを GetEquipData API用のデータに変換する.
	public static SimJsonGetEquipData	DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {

		SimJsonGetEquipData	__obj = new SimJsonGetEquipData();
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.res", ref __node, DRAROTEC.SysJsonType.Long, true
													, double.MinValue, double.MaxValue ) ){
				__obj.res = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.msg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.msg = __node.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.stat", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				__obj.stat = (int)__node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "gear" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.gear", ref __node, DRAROTEC.SysJsonType.List, true
													, double.MinValue, double.MaxValue ) ){
				// Array length equals the list's Count, and element i is converted from list entry
				// i; the orb, soul and recipe blocks below follow the same pattern.
				__obj.gear = new SimJsonGearData[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					__obj.gear[ i ] = SimJsonGearDataSerializer.DeserializeJsonData( __node[ i ] );
				}
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "orb" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.orb", ref __node, DRAROTEC.SysJsonType.List, true
													, double.MinValue, double.MaxValue ) ){
				__obj.orb = new SimJsonOrbData[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					__obj.orb[ i ] = SimJsonOrbDataSerializer.DeserializeJsonData( __node[ i ] );
				}
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "soul" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.soul", ref __node, DRAROTEC.SysJsonType.List, true
													, double.MinValue, double.MaxValue ) ){
				__obj.soul = new SimJsonSoulData[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					__obj.soul[ i ] = SimJsonSoulDataSerializer.DeserializeJsonData( __node[ i ] );
				}
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "orbRecipe" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.orbRecipe", ref __node, DRAROTEC.SysJsonType.List, true
													, double.MinValue, double.MaxValue ) ){
				__obj.orbRecipe = new SimJsonOrbRecipeData[ __node.Count ];
				for( int i = 0;i < __node.Count;++i ){
					__obj.orbRecipe[ i ] = SimJsonOrbRecipeDataSerializer.DeserializeJsonData( __node[ i ] );
				}
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "tutorialGearUniqueId" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.tutorialGearUniqueId", ref __node, DRAROTEC.SysJsonType.Long, false
													, double.MinValue, double.MaxValue ) ){
				// Kept as a long with no cast, unlike the int fields. If the key fails its check,
				// the field stays at its default of 0.
				__obj.tutorialGearUniqueId = __node.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData	__node = __jsonData.Pickout( "gearMergeMsg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonGetEquipData.gearMergeMsg", ref __node, DRAROTEC.SysJsonType.String, false
													, double.MinValue, double.MaxValue ) ){
				__obj.gearMergeMsg = __node.GetString();
			}
		}
		// Runs only after every key above has been through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGetEquipData", __jsonData );
		return __obj;
	}

	/// JSON データを GetEquipData API用のデータに変換する.
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGetEquipData __data ) {

		DRAROTEC.SysJsonData	__jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		__jsonData[ "res" ] = __data.res;
		__jsonData[ "msg" ] = __data.msg;
		__jsonData[ "stat" ] = __data.stat;
		// Each array is written by appending to its key inside the loop, so an empty array leaves
		// that key untouched. Order within each list follows the array.
		foreach( SimJsonGearData __node in __data.gear ){
			__jsonData[ "gear" ].Add( SimJsonGearDataSerializer.SerializeJsonData( __node ) );
		}
		foreach( SimJsonOrbData __node in __data.orb ){
			__jsonData[ "orb" ].Add( SimJsonOrbDataSerializer.SerializeJsonData( __node ) );
		}
		foreach( SimJsonSoulData __node in __data.soul ){
			__jsonData[ "soul" ].Add( SimJsonSoulDataSerializer.SerializeJsonData( __node ) );
		}
		foreach( SimJsonOrbRecipeData __node in __data.orbRecipe ){
			__jsonData[ "orbRecipe" ].Add( SimJsonOrbRecipeDataSerializer.SerializeJsonData( __node ) );
		}
		// The tutorial ID is written as a plain long, so a default of 0 goes out as 0.
		__jsonData[ "tutorialGearUniqueId" ] = __data.tutorialGearUniqueId;
		__jsonData[ "gearMergeMsg" ] = __data.gearMergeMsg;
		return __jsonData;
	}

} // SimJsonGetEquipDataSerializer

} // Simulation
