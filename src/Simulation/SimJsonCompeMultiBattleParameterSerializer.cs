/*
 * Converts SimJsonCompeMultiBattleParameter to and from JSON text through the SysJsonData tree.
 * DeserializeJsonData reads each known key in a fixed order and passes nested objects and list
 * elements to the serializers of their own types. It then runs an empty-object check on the input.
 * SerializeJsonData goes the other way: it builds a dictionary from the fields, and Serialize
 * renders that dictionary as text. A key that fails verification leaves its field at the default
 * the data class constructor set.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeMultiBattleParameterSerializer
	{
		public static SimJsonCompeMultiBattleParameter Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData_ );
		}
		public static string Serialize( SimJsonCompeMultiBattleParameter __data )
		{
			return	SerializeJsonData( __data ).ToString( true, true );
		}
		/// <summary>
		/// Starts from a default instance, so each field whose Verify call returns false keeps its
		/// constructor value: 0, an empty string, an empty array or a freshly built nested object.
		/// </summary>
		public static SimJsonCompeMultiBattleParameter DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonCompeMultiBattleParameter retVal_ = new SimJsonCompeMultiBattleParameter( );

			// Json取り出し
		{
			// Every block follows one pattern. It picks out the value for one key, checks it with
			// Verify against the expected SysJsonType under a dotted name for the field, and
			// assigns the field only when the check passes. Verify takes the value by ref, so the
			// value read afterwards is whatever Verify leaves in the variable.
			SysJsonData jsonData_ = __jsonData.Pickout( "res" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.res", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				// The long is narrowed with an explicit cast; in an unchecked context a value past
				// the int range wraps, e.g. 2147483648 becomes -2147483648.
				retVal_.res = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "msg" );
			// msg and stat pass false as the fourth Verify argument, where every other field here
			// passes true.
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.msg", ref jsonData_, SysJsonType.String, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.msg = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "stat" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.stat", ref jsonData_, SysJsonType.Long, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.stat = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "battleParameter" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.battleParameter", ref jsonData_, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData( jsonData_ );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "battlePlayer" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.battlePlayer", ref jsonData_, SysJsonType.List, true, double.MinValue, double.MaxValue ) == true )
			{
				// The array is sized from the list count and filled by index, so an empty JSON
				// list yields a fresh zero-length array.
				retVal_.battlePlayer = new SimJsonBattlePlayerData[jsonData_.Count];
				for( int idx_=0; idx_<jsonData_.Count; ++idx_ )
				{
					retVal_.battlePlayer[idx_] = SimJsonBattlePlayerDataSerializer.DeserializeJsonData( jsonData_[idx_] );
				}
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "battleMonsterSet" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.battleMonsterSet", ref jsonData_, SysJsonType.List, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.battleMonsterSet = new SimJsonBattleMonsterSet[jsonData_.Count];
				for( int idx_=0; idx_<jsonData_.Count; ++idx_ )
				{
					retVal_.battleMonsterSet[idx_] = SimJsonBattleMonsterSetSerializer.DeserializeJsonData( jsonData_[idx_] );
				}
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "bgTexture" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.bgTexture", ref jsonData_, SysJsonType.String, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.bgTexture = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "cp" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.cp", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.cp = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "entryPlayer" );
			if( SysJsonUtil.Verify( "SimJsonCompeMultiBattleParameter.entryPlayer", ref jsonData_, SysJsonType.List, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.entryPlayer = new SimJsonCompeEntryPlayerData[jsonData_.Count];
				for( int idx_=0; idx_<jsonData_.Count; ++idx_ )
				{
					retVal_.entryPlayer[idx_] = SimJsonCompeEntryPlayerDataSerializer.DeserializeJsonData( jsonData_[idx_] );
				}
			}
		}

			// Runs last, after every known key has been picked out, so it sees the input as those
			// Pickout calls left it.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCompeMultiBattleParameter", __jsonData );

			return retVal_;
		}

		public static SysJsonData SerializeJsonData( SimJsonCompeMultiBattleParameter __data )
		{
			SysJsonData retVal_ = SysJsonData.CreateDictionary( );

			// Each int is widened to long, which loses nothing.
			retVal_[ "res" ] = ( long )__data.res;
			retVal_[ "msg" ] = __data.msg;
			retVal_[ "stat" ] = ( long )__data.stat;
			// Nested objects and list elements go through the serializers of their own types,
			// mirroring the deserialize side.
			retVal_[ "battleParameter" ] = SimJsonBattleParameterDataSerializer.SerializeJsonData( __data.battleParameter );
			foreach( SimJsonBattlePlayerData serjsonData_ in __data.battlePlayer )
			{
				retVal_["battlePlayer"].Add( SimJsonBattlePlayerDataSerializer.SerializeJsonData( serjsonData_ ) );
			}
			foreach( SimJsonBattleMonsterSet serjsonData_ in __data.battleMonsterSet )
			{
				retVal_["battleMonsterSet"].Add( SimJsonBattleMonsterSetSerializer.SerializeJsonData( serjsonData_ ) );
			}
			retVal_[ "bgTexture" ] = __data.bgTexture;
			retVal_[ "cp" ] = ( long )__data.cp;
			foreach( SimJsonCompeEntryPlayerData serjsonData_ in __data.entryPlayer )
			{
				retVal_["entryPlayer"].Add( SimJsonCompeEntryPlayerDataSerializer.SerializeJsonData( serjsonData_ ) );
			}

			return retVal_;
		}
	}
}
