/*
 * Converts one gear entry, made of gearId and gearGetStatus, between SimJsonMonsterpediaGearData
 * and SysJsonData. DeserializeJsonData picks out both keys, checks each as a Long with Verify,
 * narrows it to int and then calls VerifyEmptyObject. SerializeJsonData writes the two ints into a
 * new dictionary. SimJsonMonsterpediaDataSerializer calls these methods once for each element of
 * its gear array.
 */
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonMonsterpediaGearData
{
	public int gearId = 0;
	public int gearGetStatus = 0;
}//class SimJsonMonsterpediaGearData

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonMonsterpediaGearDataSerializer
{
	public static SimJsonMonsterpediaGearData Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonMonsterpediaGearData data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonMonsterpediaGearData __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonMonsterpediaGearData DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonMonsterpediaGearData data = new SimJsonMonsterpediaGearData();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("gearId");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaGearData.gearId", ref f, SysJsonType.Long, true))
		{	v = f;

			data.gearId = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("gearGetStatus");
		if (SysJsonUtil.Verify("SimJsonMonsterpediaGearData.gearGetStatus", ref f, SysJsonType.Long, true))
		{	v = f;

			data.gearGetStatus = (int)(v.GetLong());
		}


		// Called only after both gearId and gearGetStatus have been picked out, so the check runs
		// last on this object.
		SysJsonUtil.VerifyEmptyObject("SimJsonMonsterpediaGearData", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonMonsterpediaGearData __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["gearId"] = __data.gearId;
		json["gearGetStatus"] = __data.gearGetStatus;

		return json;
	}
}//class SimJsonMonsterpediaGearDataSerializer

}// namespace Simulation
