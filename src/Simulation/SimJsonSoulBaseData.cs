/*
 * Converts one soul base record between JSON text, a SysJsonData tree and a plain object with
 * eight public fields. Deserialize parses the text and hands the tree to DeserializeJsonData,
 * which picks each known key, assigns it only when SysJsonUtil.Verify accepts it, and then calls
 * VerifyEmptyObject on the same object. Serialize goes the other way through SerializeJsonData,
 * which writes all eight keys in the order they are read.
 */
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ソウルの基本データ.
    /// </summary>
    public class SimJsonSoulBaseData
    {
        public int id;
        public int type;
        public int rarity;
        public int classis;
        public int monsterId;
        public int price;
        /// <summary>
        /// name and text start as empty strings, so a key that is missing or fails Verify leaves
        /// them non-null; the int fields stay 0 in that case.
        /// </summary>
        public string name = string.Empty;
        public string text = string.Empty;
    }
    
    /// <summary>
    /// SimJsonSoulBaseDataのSerializer.
    /// </summary>
    public class SimJsonSoulBaseDataSerializer
    {
        /// <summary>
        /// SimJsonSoulBaseData のインスタンスを生成.
        /// </summary>
		public static SimJsonSoulBaseData Deserialize( string __jsonText )
		{
			SysJsonData objJson = SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( objJson );
		}

        /// <summary>
        /// シリアライズ データの取得.
        /// </summary>
        public static string Serialize(SimJsonSoulBaseData __data)
        {
            return SerializeJsonData(__data).ToString(true);
        }

		/// <summary>
		/// CvsStruct からのシリアライズ.
		/// </summary>
		public static SimJsonSoulBaseData DeserializeJsonData( SysJsonData __jsonData )
		{
			// Despite its name this local is the result object; each field keeps its default
			// unless the matching key passes Verify.
			SimJsonSoulBaseData serializer = new SimJsonSoulBaseData();
			SysJsonData objInfo;
			
			objInfo = __jsonData.Pickout( "id" );
			// Numbers arrive as long and are narrowed to int by the cast. classis and monsterId
			// are verified without the extra true argument that the other fields pass.
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.id", ref objInfo, SysJsonType.Long, true ) )
				serializer.id = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "type" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.type", ref objInfo, SysJsonType.Long, true ) )
				serializer.type = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "name" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.name", ref objInfo, SysJsonType.String, true ) )
				serializer.name = objInfo.GetString();
			
			objInfo = __jsonData.Pickout( "rarity" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.rarity", ref objInfo, SysJsonType.Long, true ) )
				serializer.rarity = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "text" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.text", ref objInfo, SysJsonType.String, true ) )
				serializer.text = objInfo.GetString();
			
			objInfo = __jsonData.Pickout( "classis" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.classis", ref objInfo, SysJsonType.Long ) )
				serializer.classis = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "monsterId" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.monsterId", ref objInfo, SysJsonType.Long ) )
				serializer.monsterId = (int)objInfo.GetLong();
			
			objInfo = __jsonData.Pickout( "price" );
			if ( SysJsonUtil.Verify( "SimJsonSoulBaseData.price", ref objInfo, SysJsonType.Long, true ) )
				serializer.price = (int)objInfo.GetLong();

			// Runs only after all eight keys have been picked out, so it sees the object as those
			// Pickout calls left it.
			SysJsonUtil.VerifyEmptyObject( "SimJsonSoulBaseData", __jsonData );
			return serializer;
		}
		
		public static SysJsonData SerializeJsonData( SimJsonSoulBaseData __data )
		{
			// Builds a fresh dictionary on each call, so repeated calls give independent trees.
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			jsonData[ "id" ] = __data.id;
			jsonData[ "type" ] = __data.type;
			jsonData[ "name" ] = __data.name;
			jsonData[ "rarity" ] = __data.rarity;
			jsonData[ "text" ] = __data.text;
			jsonData[ "classis" ] = __data.classis;
			jsonData[ "monsterId" ] = __data.monsterId;
			jsonData[ "price" ] = __data.price;
			return jsonData;
		}
	}
}
