/*
 * Converts affect parameter records between JSON text and SimJsonAffectParamData, with Deserialize
 * and Serialize wrapping a tree-level reader and writer that use the same five keys. Every key
 * here is read as required, and each one is type-checked before it is copied.
 */
using System;
namespace Simulation { public class SimJsonAffectParamDataSerializer {
public static SimJsonAffectParamData Deserialize(string __jsonText) {
	var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
	return DeserializeJsonData(__jsonData);
}

public static string Serialize(SimJsonAffectParamData __data) {
	return SerializeJsonData(__data).ToString(true, true);
}

/// <summary>
/// Every field is read as required; leftover keys are checked after the reads.
/// </summary>
public static SimJsonAffectParamData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
	SimJsonAffectParamData __data = new SimJsonAffectParamData();
	do {
		{
		// A key that is missing or of the wrong type is not assigned, so the field keeps its
		// constructed value while the remaining keys are still read.
		var data = __jsonData.Pickout("affectId");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAffectParamData.affectId", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.affectId = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectRate");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAffectParamData.affectRate", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.affectRate = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectTime");
		// Read as double and narrowed to float.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAffectParamData.affectTime", ref data, DRAROTEC.SysJsonType.Double, true))
			__data.affectTime = (float)data.GetDouble();
		}
		{
		var data = __jsonData.Pickout("affectValue");
		// affectValue and affectOption are cast from long to int, so input outside the int range
		// does not keep its value.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAffectParamData.affectValue", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.affectValue = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectOption");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAffectParamData.affectOption", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.affectOption = (int)data.GetLong();
		}
	} while(false);
	DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonAffectParamData", __jsonData);
	return __data;
}

public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonAffectParamData __data) {
	DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
	do {
		__jsonData["affectId"] = __data.affectId;
		__jsonData["affectRate"] = __data.affectRate;
		// The float affectTime is written back, so a double read earlier returns with only float
		// precision.
		__jsonData["affectTime"] = __data.affectTime;
		__jsonData["affectValue"] = __data.affectValue;
		__jsonData["affectOption"] = __data.affectOption;
	} while(false);
	return __jsonData;
}
}; }
