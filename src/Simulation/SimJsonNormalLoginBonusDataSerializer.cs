/*
 * Converts SimJsonNormalLoginBonusData to and from the DRAROTEC JSON tree. Deserialize parses text
 * and passes the tree to DeserializeJsonData, which fills a new object one key at a time (month,
 * days, rewards) and hands each reward element to SimJsonLoginBonusRewardDataSerializer. Serialize
 * runs SerializeJsonData and renders the resulting dictionary as text. Both directions use the
 * same three key names, so renaming a key means changing both methods.
 */
namespace Simulation
{
	// Client 用の SimJsonNormalLoginBonusData の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonNormalLoginBonusDataSerializer
	{
		public SimJsonNormalLoginBonusDataSerializer()
		{
		}
		
		public static Simulation.SimJsonNormalLoginBonusData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonNormalLoginBonusData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonNormalLoginBonusData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// Each field keeps its class default when the Verify call for its key returns false.
			Simulation.SimJsonNormalLoginBonusData __data = new Simulation.SimJsonNormalLoginBonusData();
			
			// month
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("month");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalLoginBonusData.month", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					// The long is narrowed to int, so under default unchecked arithmetic a value
					// such as 4294967297 arrives as 1.
					__data.month = (int)__jsonData2.GetLong();
				}
			}
			
			
			// days
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("days");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalLoginBonusData.days", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.days = (int)__jsonData2.GetLong();
				}
			}
			
			
			// rewards
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("rewards");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalLoginBonusData.rewards", ref __jsonData2, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue,null))
				{
					// The array is sized from the list count before it is filled, so its length
					// matches the JSON list, and the elements are parsed in index order.
					__data.rewards = new Simulation.SimJsonLoginBonusRewardData[__jsonData2.Count];
					for(int __cnt1=0;__cnt1 < __jsonData2.Count;__cnt1++)
					{
						__data.rewards[__cnt1] = SimJsonLoginBonusRewardDataSerializer.DeserializeJsonData(__jsonData2[__cnt1]);
					}
				}
			}
			
			
			// Runs after all three Pickout calls, so it sees the object in the state those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonNormalLoginBonusData", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonNormalLoginBonusData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			__jsonData["month"] = (DRAROTEC.SysJsonData)((long)__data.month);
			__jsonData["days"] = (DRAROTEC.SysJsonData)((long)__data.days);
			// Rewards are appended in array order, and rewards must not be null because a foreach
			// over a null array throws NullReferenceException.
			foreach(Simulation.SimJsonLoginBonusRewardData __cnt1 in __data.rewards)
			{
				__jsonData["rewards"].Add(SimJsonLoginBonusRewardDataSerializer.SerializeJsonData(__cnt1));
			}
			
			
			return __jsonData;
		}
	}
}
