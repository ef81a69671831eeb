/*
 * Converts SimJsonNormalMissionItemData to and from the DRAROTEC JSON tree. DeserializeJsonData
 * handles eleven keys in a fixed order. For each key it calls Pickout, then Verify with the
 * expected JSON type (Long, Bool, String or Dictionary), then a typed getter, and it passes the
 * nested reward to SimJsonRewardDataSerializer. SerializeJsonData writes the same eleven keys in
 * the same order, widening ints to long and converting bools and strings directly to SysJsonData.
 * SimJsonNormalMissionDataSerializer calls it once for each element of its mission list.
 */
namespace Simulation
{
	// Client 用の SimJsonNormalMissionItemData の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonNormalMissionItemDataSerializer
	{
		public SimJsonNormalMissionItemDataSerializer()
		{
		}
		
		public static Simulation.SimJsonNormalMissionItemData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonNormalMissionItemData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonNormalMissionItemData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// Each field below keeps its initializer value (0, false, an empty string or a new
			// reward) when its Verify call returns false.
			Simulation.SimJsonNormalMissionItemData __data = new Simulation.SimJsonNormalMissionItemData();
			
			// missionId
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("missionId");
				
				// Every block passes a "Class.field" label as the first argument to Verify, so
				// update the label whenever a field is renamed.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.missionId", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					// Numeric fields are read as long and narrowed to int, and under default
					// unchecked arithmetic an out-of-range value wraps instead of failing.
					__data.missionId = (int)__jsonData2.GetLong();
				}
			}
			
			
			// isClear
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("isClear");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.isClear", ref __jsonData2, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue,null))
				{
					__data.isClear = __jsonData2.GetBool();
				}
			}
			
			
			// isGet
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("isGet");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.isGet", ref __jsonData2, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue,null))
				{
					__data.isGet = __jsonData2.GetBool();
				}
			}
			
			
			// title
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("title");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.title", ref __jsonData2, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue,null))
				{
					__data.title = __jsonData2.GetString();
				}
			}
			
			
			// category
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("category");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.category", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.category = (int)__jsonData2.GetLong();
				}
			}
			
			
			// reward
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("reward");
				
				// The reward key has to pass Verify as a Dictionary before its subtree goes to
				// SimJsonRewardDataSerializer. If it does not pass, the SimJsonRewardData created
				// by the class initializer stays in place.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.reward", ref __jsonData2, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue,null))
				{
					__data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(__jsonData2);
				}
			}
			
			
			// progress
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("progress");
				
				// progress and progressBase are read independently, and nothing here checks how
				// one relates to the other.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.progress", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.progress = (int)__jsonData2.GetLong();
				}
			}
			
			
			// progressBase
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("progressBase");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.progressBase", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.progressBase = (int)__jsonData2.GetLong();
				}
			}
			
			
			// content
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("content");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.content", ref __jsonData2, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue,null))
				{
					__data.content = __jsonData2.GetString();
				}
			}
			
			
			// transition
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("transition");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.transition", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.transition = (int)__jsonData2.GetLong();
				}
			}
			
			
			// transitionParam
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("transitionParam");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionItemData.transitionParam", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.transitionParam = (int)__jsonData2.GetLong();
				}
			}
			
			
			// Runs after all eleven Pickout calls, so it sees the object in the state those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonNormalMissionItemData", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonNormalMissionItemData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			// ints are widened to long to match the Long type the deserializer checks, so a round
			// trip keeps the value: missionId 42 is written as 42 and read back as 42.
			__jsonData["missionId"] = (DRAROTEC.SysJsonData)((long)__data.missionId);
			__jsonData["isClear"] = (DRAROTEC.SysJsonData)(__data.isClear);
			__jsonData["isGet"] = (DRAROTEC.SysJsonData)(__data.isGet);
			// Strings are written unchanged, and because the class starts title and content as
			// string.Empty, a fresh item writes both as empty strings.
			__jsonData["title"] = (DRAROTEC.SysJsonData)(__data.title);
			__jsonData["category"] = (DRAROTEC.SysJsonData)((long)__data.category);
			// The nested reward goes through the reward serializer's SerializeJsonData, so its shape
			// follows that class.
			__jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
			__jsonData["progress"] = (DRAROTEC.SysJsonData)((long)__data.progress);
			__jsonData["progressBase"] = (DRAROTEC.SysJsonData)((long)__data.progressBase);
			__jsonData["content"] = (DRAROTEC.SysJsonData)(__data.content);
			__jsonData["transition"] = (DRAROTEC.SysJsonData)((long)__data.transition);
			__jsonData["transitionParam"] = (DRAROTEC.SysJsonData)((long)__data.transitionParam);
			
			
			return __jsonData;
		}
	}
}
