/*
 * Converts monster action-judge records between JSON text, SysJsonData trees and
 * SimJsonMonsterActionJudgeData objects. Deserialize parses the text and passes the tree to
 * DeserializeJsonData. That method creates an empty record and, for each of the 27 keys in turn,
 * picks the node out of the shared object, calls SysJsonUtil.Verify on it and copies the value
 * only when Verify returns true. Integer keys are checked as Long and narrowed to int, and the two
 * passedTime keys are checked as Double and narrowed to float. SerializeJsonData writes the same
 * 27 keys into a new dictionary, and Serialize renders that dictionary as text.
 */
using UnityEngine;
using System;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・判定データ
	/// </summary>
	public class SimJsonMonsterActionJudgeDataSerializer
	{
		/// <summary>
		/// デシリアライズ
		/// </summary>
		public static SimJsonMonsterActionJudgeData Deserialize(string __jsonText)
		{
			// Only parsing happens here, so callers that already hold a SysJsonData tree can go
			// straight to DeserializeJsonData and skip the text step.
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// シリアライズ
		/// </summary>
		public static string Serialize(SimJsonMonsterActionJudgeData __data)
		{
			// A new tree is built from __data on every call, and nothing is kept between calls.
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// デシリアライズ(SysJsonDataより)
		/// </summary>
		public static SimJsonMonsterActionJudgeData DeserializeJsonData(SysJsonData __jsonData)
		{
			// The data class declares no initializers, so a key whose check fails leaves 0 in its
			// int field or 0f in its float field.
			SimJsonMonsterActionJudgeData __data = new SimJsonMonsterActionJudgeData();
			// "condId": int
			{
				// Each block picks one key out of the shared __jsonData, and the braces keep every
				// pickout local so the same name can be reused for each key.
				SysJsonData pickout = __jsonData.Pickout("condId");
				// pickout is passed by ref, so Verify may replace the node that GetLong then
				// reads. Every key in this class passes true as the fourth argument and the full
				// double range as bounds. The mission reward reader passes false for its msg and
				// stat keys, so the two readers do not use the same setting.
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condId", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					// In the default unchecked context this explicit cast keeps only the low 32
					// bits of the long, so 4294967301 would be stored as 5, while values from
					// -2147483648 to 2147483647 pass through unchanged; every int key below uses
					// the same cast.
					__data.condId = (int) pickout.GetLong();
				}
			}
			// "orderId": int
			{
				SysJsonData pickout = __jsonData.Pickout("orderId");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.orderId", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.orderId = (int) pickout.GetLong();
				}
			}
			// "passedTime_H": float
			{
				SysJsonData pickout = __jsonData.Pickout("passedTime_H");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.passedTime_H", ref pickout, SysJsonType.Double, true, double.MinValue, double.MaxValue, null) == true)
				{
					// The value is read as a double and narrowed to float, which keeps about seven
					// significant digits, so 12.345678901 becomes roughly 12.34568.
					__data.passedTime_H = (float) pickout.GetDouble();
				}
			}
			// "passedTime_L": float
			{
				SysJsonData pickout = __jsonData.Pickout("passedTime_L");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.passedTime_L", ref pickout, SysJsonType.Double, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.passedTime_L = (float) pickout.GetDouble();
				}
			}
			// "remainRate_H": int
			{
				SysJsonData pickout = __jsonData.Pickout("remainRate_H");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.remainRate_H", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.remainRate_H = (int) pickout.GetLong();
				}
			}
			// "remainRate_L": int
			{
				SysJsonData pickout = __jsonData.Pickout("remainRate_L");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.remainRate_L", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.remainRate_L = (int) pickout.GetLong();
				}
			}
			// "condition_Ps": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Ps");
				// The eleven condition_ keys and then the four aura_ keys follow the same
				// Long-to-int steps as condId, in the field order of the data class and of
				// SerializeJsonData.
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Ps", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Ps = (int) pickout.GetLong();
				}
			}
			// "condition_Dk": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Dk");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Dk", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Dk = (int) pickout.GetLong();
				}
			}
			// "condition_Ag": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Ag");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Ag", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Ag = (int) pickout.GetLong();
				}
			}
			// "condition_Iv": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Iv");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Iv", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Iv = (int) pickout.GetLong();
				}
			}
			// "condition_St": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_St");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_St", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_St = (int) pickout.GetLong();
				}
			}
			// "condition_ST": int
			{
				// condition_ST and condition_St are separate keys that differ only by case, so
				// renaming either one must keep its Pickout string, its Verify label and its
				// SerializeJsonData key in step.
				SysJsonData pickout = __jsonData.Pickout("condition_ST");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_ST", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_ST = (int) pickout.GetLong();
				}
			}
			// "condition_Sl": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Sl");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Sl", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Sl = (int) pickout.GetLong();
				}
			}
			// "condition_Fl": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Fl");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Fl", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Fl = (int) pickout.GetLong();
				}
			}
			// "condition_Fr": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Fr");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Fr", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Fr = (int) pickout.GetLong();
				}
			}
			// "condition_Bi": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Bi");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Bi", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Bi = (int) pickout.GetLong();
				}
			}
			// "condition_Sh": int
			{
				SysJsonData pickout = __jsonData.Pickout("condition_Sh");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.condition_Sh", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.condition_Sh = (int) pickout.GetLong();
				}
			}
			// "aura_Ba": int
			{
				SysJsonData pickout = __jsonData.Pickout("aura_Ba");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.aura_Ba", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.aura_Ba = (int) pickout.GetLong();
				}
			}
			// "aura_Dm": int
			{
				SysJsonData pickout = __jsonData.Pickout("aura_Dm");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.aura_Dm", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.aura_Dm = (int) pickout.GetLong();
				}
			}
			// "aura_Ht": int
			{
				SysJsonData pickout = __jsonData.Pickout("aura_Ht");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.aura_Ht", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.aura_Ht = (int) pickout.GetLong();
				}
			}
			// "aura_Cd": int
			{
				SysJsonData pickout = __jsonData.Pickout("aura_Cd");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.aura_Cd", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.aura_Cd = (int) pickout.GetLong();
				}
			}
			// "parameter_H": int
			{
				SysJsonData pickout = __jsonData.Pickout("parameter_H");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.parameter_H", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.parameter_H = (int) pickout.GetLong();
				}
			}
			// "parameter_L": int
			{
				SysJsonData pickout = __jsonData.Pickout("parameter_L");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.parameter_L", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.parameter_L = (int) pickout.GetLong();
				}
			}
			// "place": int
			{
				SysJsonData pickout = __jsonData.Pickout("place");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.place", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.place = (int) pickout.GetLong();
				}
			}
			// "monsterNum_H": int
			{
				SysJsonData pickout = __jsonData.Pickout("monsterNum_H");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.monsterNum_H", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.monsterNum_H = (int) pickout.GetLong();
				}
			}
			// "monsterNum_L": int
			{
				SysJsonData pickout = __jsonData.Pickout("monsterNum_L");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.monsterNum_L", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.monsterNum_L = (int) pickout.GetLong();
				}
			}
			// "aiBlockId": int
			{
				SysJsonData pickout = __jsonData.Pickout("aiBlockId");
				if (SysJsonUtil.Verify("SimJsonMonsterActionJudgeData.aiBlockId", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.aiBlockId = (int) pickout.GetLong();
				}
			}
			// This runs once, after all 27 Pickout calls, on the same object, so it sees what
			// remains of the input. Moving it above the field blocks, or adding a field without a
			// matching Pickout, changes what it is given.
			SysJsonUtil.VerifyEmptyObject("SimJsonMonsterActionJudgeData", __jsonData);
			return __data;
		}

		/// <summary>
		/// シリアライズ(SysJsonDataへ)
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonMonsterActionJudgeData __data)
		{
			// Keys are written in the order DeserializeJsonData reads them, and each one is
			// written unconditionally, so all 27 keys are present in the output even when a value
			// is 0.
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["condId"] = __data.condId;
			__jsonData["orderId"] = __data.orderId;
			// Float fields are written as float, and on reading DeserializeJsonData checks them as
			// Double and casts them back to float.
			__jsonData["passedTime_H"] = __data.passedTime_H;
			__jsonData["passedTime_L"] = __data.passedTime_L;
			__jsonData["remainRate_H"] = __data.remainRate_H;
			__jsonData["remainRate_L"] = __data.remainRate_L;
			__jsonData["condition_Ps"] = __data.condition_Ps;
			__jsonData["condition_Dk"] = __data.condition_Dk;
			__jsonData["condition_Ag"] = __data.condition_Ag;
			__jsonData["condition_Iv"] = __data.condition_Iv;
			__jsonData["condition_St"] = __data.condition_St;
			__jsonData["condition_ST"] = __data.condition_ST;
			__jsonData["condition_Sl"] = __data.condition_Sl;
			__jsonData["condition_Fl"] = __data.condition_Fl;
			__jsonData["condition_Fr"] = __data.condition_Fr;
			__jsonData["condition_Bi"] = __data.condition_Bi;
			__jsonData["condition_Sh"] = __data.condition_Sh;
			__jsonData["aura_Ba"] = __data.aura_Ba;
			__jsonData["aura_Dm"] = __data.aura_Dm;
			__jsonData["aura_Ht"] = __data.aura_Ht;
			__jsonData["aura_Cd"] = __data.aura_Cd;
			__jsonData["parameter_H"] = __data.parameter_H;
			__jsonData["parameter_L"] = __data.parameter_L;
			__jsonData["place"] = __data.place;
			__jsonData["monsterNum_H"] = __data.monsterNum_H;
			__jsonData["monsterNum_L"] = __data.monsterNum_L;
			__jsonData["aiBlockId"] = __data.aiBlockId;
			return __jsonData;
		}
	}
}
