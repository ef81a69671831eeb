/*
 * Converts SimJsonRankingSoloBattleParameter between text, the DRAROTEC JSON tree and the object.
 * Deserializing reads the status pair res and stat, the message msg, the nested battleParameter
 * through SimJsonBattleParameterDataSerializer, and cp. Serializing writes the same five keys.
 * SimSeqHttpRequestRankingSoloBattleParameter.Deserialize calls DeserializeJsonData on the parsed
 * response after reading client_wait from it.
 */
using System;
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingSoloBattleParameterSerializer
	{
		public static SimJsonRankingSoloBattleParameter Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingSoloBattleParameter __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingSoloBattleParameter DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingSoloBattleParameter out__ = new SimJsonRankingSoloBattleParameter();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("res");
			// res, battleParameter and cp pass true as Verify's fourth argument, while msg and
			// stat pass false; each field is assigned only when Verify returns true.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingSoloBattleParameter.res", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.res = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingSoloBattleParameter.msg", ref item__, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
			{
				// msg keeps its initializer when Verify returns false.
				out__.msg = item__.GetString();
			}
			DRAROTEC.SysJsonData item___ = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingSoloBattleParameter.stat", ref item___, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.stat = (int)item___.GetLong();
			}
			DRAROTEC.SysJsonData item____ = __jsonData.Pickout("battleParameter");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingSoloBattleParameter.battleParameter", ref item____, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				out__.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(item____);
			}
			DRAROTEC.SysJsonData item_____ = __jsonData.Pickout("cp");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingSoloBattleParameter.cp", ref item_____, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.cp = (int)item_____.GetLong();
			}
			// Runs once all five keys have been picked out, so it is handed the object as those
			// calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingSoloBattleParameter", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingSoloBattleParameter __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
			result["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			result["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
			result["battleParameter"] = SimJsonBattleParameterDataSerializer.Serialize(__data.battleParameter);
			result["cp"] = (DRAROTEC.SysJsonData)((long)__data.cp);
			return result;
		}
	}
}
