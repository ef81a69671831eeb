/*
 * Converts SimJsonOptionData to and from the DRAROTEC JSON tree. DeserializeJsonData reads key as
 * a String and val as a Long, and SerializeJsonData writes both back under the same names.
 * Deserialize and Serialize add text parsing and rendering around these two methods.
 */
namespace Simulation
{
	// Client 用の SimJsonOptionData の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonOptionDataSerializer
	{
		public SimJsonOptionDataSerializer()
		{
		}
		
		public static Simulation.SimJsonOptionData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonOptionData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonOptionData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			Simulation.SimJsonOptionData __data = new Simulation.SimJsonOptionData();
			
			// key
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("key");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionData.key", ref __jsonData2, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue,null))
				{
					__data.key = __jsonData2.GetString();
				}
			}
			
			
			// val
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("val");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionData.val", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					// val is narrowed from long to int, so under default unchecked arithmetic
					// 2147483648 becomes -2147483648.
					__data.val = (int)__jsonData2.GetLong();
				}
			}
			
			
			// Runs after both Pickout calls, so it sees the object in the state those calls left
			// it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionData", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonOptionData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			__jsonData["key"] = (DRAROTEC.SysJsonData)(__data.key);
			// val is widened back to long to match the Long type checked during deserialization.
			__jsonData["val"] = (DRAROTEC.SysJsonData)((long)__data.val);
			
			
			return __jsonData;
		}
	}
}
