/*
 * Converts SimJsonRestoreInGame to and from JSON. Deserialize parses the text and delegates to
 * DeserializeJsonData, which fills res, msg, stat, account and uuid from the matching keys.
 * Serialize builds a dictionary with SerializeJsonData and renders it as text. The reading and
 * writing methods use the same five key names, so renaming one means changing both.
 */
using System;
using System.Text;
using DRAROTEC;

namespace Simulation {
	public class SimJsonRestoreInGameSerializer {
		public SimJsonRestoreInGameSerializer() {}
		public static Simulation.SimJsonRestoreInGame Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRestoreInGame __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// Fields are filled only from nodes that Verify accepts. Any other field keeps the default
		/// of the new object: 0 for res and stat, string.Empty for msg, account and uuid.
		/// </summary>
		public static Simulation.SimJsonRestoreInGame DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRestoreInGame serializeObject = new Simulation.SimJsonRestoreInGame();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonRestoreInGame.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// This narrows from long to int. In an unchecked context, values past int.MaxValue
				// wrap to negative numbers.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonRestoreInGame.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonRestoreInGame.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("account");
			if( SysJsonUtil.Verify("SimJsonRestoreInGame.account", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.account = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("uuid");
			if( SysJsonUtil.Verify("SimJsonRestoreInGame.uuid", ref jsonData, SysJsonType.String, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.uuid = jsonData.GetString();
			}
			// This runs after all five keys have been picked out; new keys must be read above this
			// call.
			SysJsonUtil.VerifyEmptyObject("SimJsonRestoreInGame", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRestoreInGame __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			// All fields are written on every call, empty strings included, in the order res, msg,
			// stat, account, uuid.
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			data["stat"] = (SysJsonData)(long)__data.stat;
			data["account"] = (SysJsonData)__data.account;
			data["uuid"] = (SysJsonData)__data.uuid;
			return data;
		}
	}
}
