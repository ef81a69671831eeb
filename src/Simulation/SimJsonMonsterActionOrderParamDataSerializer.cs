/*
 * Converts one action order parameter, holding actionType, interval and restartPoint, between JSON
 * text, SysJsonData and SimJsonMonsterActionOrderParamData.
 * SimJsonMonsterActionOrderDataSerializer calls DeserializeJsonData and SerializeJsonData once for
 * each element of its orders list, so each element gets its own VerifyEmptyObject call.
 */
using UnityEngine;
using System;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・指示データ・行動指示内容
	/// </summary>
	public class SimJsonMonsterActionOrderParamDataSerializer
	{
		/// <summary>
		/// デシリアライズ
		/// </summary>
		public static SimJsonMonsterActionOrderParamData Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// シリアライズ
		/// </summary>
		public static string Serialize(SimJsonMonsterActionOrderParamData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// デシリアライズ(SysJsonDataより)
		/// </summary>
		public static SimJsonMonsterActionOrderParamData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonMonsterActionOrderParamData __data = new SimJsonMonsterActionOrderParamData();
			// "actionType": int
			{
				SysJsonData pickout = __jsonData.Pickout("actionType");
				if (SysJsonUtil.Verify("SimJsonMonsterActionOrderParamData.actionType", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.actionType = (int) pickout.GetLong();
				}
			}
			// "interval": float
			{
				SysJsonData pickout = __jsonData.Pickout("interval");
				if (SysJsonUtil.Verify("SimJsonMonsterActionOrderParamData.interval", ref pickout, SysJsonType.Double, true, double.MinValue, double.MaxValue, null) == true)
				{
					// interval is checked as Double and narrowed to float, so a JSON 0.1 is stored
					// as the nearest float, about 0.100000001.
					__data.interval = (float) pickout.GetDouble();
				}
			}
			// "restartPoint": bool
			{
				SysJsonData pickout = __jsonData.Pickout("restartPoint");
				// restartPoint is the only key checked as Bool. The field has no initializer, so
				// it stays false when Verify returns false.
				if (SysJsonUtil.Verify("SimJsonMonsterActionOrderParamData.restartPoint", ref pickout, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.restartPoint = pickout.GetBool();
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonMonsterActionOrderParamData", __jsonData);
			return __data;
		}

		/// <summary>
		/// シリアライズ(SysJsonDataへ)
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonMonsterActionOrderParamData __data)
		{
			// The three keys are written under the same names DeserializeJsonData picks out, so
			// each element written by the parent serializer can be read back here.
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["actionType"] = __data.actionType;
			__jsonData["interval"] = __data.interval;
			__jsonData["restartPoint"] = __data.restartPoint;
			return __jsonData;
		}
	}
}
