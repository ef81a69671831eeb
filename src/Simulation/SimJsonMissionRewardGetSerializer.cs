/*
 * Converts the mission reward response between JSON text, a SysJsonData tree and a
 * SimJsonMissionRewardGet holding res, msg and stat. Deserialize parses the text and hands the
 * tree to DeserializeJsonData, while Serialize builds a tree with SerializeJsonData and renders it
 * with ToString. Reading picks out each key, passes it to SysJsonUtil.Verify and copies the value
 * only when Verify returns true, then calls VerifyEmptyObject on the same object.
 */
using UnityEngine;
using System;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// ミッション報酬受取のレスポンス
	/// </summary>
	public class SimJsonMissionRewardGetSerializer
	{
		/// <summary>
		/// デシリアライズ
		/// </summary>
		public static SimJsonMissionRewardGet Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// シリアライズ
		/// </summary>
		public static string Serialize(SimJsonMissionRewardGet __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// デシリアライズ(SysJsonDataより)
		/// </summary>
		public static SimJsonMissionRewardGet DeserializeJsonData(SysJsonData __jsonData)
		{
			// A key whose check fails leaves its field at whatever this new instance was
			// constructed with.
			SimJsonMissionRewardGet __data = new SimJsonMissionRewardGet();
			// "res": int
			{
				SysJsonData pickout = __jsonData.Pickout("res");
				if (SysJsonUtil.Verify("SimJsonMissionRewardGet.res", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					// In C#'s default unchecked context this explicit cast keeps only the low 32
					// bits of the long, so 4294967301 would be stored as 5.
					__data.res = (int) pickout.GetLong();
				}
			}
			// "msg": string
			{
				SysJsonData pickout = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonMissionRewardGet.msg", ref pickout, SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
				{
					__data.msg = pickout.GetString();
				}
			}
			// "stat": int
			{
				SysJsonData pickout = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonMissionRewardGet.stat", ref pickout, SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
				{
					__data.stat = (int) pickout.GetLong();
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonMissionRewardGet", __jsonData);
			return __data;
		}

		/// <summary>
		/// シリアライズ(SysJsonDataへ)
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonMissionRewardGet __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			return __jsonData;
		}
	}
}
