/*
 * Maps SimJsonRegistFbUserId to and from JSON. Deserialize parses the text into SysJsonData, and
 * DeserializeJsonData copies res, msg and stat onto a new object. Serialize builds a dictionary
 * with SerializeJsonData and renders it as text.
 */
using System;
using System.Text;
using DRAROTEC;

namespace Simulation {
	public class SimJsonRegistFbUserIdSerializer {
		public SimJsonRegistFbUserIdSerializer() {}
		public static Simulation.SimJsonRegistFbUserId Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRegistFbUserId __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// A field is copied only when Verify accepts its node; otherwise it stays 0 or
		/// string.Empty. The returned object is always the freshly created one, never null.
		/// </summary>
		public static Simulation.SimJsonRegistFbUserId DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRegistFbUserId serializeObject = new Simulation.SimJsonRegistFbUserId();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonRegistFbUserId.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// Narrowing from long to int: outside the int range the value wraps in an
				// unchecked context, for example 2147483648 becomes -2147483648.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonRegistFbUserId.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonRegistFbUserId.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			// This is called once res, msg and stat have been picked out. Any new key must be read
			// before it.
			SysJsonUtil.VerifyEmptyObject("SimJsonRegistFbUserId", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRegistFbUserId __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			// stat is written back as a long, matching the SysJsonType.Long that Verify is given
			// on the reading side.
			data["stat"] = (SysJsonData)(long)__data.stat;
			return data;
		}
	}
}
