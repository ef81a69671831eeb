/*
 * Converts the friend-deny response, made of res, msg and stat, between JSON text, SysJsonData and
 * SimJsonFriendDeny. Deserialize parses and then calls DeserializeJsonData, while Serialize builds
 * the tree with SerializeJsonData and renders it as text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFriendDenySerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFriendDeny Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFriendDeny  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFriendDeny __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFriendDeny DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFriendDeny data = new SimJsonFriendDeny();

			SysJsonData res = __jsonData.Pickout("res");
			// res is verified with true, msg and stat with false. If a check fails, the field
			// keeps its initializer, 0 or string.Empty.
			if(SysJsonUtil.Verify("SimJsonFriendDeny.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFriendDeny.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFriendDeny.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}

			// Called after all three keys have gone through Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFriendDeny", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFriendDeny __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			// Widened to long, the inverse of the int cast applied on read.
			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;

			return jsonData;
		}

	}
}
