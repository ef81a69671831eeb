/*
 * Converts a monsterpedia reward result, made of a nested reward object and a message, between
 * SimJsonMonsterpediaRewardData and SysJsonData. The reward key must pass Verify as a Dictionary
 * and is handed whole to SimJsonRewardDataSerializer, so that serializer alone decides its layout.
 * msg is read as a string, and VerifyEmptyObject runs after both keys. SerializeJsonData mirrors
 * this, nesting the reward serializer's output under the reward key.
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonMonsterpediaRewardData
{
	/// <summary>
	/// Starts as a fresh SimJsonRewardData, so if the reward key fails Verify the result still
	/// holds a non-null default object.
	/// </summary>
	public SimJsonRewardData reward = new SimJsonRewardData();
	public string msg = string.Empty;
}//class SimJsonMonsterpediaRewardData

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonMonsterpediaRewardDataSerializer
{
	public static SimJsonMonsterpediaRewardData Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonMonsterpediaRewardData data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonMonsterpediaRewardData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonMonsterpediaRewardData DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonMonsterpediaRewardData data = new SimJsonMonsterpediaRewardData();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("reward");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaRewardData.reward", ref f, SysJsonType.Dictionary, true))
		{	v = f;

			data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(v);
		}

		f    = __jsonData.Pickout("msg");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaRewardData.msg", ref f, SysJsonType.String, true))
		{	v = f;

			data.msg = v.GetString();
		}


		SysJsonUtil.VerifyEmptyObject("SimJsonMonsterpediaRewardData", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonMonsterpediaRewardData __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
		json["msg"] = __data.msg;

		return json;
	}
}//class SimJsonMonsterpediaRewardDataSerializer

}// namespace Simulation
