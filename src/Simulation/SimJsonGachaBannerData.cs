/*
 * Converts gacha banner records between JSON text and a flat object of eleven integer fields.
 * Reading runs Deserialize, then SysJsonData.CreateFromJsonText, then DeserializeJsonData. That
 * method picks each key out of the parsed dictionary, assigns it only when SysJsonUtil.Verify
 * accepts it as a Long, and finally calls VerifyEmptyObject on the dictionary. Writing runs
 * Serialize, then SerializeJsonData, which fills a new dictionary with every field before ToString
 * renders it. Both directions use the same key strings, so renaming a field means changing it in
 * both methods.
 */
namespace Simulation {
	/// <summary>
	/// Every field is an int, including isNew, which is read and written as a JSON Long rather than
	/// a bool.
	/// </summary>
	public class SimJsonGachaBannerData {
		public int rarity;
		public int bgId;
		public int monsterId;
		public int weaponId;
		public int helmetId;
		public int armorId;
		public int gauntletId;
		public int hp;
		public int power;
		public int isNew;
		public int totalPower;

		public SimJsonGachaBannerData() {
		}
	}

	public class SimJsonGachaBannerDataSerializer {
		public SimJsonGachaBannerDataSerializer() {
		}
		
		
		public static SimJsonGachaBannerData Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( __jsonData );
		}

		public static string Serialize( SimJsonGachaBannerData __data ) {
		  return SerializeJsonData(__data).ToString(true, true);
    }
		
		
		
		/// <summary>
		/// The result starts as a fresh instance with every field at 0, so a key that fails Verify
		/// leaves that field at 0.
		/// </summary>
		public static SimJsonGachaBannerData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {
			SimJsonGachaBannerData r = new SimJsonGachaBannerData();
			// rarity
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("rarity");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.rarity", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				// The long is narrowed with a cast that wraps in the default unchecked context
				// instead of failing: 4294967297 (2^32 + 1) becomes 1.
				r.rarity = (int)__field.GetLong();
			  }
			}
			// bgId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("bgId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.bgId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.bgId = (int)__field.GetLong();
			  }
			}
			// monsterId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("monsterId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.monsterId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.monsterId = (int)__field.GetLong();
			  }
			}
			// weaponId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("weaponId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.weaponId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.weaponId = (int)__field.GetLong();
			  }
			}
			// helmetId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("helmetId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.helmetId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.helmetId = (int)__field.GetLong();
			  }
			}
			// armorId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("armorId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.armorId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.armorId = (int)__field.GetLong();
			  }
			}
			// gauntletId
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("gauntletId");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.gauntletId", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.gauntletId = (int)__field.GetLong();
			  }
			}
			// hp
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("hp");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.hp", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.hp = (int)__field.GetLong();
			  }
			}
			// power
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("power");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.power", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.power = (int)__field.GetLong();
			  }
			}
			// isNew
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isNew");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.isNew", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.isNew = (int)__field.GetLong();
			  }
			}
			// totalPower
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("totalPower");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaBannerData.totalPower", ref __field, DRAROTEC.SysJsonType.Long ) ) {
				r.totalPower = (int)__field.GetLong();
			  }
			}
			// This call comes after every expected key has been read with Pickout, so a new field
			// needs its own Pickout block above it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGachaBannerData", __jsonData );
			return r;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGachaBannerData __data ) {
			// Every field is written unconditionally, zeros included, so the output carries all
			// eleven keys that DeserializeJsonData reads.
			DRAROTEC.SysJsonData r = DRAROTEC.SysJsonData.CreateDictionary();
			// rarity
			r["rarity"] = __data.rarity;
			// bgId
			r["bgId"] = __data.bgId;
			// monsterId
			r["monsterId"] = __data.monsterId;
			// weaponId
			r["weaponId"] = __data.weaponId;
			// helmetId
			r["helmetId"] = __data.helmetId;
			// armorId
			r["armorId"] = __data.armorId;
			// gauntletId
			r["gauntletId"] = __data.gauntletId;
			// hp
			r["hp"] = __data.hp;
			// power
			r["power"] = __data.power;
			// isNew
			r["isNew"] = __data.isNew;
			// totalPower
			r["totalPower"] = __data.totalPower;
			return r;
		}
	}
}
