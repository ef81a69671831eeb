/*
 * Converts SimJsonCompeRankPlayerData to and from JSON via SysJsonData. DeserializeJsonData picks
 * out each of the sixteen keys in field order, verifies its type and copies it on success.
 * Integers arrive as longs and are narrowed, degreeData is passed to SimJsonDegreeDataSerializer,
 * and favorite is read as a bool. SerializeJsonData writes the same sixteen keys back in the same
 * order.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	public class SimJsonCompeRankPlayerDataSerializer
	{
		public static SimJsonCompeRankPlayerData Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData_ );
		}
		public static string Serialize( SimJsonCompeRankPlayerData __data )
		{
			return	SerializeJsonData( __data ).ToString( true, true );
		}
		/// <summary>
		/// Starts from a default instance; any key that Verify rejects leaves 0, an empty name,
		/// false or a fresh SimJsonDegreeData in place.
		/// </summary>
		public static SimJsonCompeRankPlayerData DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonCompeRankPlayerData retVal_ = new SimJsonCompeRankPlayerData( );

			// Json取り出し
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "order" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.order", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				// Narrowing cast from long; in an unchecked context values beyond the int range
				// wrap, e.g. 4294967297 becomes 1. The same holds for every int field below.
				retVal_.order = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "point" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.point", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.point = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "hunterRankId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.hunterRankId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.hunterRankId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "userId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.userId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.userId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "name" );
			// name is the only string field and must verify as SysJsonType.String.
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.name", ref jsonData_, SysJsonType.String, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.name = jsonData_.GetString( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "level" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.level", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.level = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "totalPower" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.totalPower", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.totalPower = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "gender" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.gender", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.gender = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "weaponGearId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.weaponGearId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.weaponGearId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "headGearId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.headGearId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.headGearId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "bodyGearId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.bodyGearId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.bodyGearId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "armGearId" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.armGearId", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.armGearId = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "face" );
			// face is the only field in this type that passes false as the fourth Verify argument;
			// all the others pass true.
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.face", ref jsonData_, SysJsonType.Long, false, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.face = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "degreeData" );
			// degreeData must be a dictionary and is rebuilt by its own serializer, replacing the
			// default instance.
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.degreeData", ref jsonData_, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.degreeData = SimJsonDegreeDataSerializer.DeserializeJsonData( jsonData_ );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "friend" );
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.friend", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.friend = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "favorite" );
			// favorite is the only bool, checked against SysJsonType.Bool and read with GetBool.
			if( SysJsonUtil.Verify( "SimJsonCompeRankPlayerData.favorite", ref jsonData_, SysJsonType.Bool, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.favorite = jsonData_.GetBool( );
			}
		}

			// Runs after all sixteen keys have been picked out, on the same input object.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCompeRankPlayerData", __jsonData );

			return retVal_;
		}

		/// <summary>
		/// Mirrors the read order: each int is widened to long without loss, the string and the
		/// bool are stored directly, and degreeData is built by its serializer.
		/// </summary>
		public static SysJsonData SerializeJsonData( SimJsonCompeRankPlayerData __data )
		{
			SysJsonData retVal_ = SysJsonData.CreateDictionary( );

			retVal_[ "order" ] = ( long )__data.order;
			retVal_[ "point" ] = ( long )__data.point;
			retVal_[ "hunterRankId" ] = ( long )__data.hunterRankId;
			retVal_[ "userId" ] = ( long )__data.userId;
			retVal_[ "name" ] = __data.name;
			retVal_[ "level" ] = ( long )__data.level;
			retVal_[ "totalPower" ] = ( long )__data.totalPower;
			retVal_[ "gender" ] = ( long )__data.gender;
			retVal_[ "weaponGearId" ] = ( long )__data.weaponGearId;
			retVal_[ "headGearId" ] = ( long )__data.headGearId;
			retVal_[ "bodyGearId" ] = ( long )__data.bodyGearId;
			retVal_[ "armGearId" ] = ( long )__data.armGearId;
			retVal_[ "face" ] = ( long )__data.face;
			retVal_[ "degreeData" ] = SimJsonDegreeDataSerializer.SerializeJsonData( __data.degreeData );
			retVal_[ "friend" ] = ( long )__data.friend;
			retVal_[ "favorite" ] = __data.favorite;

			return retVal_;
		}
	}
}
