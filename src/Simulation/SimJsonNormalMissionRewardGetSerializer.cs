/*
 * Converts SimJsonNormalMissionRewardGet to and from the DRAROTEC JSON tree. DeserializeJsonData
 * reads res, msg, stat, normalMission, rereaseMenu, scenario and nextTutorialId in that order. It
 * passes normalMission to SimJsonNormalMissionDataSerializer and reads rereaseMenu as a plain int
 * list. SerializeJsonData writes the same seven keys back.
 * SimSeqHttpRequestNormalMissionRewardGet.Deserialize runs DeserializeJsonData on the parsed reply
 * and keeps the result, which its GetResCode, GetErrorMessage and GetResStatus then read.
 */
using Simulation;

namespace Simulation
{
	// Client 用の SimJsonNormalMissionRewardGet の Serializer
	// このファイルは Tools の SerializeClassGenerator2.exe によって自動生成されているので、直接編集しないでください。
	
	public class SimJsonNormalMissionRewardGetSerializer
	{
		public SimJsonNormalMissionRewardGetSerializer()
		{
		}
		
		public static Simulation.SimJsonNormalMissionRewardGet Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		
		public static string Serialize(Simulation.SimJsonNormalMissionRewardGet __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static Simulation.SimJsonNormalMissionRewardGet DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			Simulation.SimJsonNormalMissionRewardGet __data = new Simulation.SimJsonNormalMissionRewardGet();
			
			// res
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("res");
				
				// Only res and normalMission pass true as the fourth argument to Verify, while the
				// other five keys pass false. Every field keeps its default when its Verify call
				// returns false.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.res", ref __jsonData2, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue,null))
				{
					// If res is missing or rejected, the object holds 0, which is the same value
					// the dummy server's default reply carries.
					__data.res = (int)__jsonData2.GetLong();
				}
			}
			
			
			// msg
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("msg");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.msg", ref __jsonData2, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue,null))
				{
					__data.msg = __jsonData2.GetString();
				}
			}
			
			
			// stat
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("stat");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.stat", ref __jsonData2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue,null))
				{
					__data.stat = (int)__jsonData2.GetLong();
				}
			}
			
			
			// normalMission
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("normalMission");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.normalMission", ref __jsonData2, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue,null))
				{
					__data.normalMission = SimJsonNormalMissionDataSerializer.DeserializeJsonData(__jsonData2);
				}
			}
			
			
			// rereaseMenu
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("rereaseMenu");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.rereaseMenu", ref __jsonData2, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue,null))
				{
					// Each element is read as a long and cast to int without its own Verify call,
					// unlike the object lists, which go through a child serializer.
					__data.rereaseMenu = new int[__jsonData2.Count];
					for(int __cnt1=0;__cnt1 < __jsonData2.Count;__cnt1++)
					{
						__data.rereaseMenu[__cnt1] = (int)__jsonData2[__cnt1].GetLong();
					}
				}
			}
			
			
			// scenario
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("scenario");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.scenario", ref __jsonData2, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue,null))
				{
					__data.scenario = __jsonData2.GetString();
				}
			}
			
			
			// nextTutorialId
			{
				DRAROTEC.SysJsonData __jsonData2 = __jsonData.Pickout("nextTutorialId");
				
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonNormalMissionRewardGet.nextTutorialId", ref __jsonData2, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue,null))
				{
					__data.nextTutorialId = (int)__jsonData2.GetLong();
				}
			}
			
			
			// Runs after all seven Pickout calls, so it sees the object in the state those calls
			// left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonNormalMissionRewardGet", __jsonData);
			return __data;
		}
		
		public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonNormalMissionRewardGet __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
			__jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			__jsonData["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
			// normalMission must not be null here. The class initializes it, and
			// SimJsonNormalMissionDataSerializer then loops over its mission array.
			__jsonData["normalMission"] = SimJsonNormalMissionDataSerializer.SerializeJsonData(__data.normalMission);
			// Menu ids are appended in array order, and an empty array adds nothing.
			foreach(int __cnt1 in __data.rereaseMenu)
			{
				__jsonData["rereaseMenu"].Add((DRAROTEC.SysJsonData)((long)__cnt1));
			}
			
			__jsonData["scenario"] = (DRAROTEC.SysJsonData)(__data.scenario);
			__jsonData["nextTutorialId"] = (DRAROTEC.SysJsonData)((long)__data.nextTutorialId);
			
			
			return __jsonData;
		}
	}
}
