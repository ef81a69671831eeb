/*
 * Maps SimJsonRegistNoahId to and from JSON text through SysJsonData. DeserializeJsonData reads
 * the three keys res, msg and stat into a new object, and SerializeJsonData writes the same three
 * keys into a new dictionary.
 */
using System;
using System.Text;
using DRAROTEC;

namespace Simulation {
	public class SimJsonRegistNoahIdSerializer {
		public SimJsonRegistNoahIdSerializer() {}
		public static Simulation.SimJsonRegistNoahId Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRegistNoahId __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// Each key is looked up with Pickout and checked by Verify before use. A rejected node
		/// leaves that field at its default, 0 or string.Empty, rather than failing the whole
		/// object.
		/// </summary>
		public static Simulation.SimJsonRegistNoahId DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRegistNoahId serializeObject = new Simulation.SimJsonRegistNoahId();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonRegistNoahId.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// The cast keeps only the low 32 bits in an unchecked context, so a long outside
				// the int range does not survive the round trip.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonRegistNoahId.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonRegistNoahId.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			// This sits after the last Pickout; a field added to the class needs its Pickout
			// placed above this call.
			SysJsonUtil.VerifyEmptyObject("SimJsonRegistNoahId", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRegistNoahId __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			// res and stat are widened to long so they are stored with the same JSON type they are
			// read as.
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			data["stat"] = (SysJsonData)(long)__data.stat;
			return data;
		}
	}
}
