/*
 * Converts the friend-favorite response, made of res, msg and stat, between JSON text, SysJsonData
 * and SimJsonFriendFavorite. The string methods wrap DeserializeJsonData and SerializeJsonData,
 * which map each field one to one.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFriendFavoriteSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFriendFavorite Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFriendFavorite  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFriendFavorite __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFriendFavorite DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFriendFavorite data = new SimJsonFriendFavorite();

			SysJsonData res = __jsonData.Pickout("res");
			// Verify gets true for res and false for msg and stat; a field whose check fails keeps
			// its initializer, 0 or string.Empty.
			if(SysJsonUtil.Verify("SimJsonFriendFavorite.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFriendFavorite.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFriendFavorite.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}

			// Runs only once res, msg and stat have all been passed to Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFriendFavorite", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFriendFavorite __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			// Stored as long to match the Long type checked and read by DeserializeJsonData.
			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;

			return jsonData;
		}

	}
}
