/*
 * Converts the friend battle record response between JSON text, SysJsonData and
 * SimJsonFriendBattleRecord. DeserializeJsonData reads res, msg and stat, then builds user_list by
 * handing each list item to SimJsonPlayerDataSerializer. SerializeJsonData does the reverse, and
 * the string-based Deserialize and Serialize wrap these two methods.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFriendBattleRecordSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFriendBattleRecord Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFriendBattleRecord  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFriendBattleRecord __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFriendBattleRecord DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFriendBattleRecord data = new SimJsonFriendBattleRecord();

			SysJsonData res = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify("SimJsonFriendBattleRecord.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFriendBattleRecord.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFriendBattleRecord.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}
			SysJsonData user_list = __jsonData.Pickout("user_list");
			if(SysJsonUtil.Verify("SimJsonFriendBattleRecord.user_list", ref user_list, SysJsonType.List, true)) {
				// Sized from the JSON list count: with three items, indices 0 to 2 are each filled
				// by the player serializer, and an empty list gives a zero-length array.
				data.user_list = new SimJsonPlayerData[user_list.Count];
				for(int index = 0; index < user_list.Count; ++index) {
					data.user_list[index] = SimJsonPlayerDataSerializer.DeserializeJsonData(user_list[index]);
				}
			}

			// Called only once every expected key, user_list included, has gone through Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFriendBattleRecord", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFriendBattleRecord __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;
			// The list node is assigned before the loop, so an empty user_list still serializes as
			// an empty list under its key rather than a missing key.
			jsonData["user_list"] = SysJsonData.CreateList();
			foreach(SimJsonPlayerData data in __data.user_list) {
				jsonData["user_list"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(data));
			}

			return jsonData;
		}

	}
}
