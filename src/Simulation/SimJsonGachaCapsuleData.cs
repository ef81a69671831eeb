/*
 * Converts gacha capsule records, which can nest other capsules, between JSON text and objects.
 * DeserializeJsonData reads isNew and isOpen as bools and hands the gear dictionary to
 * SimJsonGearDataSerializer. It rebuilds the set list by calling itself on each element.
 * SerializeJsonData mirrors this, recursing through set, and Deserialize and Serialize wrap the
 * two with text parsing and rendering.
 */
namespace Simulation {
	public class SimJsonGachaCapsuleData {
		/// <summary>
		/// Unlike the banner and gacha records, isNew here is a JSON Bool rather than an integer.
		/// </summary>
		public bool isNew;
		public SimJsonGearData gear = new SimJsonGearData();
		public bool isOpen;
		/// <summary>
		/// Starts as an empty array, not null, so SerializeJsonData can loop over it without a
		/// check. With no children the loop body never runs.
		/// </summary>
		public SimJsonGachaCapsuleData[] set = new SimJsonGachaCapsuleData[0];

		public SimJsonGachaCapsuleData() {
		}
	}

	public class SimJsonGachaCapsuleDataSerializer {
		public SimJsonGachaCapsuleDataSerializer() {
		}
		
		
		public static SimJsonGachaCapsuleData Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( __jsonData );
		}

		public static string Serialize( SimJsonGachaCapsuleData __data ) {
		  return SerializeJsonData(__data).ToString(true, true);
    }
		
		
		
		public static SimJsonGachaCapsuleData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData ) {
			SimJsonGachaCapsuleData r = new SimJsonGachaCapsuleData();
			// isNew
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isNew");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaCapsuleData.isNew", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.isNew = __field.GetBool();
			  }
			}
			// gear
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("gear");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaCapsuleData.gear", ref __field, DRAROTEC.SysJsonType.Dictionary, false ) ) {
				r.gear = SimJsonGearDataSerializer.DeserializeJsonData( __field );
			  }
			}
			// isOpen
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("isOpen");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaCapsuleData.isOpen", ref __field, DRAROTEC.SysJsonType.Bool, false ) ) {
				r.isOpen = __field.GetBool();
			  }
			}
			// set
			{
			  DRAROTEC.SysJsonData __field = __jsonData.Pickout("set");
			  if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGachaCapsuleData.set", ref __field, DRAROTEC.SysJsonType.List, false ) ) {
				// The array is sized from the list count before filling. A list of 3 capsules
				// gives set[0] to set[2], each built by a recursive call that applies the same
				// checks, VerifyEmptyObject included, at every depth.
				r.set = new SimJsonGachaCapsuleData[__field.Count];
				for ( int i = 0; i < __field.Count; i++ ) {
				  r.set[i] = DeserializeJsonData(__field[i]);
				}
			  }
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGachaCapsuleData", __jsonData );
			return r;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonGachaCapsuleData __data ) {
			DRAROTEC.SysJsonData r = DRAROTEC.SysJsonData.CreateDictionary();
			// isNew
			r["isNew"] = __data.isNew;
			// gear
			r["gear"] = SimJsonGearDataSerializer.SerializeJsonData(__data.gear);
			// isOpen
			r["isOpen"] = __data.isOpen;
			// set
			foreach ( SimJsonGachaCapsuleData __field in __data.set ) {
				// Each child is added as a nested object.
				r["set"].Add(SerializeJsonData(__field));
			}
			return r;
		}
	}
}
