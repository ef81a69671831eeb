/*
 * Converts a monsterpedia list item, made of a monster id and an isNew flag, between
 * SimJsonMonsterpediaItemData and SysJsonData. DeserializeJsonData picks out monsterId as a Long
 * and isNew as a Bool, passes each through Verify before storing it, and then calls
 * VerifyEmptyObject. SerializeJsonData writes both values back, and Serialize renders the tree as
 * text with ToString(true, true).
 */
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonMonsterpediaItemData
{
	public int monsterId = 0;
	public bool isNew = false;
}//class SimJsonMonsterpediaItemData

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonMonsterpediaItemDataSerializer
{
	public static SimJsonMonsterpediaItemData Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonMonsterpediaItemData data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonMonsterpediaItemData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonMonsterpediaItemData DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonMonsterpediaItemData data = new SimJsonMonsterpediaItemData();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("monsterId");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaItemData.monsterId", ref f, SysJsonType.Long, true))
		{	v = f;

			data.monsterId = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("isNew");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaItemData.isNew", ref f, SysJsonType.Bool, true))
		{	v = f;

			// isNew is read with GetBool only after Verify checks it against SysJsonType.Bool; if
			// Verify returns false, isNew stays false.
			data.isNew = v.GetBool();
		}


		SysJsonUtil.VerifyEmptyObject("SimJsonMonsterpediaItemData", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonMonsterpediaItemData __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["monsterId"] = __data.monsterId;
		json["isNew"] = __data.isNew;

		return json;
	}
}//class SimJsonMonsterpediaItemDataSerializer

}// namespace Simulation
