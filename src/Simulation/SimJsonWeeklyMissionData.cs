/*
 * Defines a weekly mission holder, a time value plus an array of SimJsonMissionData, and its JSON
 * converter. Reading checks time and mission with the false flag, fills the array one element at a
 * time through SimJsonMissionDataSerializer, then calls VerifyEmptyObject. Writing sets time and
 * appends each serialized mission.
 */
namespace Simulation
{
	public class SimJsonWeeklyMissionData
	{
		public int time;
		public SimJsonMissionData[] mission = new SimJsonMissionData[0];
	}
	
	
	public class SimJsonWeeklyMissionDataSerializer
	{
		public SimJsonWeeklyMissionDataSerializer()
		{
		}
		
		public static SimJsonWeeklyMissionData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}
		
		public static string Serialize(SimJsonWeeklyMissionData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static SimJsonWeeklyMissionData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonWeeklyMissionData ret = new SimJsonWeeklyMissionData();
			DRAROTEC.SysJsonData __data__time = __jsonData.Pickout("time");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeeklyMissionData.time",ref __data__time, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.time = (int)__data__time.GetLong();
			}
			DRAROTEC.SysJsonData __data__mission = __jsonData.Pickout("mission");
			// A list that passes Verify replaces the default empty array with one sized from
			// Count; a rejected list leaves the zero-length default.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeeklyMissionData.mission",ref __data__mission, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				ret.mission = new SimJsonMissionData[__data__mission.Count];
				for(int i = 0;i < __data__mission.Count;i++) {
					ret.mission[i] = SimJsonMissionDataSerializer.DeserializeJsonData(__data__mission[i]);
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWeeklyMissionData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWeeklyMissionData __data)
		{
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["time"] = (DRAROTEC.SysJsonData)__data.time;
			// Each mission goes through SerializeJsonData before it is added to
			// ret["mission"].
			foreach(var _mission in __data.mission) {
				// If mission is empty this loop never runs, so the method writes no mission key at
				// all.
				ret["mission"].Add(SimJsonMissionDataSerializer.SerializeJsonData(_mission));
			}
			return ret;
		}
	}
}
