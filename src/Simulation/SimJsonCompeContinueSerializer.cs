/*
 * Converts SimJsonCompeContinue to and from JSON. DeserializeJsonData reads res, msg and stat,
 * assigns each only when Verify accepts it, and then runs VerifyEmptyObject. SerializeJsonData
 * writes the three keys back, widening the ints to long.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeContinueSerializer
	{
		public static SimJsonCompeContinue Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonCompeContinue __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		public static SimJsonCompeContinue DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeContinue __data = new SimJsonCompeContinue ();
			DRAROTEC.SysJsonData res = __jsonData.Pickout ("res");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeContinue.res", ref res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.res = (int)res.GetLong ();
			}
			DRAROTEC.SysJsonData msg = __jsonData.Pickout ("msg");
			// msg and stat pass false to Verify, where res passes true. When a value is not
			// assigned, msg stays string.Empty and stat stays 0 from the class defaults.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeContinue.msg", ref msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				__data.msg = msg.GetString ();
			}
			DRAROTEC.SysJsonData stat = __jsonData.Pickout ("stat");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeContinue.stat", ref stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				__data.stat = (int)stat.GetLong ();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonCompeContinue", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonCompeContinue __data)
		{
			// Keys are written in the order res, msg, stat, the same order the deserializer reads
			// them.
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			__jsonData["res"] = ((long)__data.res);
			__jsonData["msg"] = (__data.msg);
			__jsonData["stat"] = ((long)__data.stat);
			return __jsonData;
		}
	}
}
