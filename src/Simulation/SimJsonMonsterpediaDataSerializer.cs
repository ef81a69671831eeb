/*
 * Converts a monsterpedia entry between SimJsonMonsterpediaData and a SysJsonData tree.
 * Deserialize parses the text and hands the tree to DeserializeJsonData. That method picks out
 * each key in a fixed order, checks it with SysJsonUtil.Verify, fills the matching field and calls
 * VerifyEmptyObject last on the same object. Gear and quest entries go element by element to their
 * own serializers. SerializeJsonData builds the tree in the other direction, and Serialize renders
 * it with ToString(true, true).
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonMonsterpediaData
{
	public int monsterId = 0;
	public int killNum = 0;
	public string lengthText = string.Empty;
	public string weightText = string.Empty;
	/// <summary>
	/// Starts as an empty array rather than null, so the foreach in SerializeJsonData can run on a
	/// freshly built object.
	/// </summary>
	public SimJsonMonsterpediaGearData[] gear = new SimJsonMonsterpediaGearData[0];
	public SimJsonQuestData[] questData = { };
	public string flavorText = string.Empty;
}//class SimJsonMonsterpediaData

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonMonsterpediaDataSerializer
{
	public static SimJsonMonsterpediaData Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonMonsterpediaData data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonMonsterpediaData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonMonsterpediaData DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonMonsterpediaData data = new SimJsonMonsterpediaData();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("monsterId");
		// The last argument to Verify differs by key: true for monsterId, killNum, gear and
		// flavorText, false for lengthText, weightText and questData. Whenever Verify returns
		// false, the field keeps its initializer value.
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.monsterId", ref f, SysJsonType.Long, true))
		{	v = f;

			// The long is narrowed to int; in an unchecked context only the low 32 bits survive,
			// so 4294967297 would become 1.
			data.monsterId = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("killNum");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.killNum", ref f, SysJsonType.Long, true))
		{	v = f;

			data.killNum = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("lengthText");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.lengthText", ref f, SysJsonType.String, false))
		{	v = f;

			data.lengthText = v.GetString();
		}

		f    = __jsonData.Pickout("weightText");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.weightText", ref f, SysJsonType.String, false))
		{	v = f;

			data.weightText = v.GetString();
		}

		f    = __jsonData.Pickout("gear");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.gear", ref f, SysJsonType.List, true))
		{	v = f;

			// The array is sized from the JSON list so that list element i lands at gear[i]; three
			// entries give gear[0] to gear[2].
			data.gear = new SimJsonMonsterpediaGearData[v.Count];

			for (int i = 0; i < v.Count; i++)
			{
				data.gear[i] = SimJsonMonsterpediaGearDataSerializer.DeserializeJsonData(v[i]);
			}
		}

		f    = __jsonData.Pickout("questData");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.questData", ref f, SysJsonType.List, false))
		{	v = f;

			data.questData = new SimJsonQuestData[v.Count];

			for (int i = 0; i < v.Count; i++)
			{
				data.questData[i] = SimJsonQuestDataSerializer.DeserializeJsonData(v[i]);
			}
		}

		f    = __jsonData.Pickout("flavorText");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaData.flavorText", ref f, SysJsonType.String, true))
		{	v = f;

			data.flavorText = v.GetString();
		}


		// Called only after all seven keys have been picked out above.
		SysJsonUtil.VerifyEmptyObject("SimJsonMonsterpediaData", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonMonsterpediaData __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["monsterId"] = __data.monsterId;
		json["killNum"] = __data.killNum;
		json["lengthText"] = __data.lengthText;
		json["weightText"] = __data.weightText;
		// Each gear element is serialized by SimJsonMonsterpediaGearDataSerializer and added under
		// the gear key in array order; an empty array adds nothing.
		foreach(var d in __data.gear)
		{
			json["gear"].Add(SimJsonMonsterpediaGearDataSerializer.SerializeJsonData(d));
		}
		foreach(var d in __data.questData)
		{
			json["questData"].Add(SimJsonQuestDataSerializer.SerializeJsonData(d));
		}
		json["flavorText"] = __data.flavorText;

		return json;
	}
}//class SimJsonMonsterpediaDataSerializer

}// namespace Simulation
