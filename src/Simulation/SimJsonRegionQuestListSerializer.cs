/*
 * Converts SimJsonRegionQuestList between text, the DRAROTEC JSON tree and the object.
 * Deserializing reads res, msg and stat, then the questData list whose items each go through
 * SimJsonEventQuestDataSerializer, then the strings url and message. Serializing writes them back,
 * with questData created as a fresh list before any quest is appended.
 * SimSeqHttpRequestRegionQuestList.Deserialize passes it the parsed response.
 */
using System;
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRegionQuestListSerializer
	{
		public static SimJsonRegionQuestList Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRegionQuestList __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRegionQuestList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRegionQuestList out__ = new SimJsonRegionQuestList();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("res");
			// Only res and questData pass true as Verify's fourth argument; msg, stat, url and
			// message pass false.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.res", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.res = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.msg", ref item__, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				// A string field is assigned only when Verify returns true; otherwise it keeps its
				// initializer.
				out__.msg = item__.GetString();
			}
			DRAROTEC.SysJsonData item___ = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.stat", ref item___, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.stat = (int)item___.GetLong();
			}
			DRAROTEC.SysJsonData itemArr_ = __jsonData.Pickout("questData");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.questData", ref itemArr_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// One SimJsonEventQuestData is built per list item, in list order; an empty list
				// gives a zero-length questData array.
				out__.questData = new SimJsonEventQuestData[itemArr_.Count];
				for(int i=0;i<itemArr_.Count;i++)
				{
					out__.questData[i] = SimJsonEventQuestDataSerializer.DeserializeJsonData(itemArr_[i]);
				}
			}
			DRAROTEC.SysJsonData item____ = __jsonData.Pickout("url");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.url", ref item____, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				out__.url = item____.GetString();
			}
			DRAROTEC.SysJsonData item_____ = __jsonData.Pickout("message");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRegionQuestList.message", ref item_____, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				out__.message = item_____.GetString();
			}
			// Called after all six keys have been picked out, so it sees the object as those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRegionQuestList", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRegionQuestList __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
			result["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			result["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
			{
			// Quest entries are appended in array order; when questData is empty, an empty
			// "questData" list is written.
			result["questData"] = DRAROTEC.SysJsonData.CreateList();
			foreach(var data in __data.questData){
			result["questData"].Add(SimJsonEventQuestDataSerializer.SerializeJsonData(data));
				}
			}
			// url and message are written after questData, in the same order they are read.
			result["url"] = (DRAROTEC.SysJsonData)(__data.url);
			result["message"] = (DRAROTEC.SysJsonData)(__data.message);
			return result;
		}
	}
}
