/*
 * Converts SimJsonCompePointReward, a point value with its reward list, to and from JSON via
 * SysJsonData. Each reward element is passed to SimJsonRewardDataSerializer in both directions.
 */
using System.Collections.Generic;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	public class SimJsonCompePointRewardSerializer
	{
		public static SimJsonCompePointReward Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData_ );
		}
		public static string Serialize( SimJsonCompePointReward __data )
		{
			return	SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonCompePointReward DeserializeJsonData( SysJsonData __jsonData )
		{
			SimJsonCompePointReward retVal_ = new SimJsonCompePointReward( );

			// Json取り出し
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "point" );
			if( SysJsonUtil.Verify( "SimJsonCompePointReward.point", ref jsonData_, SysJsonType.Long, true, double.MinValue, double.MaxValue ) == true )
			{
				retVal_.point = ( int )jsonData_.GetLong( );
			}
		}
		{
			SysJsonData jsonData_ = __jsonData.Pickout( "reward" );
			if( SysJsonUtil.Verify( "SimJsonCompePointReward.reward", ref jsonData_, SysJsonType.List, true, double.MinValue, double.MaxValue ) == true )
			{
				// The array length comes from the list count, so an empty list gives a zero-length
				// array.
				retVal_.reward = new SimJsonRewardData[jsonData_.Count];
				for( int idx_=0; idx_<jsonData_.Count; ++idx_ )
				{
					retVal_.reward[idx_] = SimJsonRewardDataSerializer.DeserializeJsonData( jsonData_[idx_] );
				}
			}
		}

			// Checked after both keys are picked out, on the same input object.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCompePointReward", __jsonData );

			return retVal_;
		}

		public static SysJsonData SerializeJsonData( SimJsonCompePointReward __data )
		{
			SysJsonData retVal_ = SysJsonData.CreateDictionary( );

			retVal_[ "point" ] = ( long )__data.point;
			// The list is created before the loop, so an empty reward array still writes an empty
			// list under "reward".
			retVal_[ "reward" ] = SysJsonData.CreateList( );
			foreach( SimJsonRewardData serjsonData_ in __data.reward )
			{
				retVal_["reward"].Add( SimJsonRewardDataSerializer.SerializeJsonData( serjsonData_ ) );
			}

			return retVal_;
		}
	}
}
