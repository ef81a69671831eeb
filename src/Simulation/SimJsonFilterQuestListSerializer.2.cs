/*
 * Converts the quest filter response between JSON text, the SysJsonData tree and
 * SimJsonFilterQuestList objects. Deserialize parses the text and hands the tree to
 * DeserializeJsonData, which reads res, msg, stat and the two nested lists, delegating each list
 * element to that element type's own serializer. Serialize runs the reverse path through
 * SerializeJsonData and renders the resulting tree as text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFilterQuestListSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFilterQuestList Deserialize(string __jsonText) {
			SysJsonData             jsonData;
			SimJsonFilterQuestList  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFilterQuestList __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFilterQuestList DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFilterQuestList data = new SimJsonFilterQuestList();

			SysJsonData res = __jsonData.Pickout("res");
			// Each field is assigned only when Verify returns true; otherwise it keeps its
			// initializer, so msg stays null here and a rejected list stays a zero-length array.
			// The int cast keeps the low 32 bits in the default unchecked context, so 4294967297
			// becomes 1.
			if(SysJsonUtil.Verify("SimJsonFilterQuestList.res", ref res, SysJsonType.Long, true)) {
				data.res = (int)res.GetLong();
			}
			SysJsonData msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonFilterQuestList.msg", ref msg, SysJsonType.String, false)) {
				data.msg = msg.GetString();
			}
			SysJsonData stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonFilterQuestList.stat", ref stat, SysJsonType.Long, false)) {
				data.stat = (int)stat.GetLong();
			}
			SysJsonData filterQuest = __jsonData.Pickout("filterQuest");
			if(SysJsonUtil.Verify("SimJsonFilterQuestList.filterQuest", ref filterQuest, SysJsonType.List, true)) {
				// The array is sized from the JSON list count, so element i comes from JSON item i
				// and an empty list yields a zero-length array.
				data.filterQuest = new SimJsonFilterQuestData[filterQuest.Count];
				for(int index = 0; index < filterQuest.Count; ++index) {
					data.filterQuest[index] = SimJsonFilterQuestDataSerializer.DeserializeJsonData(filterQuest[index]);
				}
			}
			SysJsonData questGenreList = __jsonData.Pickout("questGenreList");
			if(SysJsonUtil.Verify("SimJsonFilterQuestList.questGenreList", ref questGenreList, SysJsonType.List, true)) {
				data.questGenreList = new SimJsonQuestGenreList[questGenreList.Count];
				for(int index = 0; index < questGenreList.Count; ++index) {
					data.questGenreList[index] = SimJsonQuestGenreListSerializer.DeserializeJsonData(questGenreList[index]);
				}
			}

			// Called only after all five expected keys have been passed to Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFilterQuestList", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFilterQuestList __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			jsonData["res"] = (long)__data.res;
			jsonData["msg"] = __data.msg;
			jsonData["stat"] = (long)__data.stat;
			foreach(SimJsonFilterQuestData data in __data.filterQuest) {
				jsonData["filterQuest"].Add(SimJsonFilterQuestDataSerializer.SerializeJsonData(data));
			}
			foreach(SimJsonQuestGenreList data in __data.questGenreList) {
				jsonData["questGenreList"].Add(SimJsonQuestGenreListSerializer.SerializeJsonData(data));
			}

			return jsonData;
		}

	}
}
