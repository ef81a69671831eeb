/*
 * Converts gacha definitions between JSON text and SimJsonGachaData, the largest of these records,
 * holding ids, flags, counts, strings, two float tables and two lists of nested records.
 * DeserializeJsonData walks the fields in declaration order, picking each key out of the parsed
 * dictionary and assigning it only when SysJsonUtil.Verify accepts its JSON type. Nested lists are
 * delegated element by element to SimJsonGachaBannerDataSerializer and
 * SimJsonGachaFeatureDataSerializer. SerializeJsonData writes every scalar field and appends list
 * elements one at a time. Deserialize and Serialize wrap these two with text parsing and
 * rendering.
 */
namespace Simulation {
	public class SimJsonGachaData {
		public int gachaId;
		public int gachaType;
		public int itemId;
		public int bannerId;
		/// <summary>
		/// Defaults to an empty array and is replaced only when bannerData passes Verify as a List.
		/// </summary>
		public SimJsonGachaBannerData[] bannerData = new SimJsonGachaBannerData[0];
		/// <summary>
		/// An int read as a Long here, although the capsule record keeps isNew as a bool.
		/// </summary>
		public int isNew;
		/// <summary>
		/// String fields start as string.Empty, so a key that fails Verify leaves an empty string
		/// rather than null.
		/// </summary>
		public string limit = string.Empty;
		public int singleItemNum;
		public bool isTicket;
		public bool isMulti;
		public int multiItemNum;
		public int multiNum;
		public int multiGiftItemId;
		public int multiGiftItemNum;
		public bool multiStar;
		/// <summary>
		/// Each element is a SimJsonGachaFeatureData whose gear slots start non-null.
		/// </summary>
		public SimJsonGachaFeatureData[] feature = new SimJsonGachaFeatureData[0];
		public bool isRateUp;
		/// <summary>
		/// rate and rateUp hold single-precision values narrowed from JSON doubles in
		/// DeserializeJsonData.
		/// </summary>
		public float[] rate = new float[0];
		public float[] rateUp = new float[0];
		public int sky;
		public int body;
		public int head;
		public bool isFree;
		public int freeTime;
		public int freeNum;
		public string title = string.Empty;
		public bool forceMulti;
		public string advertise = string.Empty;
		public bool discountSingle;
		public bool discountMulti;
		/// <summary>
		/// Both discount amounts stay strings and are never parsed into numbers by this serializer.
		/// </summary>
		public string discountSingleNum = string.Empty;
		public string discountMultiNum = string.Empty;

		public SimJsonGachaData() {
		}
	}

	public class SimJsonGachaDataSerializer {
		public SimJsonGachaDataSerializer() {
		}
		
		
		/// <summary>
		/// Parses the text once and passes the whole tree to DeserializeJsonData, which does all
		/// field checks.
		/// </summary>
		public static SimJsonGachaData Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( __jsonData );
		}

		public static string Serialize( SimJsonGachaData __data ) {
		  // Builds the complete dictionary first and renders it in one step, so the text contains
		  // every scalar key.
		  return SerializeJsonData(__data).ToString(true, true);
    }
		
		
		
		/// <summary>
		/// Verify calls that pass a trailing false cover isNew, multiGiftItemId, multiGiftItemNum,
		/// feature, rateUp and every field from isFree onward, while all other fields use the
		/// three-argument form. Verify itself handles the difference, so moving a field between the
		/// two groups only means changing its call.
		/// </summary>
		public static SimJsonGachaData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {
			// When its key fails Verify, a field keeps its initializer: 0 or false for value
			// types, string.Empty for strings, and an empty array for lists.
			SimJsonGachaData r = new SimJsonGachaData();
			// gachaId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("gachaId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.gachaId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				// The long is narrowed with a cast that wraps in the default unchecked context, so
				// a value past int range changes sign instead of failing: 2147483648 becomes
				// -2147483648.
				r.gachaId = (int)__field.GetLong();
			  }
			}
			// gachaType
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("gachaType");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.gachaType", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.gachaType = (int)__field.GetLong();
			  }
			}
			// itemId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("itemId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.itemId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.itemId = (int)__field.GetLong();
			  }
			}
			// bannerId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("bannerId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.bannerId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.bannerId = (int)__field.GetLong();
			  }
			}
			// bannerData
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("bannerData");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.bannerData", ref __field, DRAROTEC.SysJsonType.List ) ) {
				// Sized from the list count before filling. A list of 2 banner objects yields
				// bannerData[0] and bannerData[1], and the banner serializer checks each one in
				// full, including its own VerifyEmptyObject.
				r.bannerData = new SimJsonGachaBannerData[__field.Count];
				for ( int i = 0; i < __field.Count; i++ ) {
				  r.bannerData[i] = SimJsonGachaBannerDataSerializer.DeserializeJsonData(__field[i]);
				}
			  }
			}
			// isNew
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isNew");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.isNew", ref __field, DRAROTEC.SysJsonType.Long, false ) ) {
				r.isNew = (int)__field.GetLong();
			  }
			}
			// limit
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("limit");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.limit", ref __field, DRAROTEC.SysJsonType.String ) ) {
				// GetString replaces the empty default. limit uses the three-argument Verify,
				// unlike title, advertise and the discount strings.
				r.limit = __field.GetString();
			  }
			}
			// singleItemNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("singleItemNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.singleItemNum", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.singleItemNum = (int)__field.GetLong();
			  }
			}
			// isTicket
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isTicket");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.isTicket", ref __field, DRAROTEC.SysJsonType.Bool ) ) {
				r.isTicket = __field.GetBool();
			  }
			}
			// isMulti
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isMulti");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.isMulti", ref __field, DRAROTEC.SysJsonType.Bool ) ) {
				r.isMulti = __field.GetBool();
			  }
			}
			// multiItemNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("multiItemNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.multiItemNum", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.multiItemNum = (int)__field.GetLong();
			  }
			}
			// multiNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("multiNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.multiNum", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.multiNum = (int)__field.GetLong();
			  }
			}
			// multiGiftItemId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("multiGiftItemId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.multiGiftItemId", ref __field, DRAROTEC.SysJsonType.Long, false ) ) {
				r.multiGiftItemId = (int)__field.GetLong();
			  }
			}
			// multiGiftItemNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("multiGiftItemNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.multiGiftItemNum", ref __field, DRAROTEC.SysJsonType.Long, false ) ) {
				r.multiGiftItemNum = (int)__field.GetLong();
			  }
			}
			// multiStar
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("multiStar");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.multiStar", ref __field, DRAROTEC.SysJsonType.Bool ) ) {
				r.multiStar = __field.GetBool();
			  }
			}
			// feature
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("feature");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.feature", ref __field, DRAROTEC.SysJsonType.List, false ) ) {
				r.feature = new SimJsonGachaFeatureData[__field.Count];
				for ( int i = 0; i < __field.Count; i++ ) {
				  // SimJsonGachaFeatureDataSerializer reads each element dictionary, and only the
				  // list shape is checked at this level.
				  r.feature[i] = SimJsonGachaFeatureDataSerializer.DeserializeJsonData(__field[i]);
				}
			  }
			}
			// isRateUp
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isRateUp");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.isRateUp", ref __field, DRAROTEC.SysJsonType.Bool ) ) {
				r.isRateUp = __field.GetBool();
			  }
			}
			// rate
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("rate");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.rate", ref __field, DRAROTEC.SysJsonType.List ) ) {
				r.rate = new float[__field.Count];
				for ( int i = 0; i < __field.Count; i++ ) {
				  // Each element is read as a double and narrowed to float, which keeps about
				  // seven significant digits: 0.123456789 becomes roughly 0.12345679.
				  r.rate[i] = (float)__field[i].GetDouble();
				}
			  }
			}
			// rateUp
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("rateUp");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.rateUp", ref __field, DRAROTEC.SysJsonType.List, false ) ) {
				r.rateUp = new float[__field.Count];
				for ( int i = 0; i < __field.Count; i++ ) {
				  // Read independently of rate, and the two lengths are not compared here.
				  r.rateUp[i] = (float)__field[i].GetDouble();
				}
			  }
			}
			// sky
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("sky");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.sky", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.sky = (int)__field.GetLong();
			  }
			}
			// body
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("body");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.body", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.body = (int)__field.GetLong();
			  }
			}
			// head
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("head");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.head", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.head = (int)__field.GetLong();
			  }
			}
			// isFree
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isFree");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.isFree", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.isFree = __field.GetBool();
			  }
			}
			// freeTime
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("freeTime");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.freeTime", ref __field, DRAROTEC.SysJsonType.Long, false ) ) {
				r.freeTime = (int)__field.GetLong();
			  }
			}
			// freeNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("freeNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.freeNum", ref __field, DRAROTEC.SysJsonType.Long, false ) ) {
				r.freeNum = (int)__field.GetLong();
			  }
			}
			// title
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("title");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.title", ref __field, DRAROTEC.SysJsonType.String, false ) ) {
				r.title = __field.GetString();
			  }
			}
			// forceMulti
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("forceMulti");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.forceMulti", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.forceMulti = __field.GetBool();
			  }
			}
			// advertise
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("advertise");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.advertise", ref __field, DRAROTEC.SysJsonType.String, false ) ) {
				r.advertise = __field.GetString();
			  }
			}
			// discountSingle
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("discountSingle");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.discountSingle", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.discountSingle = __field.GetBool();
			  }
			}
			// discountMulti
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("discountMulti");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.discountMulti", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.discountMulti = __field.GetBool();
			  }
			}
			// discountSingleNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("discountSingleNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.discountSingleNum", ref __field, DRAROTEC.SysJsonType.String, false ) ) {
				r.discountSingleNum = __field.GetString();
			  }
			}
			// discountMultiNum
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("discountMultiNum");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaData.discountMultiNum", ref __field, DRAROTEC.SysJsonType.String, false ) ) {
				r.discountMultiNum = __field.GetString();
			  }
			}
			// Runs after the last Pickout. A field added to SimJsonGachaData needs a Pickout block
			// above this call and a matching write in SerializeJsonData.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGachaData", __jsonData );
			return r;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGachaData __data ) {
			// Scalars are always written, even when 0, false or empty. List keys are touched only
			// inside their loops, so an empty bannerData, feature, rate or rateUp array leads to
			// no access to that key at all.
			DRAROTEC.SysJsonData r = DRAROTEC.SysJsonData.CreateDictionary();
			// gachaId
			r["gachaId"] = __data.gachaId;
			// gachaType
			r["gachaType"] = __data.gachaType;
			// itemId
			r["itemId"] = __data.itemId;
			// bannerId
			r["bannerId"] = __data.bannerId;
			// bannerData
			foreach ( SimJsonGachaBannerData __field in __data.bannerData ) {
				// Each banner is added as a nested dictionary.
				r["bannerData"].Add(SimJsonGachaBannerDataSerializer.SerializeJsonData(__field));
			}
			// isNew
			r["isNew"] = __data.isNew;
			// limit
			r["limit"] = __data.limit;
			// singleItemNum
			r["singleItemNum"] = __data.singleItemNum;
			// isTicket
			r["isTicket"] = __data.isTicket;
			// isMulti
			r["isMulti"] = __data.isMulti;
			// multiItemNum
			r["multiItemNum"] = __data.multiItemNum;
			// multiNum
			r["multiNum"] = __data.multiNum;
			// multiGiftItemId
			r["multiGiftItemId"] = __data.multiGiftItemId;
			// multiGiftItemNum
			r["multiGiftItemNum"] = __data.multiGiftItemNum;
			// multiStar
			r["multiStar"] = __data.multiStar;
			// feature
			foreach ( SimJsonGachaFeatureData __field in __data.feature ) {
				// Elements are added in array order, matching the index order the reader fills.
				r["feature"].Add(SimJsonGachaFeatureDataSerializer.SerializeJsonData(__field));
			}
			// isRateUp
			r["isRateUp"] = __data.isRateUp;
			// rate
			foreach ( float __arrayItem in __data.rate ) {
				// Each float is added as it is. Reading it back goes through GetDouble and a float
				// cast.
				r["rate"].Add(__arrayItem);
			}
			// rateUp
			foreach ( float __arrayItem in __data.rateUp ) {
				r["rateUp"].Add(__arrayItem);
			}
			// sky
			r["sky"] = __data.sky;
			// body
			r["body"] = __data.body;
			// head
			r["head"] = __data.head;
			// isFree
			r["isFree"] = __data.isFree;
			// freeTime
			r["freeTime"] = __data.freeTime;
			// freeNum
			r["freeNum"] = __data.freeNum;
			// title
			r["title"] = __data.title;
			// forceMulti
			r["forceMulti"] = __data.forceMulti;
			// advertise
			r["advertise"] = __data.advertise;
			// discountSingle
			r["discountSingle"] = __data.discountSingle;
			// discountMulti
			r["discountMulti"] = __data.discountMulti;
			// discountSingleNum
			r["discountSingleNum"] = __data.discountSingleNum;
			// discountMultiNum
			r["discountMultiNum"] = __data.discountMultiNum;
			return r;
		}
	}
}
