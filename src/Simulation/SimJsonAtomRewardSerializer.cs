/*
 * Converts SimJsonAtomReward to and from SysJsonData and JSON text. Deserialization picks each
 * known key out of the parsed object, checks its type, and then verifies what is left of the
 * object. A key that is missing or fails the check leaves the field at its default, 0 or empty.
 * Serialization always writes all five keys.
 */
using System;
namespace Simulation { public class SimJsonAtomRewardSerializer {
public static SimJsonAtomReward Deserialize(string __jsonText) {
	var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
	return DeserializeJsonData(__jsonData);
}

public static string Serialize(SimJsonAtomReward __data) {
	return SerializeJsonData(__data).ToString(true, true);
}

/// <summary>
/// Each key is picked out before VerifyEmptyObject inspects the remaining object, so unexpected
/// extra keys are the ones left for it to check.
/// </summary>
public static SimJsonAtomReward DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
	SimJsonAtomReward __data = new SimJsonAtomReward();
	// The do/while(false) runs its body exactly once, and nothing here leaves it early.
	do {
		{
		var data = __jsonData.Pickout("res");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomReward.res", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.res = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("msg");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomReward.msg", ref data, DRAROTEC.SysJsonType.String, false))
			__data.msg = data.GetString();
		}
		{
		var data = __jsonData.Pickout("stat");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomReward.stat", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.stat = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("prizepack_id");
		// Like res and info_msg, prizepack_id is verified with true as the final flag, while msg
		// and stat pass false.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomReward.prizepack_id", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.prizepack_id = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("info_msg");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomReward.info_msg", ref data, DRAROTEC.SysJsonType.String, true))
			__data.info_msg = data.GetString();
		}
	} while(false);
	DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonAtomReward", __jsonData);
	return __data;
}

public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonAtomReward __data) {
	DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
	do {
		__jsonData["res"] = __data.res;
		__jsonData["msg"] = __data.msg;
		__jsonData["stat"] = __data.stat;
		__jsonData["prizepack_id"] = __data.prizepack_id;
		__jsonData["info_msg"] = __data.info_msg;
	} while(false);
	return __jsonData;
}
}; }
