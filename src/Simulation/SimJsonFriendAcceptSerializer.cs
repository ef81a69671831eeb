/*
 * Converts the friend-accept response, which carries only res, msg and stat, between JSON text,
 * SysJsonData and SimJsonFriendAccept. Deserialize parses the text and then calls
 * DeserializeJsonData; Serialize calls SerializeJsonData and then renders the tree as text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFriendAcceptSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFriendAccept Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFriendAccept  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFriendAccept __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFriendAccept DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFriendAccept data = new SimJsonFriendAccept();

			SysJsonData res = __jsonData.Pickout("res");
			// Verify is passed true for res but false for msg and stat; whenever a check fails,
			// the field keeps its initializer of 0 or string.Empty.
			if(SysJsonUtil.Verify("SimJsonFriendAccept.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFriendAccept.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFriendAccept.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}

			// Called only after all three keys have been passed to Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFriendAccept", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFriendAccept __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			// Ints are widened to long for the JSON tree, the reverse of the int cast on read.
			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;

			return jsonData;
		}

	}
}
