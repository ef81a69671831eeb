/*
 * Converts one owned-soul entry (id, num, isNew) between JSON text, a SysJsonData tree and a plain
 * object, reading keys with Pickout and Verify and writing them back in the same order.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 所持ソウルのデータ.
	/// </summary>
	public class SimJsonSoulData
	{
		public int id;
		public int num;
		public bool isNew;
	}

	/// <summary>
	/// SimJsonSoulDataのSerializer.
	/// </summary>
	public class SimJsonSoulDataSerializer
	{
		/// <summary>
		/// SimJsonSoulData のインスタンスを生成.
		/// </summary>
		public static SimJsonSoulData Deserialize( string __jsonText )
		{
			SysJsonData objJson = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( objJson );
		}

		/// <summary>
		/// シリアライズ データの取得.
		/// </summary>
		public static string Serialize(SimJsonSoulData __data)
		{
			return SerializeJsonData(__data).ToString(true);
		}

		/// <summary>
		/// CvsStruct からのシリアライズ.
		/// </summary>
		public static SimJsonSoulData DeserializeJsonData( SysJsonData __jsonData )
		{
			// Fields stay at their defaults (0, 0, false) when a key is absent or rejected by
			// Verify; isNew is checked as Bool, not Long.
			SimJsonSoulData serializer = new SimJsonSoulData();
			SysJsonData objInfo;
			
			objInfo = __jsonData.Pickout( "id" );
			if ( SysJsonUtil.Verify( "SimJsonSoulData.id", ref objInfo, SysJsonType.Long, true ) )
				serializer.id = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "num" );
			if ( SysJsonUtil.Verify( "SimJsonSoulData.num", ref objInfo, SysJsonType.Long, true ) )
				serializer.num = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "isNew" );
			if ( SysJsonUtil.Verify( "SimJsonSoulData.isNew", ref objInfo, SysJsonType.Bool ) )
				serializer.isNew = objInfo.GetBool();

			// Called after the three known keys are picked out of the object.
			SysJsonUtil.VerifyEmptyObject( "SimJsonSoulData", __jsonData );
			return serializer;
		}
		
		public static SysJsonData SerializeJsonData( SimJsonSoulData __data )
		{
			// Writes isNew as a bool alongside the two ints, matching the Bool type that
			// DeserializeJsonData expects.
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			jsonData[ "id" ] = __data.id;
			jsonData[ "num" ] = __data.num;
			jsonData[ "isNew" ] = __data.isNew;
			return jsonData;
		}
	}
}
