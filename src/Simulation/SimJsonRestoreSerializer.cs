/*
 * Converts SimJsonRestore to and from JSON text through SysJsonData. DeserializeJsonData reads
 * res, msg, stat, account and uuid onto a new SimJsonRestore. SerializeJsonData writes the same
 * keys into a fresh dictionary, which Serialize turns into text.
 */
using System;
using System.Text;
using DRAROTEC;

namespace Simulation {
	public class SimJsonRestoreSerializer {
		public SimJsonRestoreSerializer() {}
		public static Simulation.SimJsonRestore Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRestore __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// A field whose node Verify rejects keeps its default, 0 or string.Empty. So a partial
		/// reply still yields an object rather than null.
		/// </summary>
		public static Simulation.SimJsonRestore DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRestore serializeObject = new Simulation.SimJsonRestore();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonRestore.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// The int cast drops the upper bits of the long in an unchecked context, for
				// example 4294967296 becomes 0.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonRestore.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonRestore.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("account");
			if( SysJsonUtil.Verify("SimJsonRestore.account", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.account = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("uuid");
			if( SysJsonUtil.Verify("SimJsonRestore.uuid", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.uuid = jsonData.GetString();
			}
			// This is called once every known key has been picked out; any added field must be
			// read before it.
			SysJsonUtil.VerifyEmptyObject("SimJsonRestore", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRestore __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			// Numbers are widened to long to match the Long type checked on read. msg, account and
			// uuid are written even when empty.
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			data["stat"] = (SysJsonData)(long)__data.stat;
			data["account"] = (SysJsonData)__data.account;
			data["uuid"] = (SysJsonData)__data.uuid;
			return data;
		}
	}
}
