/*
 * Converts SimJsonResultQuestMultiBattle to and from JSON. It reads and writes res, msg and stat
 * directly and hands the nested questResult dictionary to SimJsonQuestResultDataSerializer in both
 * directions. Deserialize parses the text and then calls DeserializeJsonData; Serialize calls
 * SerializeJsonData and then renders the tree as text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
	public class SimJsonResultQuestMultiBattleSerializer {
		public SimJsonResultQuestMultiBattleSerializer() {}
		public static Simulation.SimJsonResultQuestMultiBattle Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonResultQuestMultiBattle __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// Fields whose nodes Verify rejects keep their defaults: 0, string.Empty, and for
		/// questResult the fresh SimJsonQuestResultData from the field initializer. So questResult
		/// is not null after this method returns.
		/// </summary>
		public static Simulation.SimJsonResultQuestMultiBattle DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonResultQuestMultiBattle serializeObject = new Simulation.SimJsonResultQuestMultiBattle();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			if( SysJsonUtil.Verify("SimJsonResultQuestMultiBattle.res", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				// Narrowing long to int; in an unchecked context, values beyond the int range
				// wrap.
				serializeObject.res = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("msg");
			if( SysJsonUtil.Verify("SimJsonResultQuestMultiBattle.msg", ref jsonData, SysJsonType.String, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.msg = jsonData.GetString();
			}
			jsonData = __jsonData.Pickout("stat");
			if( SysJsonUtil.Verify("SimJsonResultQuestMultiBattle.stat", ref jsonData, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.stat = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("questResult");
			// Verify is asked for a Dictionary here. Only an accepted node is passed to the nested
			// serializer, which builds a new questResult in place of the default one.
			if( SysJsonUtil.Verify("SimJsonResultQuestMultiBattle.questResult", ref jsonData, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null) ) {
				serializeObject.questResult = Simulation.SimJsonQuestResultDataSerializer.DeserializeJsonData(jsonData);
			}
			// This is checked after all four keys have been picked out; new keys go above this
			// line.
			SysJsonUtil.VerifyEmptyObject("SimJsonResultQuestMultiBattle", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonResultQuestMultiBattle __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			data["res"] = (SysJsonData)(long)__data.res;
			data["msg"] = (SysJsonData)__data.msg;
			data["stat"] = (SysJsonData)(long)__data.stat;
			// The nested result is serialized by its own serializer and stored as a subtree under
			// the questResult key.
			data["questResult"] = Simulation.SimJsonQuestResultDataSerializer.SerializeJsonData(__data.questResult);
			return data;
		}
	}
}
