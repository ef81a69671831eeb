/*
 * Converts SimJsonOptionFaceSet to and from the DRAROTEC JSON tree. DeserializeJsonData reads res,
 * msg and stat, and SerializeJsonData writes the same three keys, widening the ints to long.
 * SimSeqHttpRequestOptionFaceSet.Deserialize runs DeserializeJsonData on the server reply, and
 * that class's GetResCode, GetErrorMessage and GetResStatus read the resulting fields.
 */
using Simulation;

namespace Simulation
{
	// Client 用の SimJsonOptionFaceSet の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonOptionFaceSetSerializer
	{
		public SimJsonOptionFaceSetSerializer()
		{
		}
		
		public static Simulation.SimJsonOptionFaceSet Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonOptionFaceSet __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonOptionFaceSet DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			Simulation.SimJsonOptionFaceSet __data = new Simulation.SimJsonOptionFaceSet();
			
			// res
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("res");
				
				// Only res passes true as the fourth argument to Verify, while msg and stat pass
				// false. Each field keeps its default when its check returns false.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceSet.res", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.res = (int)__jsonData2.GetLong();
				}
			}
			
			
			// msg
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("msg");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceSet.msg", ref __jsonData2, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue,null))
				{
					__data.msg = __jsonData2.GetString();
				}
			}
			
			
			// stat
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("stat");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceSet.stat", ref __jsonData2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue,null))
				{
					__data.stat = (int)__jsonData2.GetLong();
				}
			}
			
			
			// Runs after the three Pickout calls, so it sees the object in the state those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionFaceSet", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonOptionFaceSet __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			// res and stat are widened to long to match the Long type checked during
			// deserialization.
			__jsonData["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
			__jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			__jsonData["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
			
			
			return __jsonData;
		}
	}
}
