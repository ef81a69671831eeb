/*
 * Converts SimJsonOptionFaceList to and from the DRAROTEC JSON tree. DeserializeJsonData reads
 * res, msg and stat, then reads the faces list one element at a time. SerializeJsonData writes the
 * same four keys and appends each face id. SimSeqHttpRequestOptionFaceList.Deserialize runs
 * DeserializeJsonData on the server reply.
 */
using Simulation;

namespace Simulation
{
	// Client 用の SimJsonOptionFaceList の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonOptionFaceListSerializer
	{
		public SimJsonOptionFaceListSerializer()
		{
		}
		
		public static Simulation.SimJsonOptionFaceList Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonOptionFaceList __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonOptionFaceList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			Simulation.SimJsonOptionFaceList __data = new Simulation.SimJsonOptionFaceList();
			
			// res
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("res");
				
				// res and faces pass true as the fourth argument to Verify, while msg and stat
				// pass false. Any field whose check returns false keeps its default.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceList.res", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					__data.res = (int)__jsonData2.GetLong();
				}
			}
			
			
			// msg
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("msg");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceList.msg", ref __jsonData2, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue,null))
				{
					__data.msg = __jsonData2.GetString();
				}
			}
			
			
			// stat
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("stat");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceList.stat", ref __jsonData2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue,null))
				{
					__data.stat = (int)__jsonData2.GetLong();
				}
			}
			
			
			// faces
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("faces");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionFaceList.faces", ref __jsonData2, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue,null))
				{
					// The array is sized to the list count, so a list of four ids gives
					// faces.Length 4, and each element is cast from long to int.
					__data.faces = new int[__jsonData2.Count];
					for(int __cnt1=0;__cnt1 < __jsonData2.Count;__cnt1++)
					{
						__data.faces[__cnt1] = (int)__jsonData2[__cnt1].GetLong();
					}
				}
			}
			
			
			// Runs after all four Pickout calls, so it sees the object in the state those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionFaceList", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonOptionFaceList __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
			__jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			__jsonData["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
			// faces must not be null for this loop. The class default is an empty array, which
			// appends nothing.
			foreach(int __cnt1 in __data.faces)
			{
				__jsonData["faces"].Add((DRAROTEC.SysJsonData)((long)__cnt1));
			}
			
			
			return __jsonData;
		}
	}
}
