/*
 * Converts the friend-cancel response, made of res, msg and stat, between JSON text, SysJsonData
 * and SimJsonFriendCancel. The text-based Deserialize and Serialize each delegate to the matching
 * SysJsonData method, which does the field-by-field mapping.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFriendCancelSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFriendCancel Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFriendCancel  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFriendCancel __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFriendCancel DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFriendCancel data = new SimJsonFriendCancel();

			SysJsonData res = __jsonData.Pickout("res");
			// Only res is verified with true; msg and stat are verified with false. Any field
			// whose check fails keeps its initializer, 0 or string.Empty.
			if(SysJsonUtil.Verify("SimJsonFriendCancel.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFriendCancel.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFriendCancel.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}

			// Runs after res, msg and stat have all been picked out.
			SysJsonUtil.VerifyEmptyObject("SimJsonFriendCancel", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFriendCancel __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			// Values go out as long, mirroring the GetLong and int cast used when reading.
			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;

			return jsonData;
		}

	}
}
