/*
 * Converts SimJsonNormalMissionData to and from the DRAROTEC JSON tree. DeserializeJsonData reads
 * nextMissionNo and then the mission list, and it hands each list element to
 * SimJsonNormalMissionItemDataSerializer. SerializeJsonData writes the same two keys and again
 * delegates each item. SimJsonNormalMissionRewardGetSerializer uses this class for its
 * normalMission field, so changing a key here also changes that reply.
 */
namespace Simulation
{
	// Client 用の SimJsonNormalMissionData の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonNormalMissionDataSerializer
	{
		public SimJsonNormalMissionDataSerializer()
		{
		}
		
		public static Simulation.SimJsonNormalMissionData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonNormalMissionData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonNormalMissionData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			Simulation.SimJsonNormalMissionData __data = new Simulation.SimJsonNormalMissionData();
			
			// nextMissionNo
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("nextMissionNo");
				
				// Unlike the mission block, this Verify call passes false as its fourth argument.
				// In both blocks the field stays 0 or empty when the call returns false.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionData.nextMissionNo", ref __jsonData2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue,null))
				{
					__data.nextMissionNo = (int)__jsonData2.GetLong();
				}
			}
			
			
			// mission
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("mission");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionData.mission", ref __jsonData2, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue,null))
				{
					// The new array replaces the empty default only when Verify accepts the list.
					// Its length equals the list count, so a list of three entries gives
					// mission.Length 3.
					__data.mission = new Simulation.SimJsonNormalMissionItemData[__jsonData2.Count];
					for(int __cnt1=0;__cnt1 < __jsonData2.Count;__cnt1++)
					{
						__data.mission[__cnt1] = SimJsonNormalMissionItemDataSerializer.DeserializeJsonData(__jsonData2[__cnt1]);
					}
				}
			}
			
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonNormalMissionData", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonNormalMissionData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			__jsonData["nextMissionNo"] = (DRAROTEC.SysJsonData)((long)__data.nextMissionNo);
			// Items are appended in array order, so index i of mission becomes element i of the
			// "mission" list.
			foreach(Simulation.SimJsonNormalMissionItemData __cnt1 in __data.mission)
			{
				__jsonData["mission"].Add(SimJsonNormalMissionItemDataSerializer.SerializeJsonData(__cnt1));
			}
			
			
			return __jsonData;
		}
	}
}
