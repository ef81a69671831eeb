/*
 * Converts SimJsonRegistAccount to and from SysJsonData and JSON text. Deserialize parses the text
 * and passes the tree to DeserializeJsonData, which reads res, msg, stat, account and uuid one key
 * at a time onto a new object. Serialize goes the other way through SerializeJsonData and renders
 * the tree as text. Every method is static, so no instance is needed.
 */
using System;
using System.Text;
using DRAROTEC;

namespace Simulation {
	public class SimJsonRegistAccountSerializer {
		public SimJsonRegistAccountSerializer() {}
		public static Simulation.SimJsonRegistAccount Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRegistAccount __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// A field is assigned only when Verify accepts its node. Otherwise it keeps the default of
		/// the new object: 0 for res and stat, string.Empty for the strings. So a rejected stat
		/// reads as 0, the same as a success code.
		/// </summary>
		public static Simulation.SimJsonRegistAccount DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRegistAccount serializeObject = new Simulation.SimJsonRegistAccount();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonRegistAccount.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// The long is narrowed to int. In an unchecked context a value such as 2147483648
				// wraps to -2147483648.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonRegistAccount.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonRegistAccount.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("account");
			if( SysJsonUtil.Verify("SimJsonRegistAccount.account", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.account = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("uuid");
			if( SysJsonUtil.Verify("SimJsonRegistAccount.uuid", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.uuid = jsonData.GetString();
			}
			// This runs after every known key has been picked out, so a new field's Pickout
			// belongs above it.
			SysJsonUtil.VerifyEmptyObject("SimJsonRegistAccount", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRegistAccount __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			// All five keys are always written, even an empty msg. They go in the order res, msg,
			// stat, account, uuid, which is not the field order of the class.
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			data["stat"] = (SysJsonData)(long)__data.stat;
			data["account"] = (SysJsonData)__data.account;
			data["uuid"] = (SysJsonData)__data.uuid;
			return data;
		}
	}
}
