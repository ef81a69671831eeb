/*
 * Converts invite responses between JSON text and SimJsonAtomInvite. DeserializeJsonData takes
 * res, msg, stat, invite_url and invite_code out of a tree and then reports any keys it did not
 * take. SerializeJsonData writes all five keys back.
 */
using System;
namespace Simulation { public class SimJsonAtomInviteSerializer {
public static SimJsonAtomInvite Deserialize(string __jsonText) {
	var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
	return DeserializeJsonData(__jsonData);
}

public static string Serialize(SimJsonAtomInvite __data) {
	return SerializeJsonData(__data).ToString(true, true);
}

/// <summary>
/// res, invite_url and invite_code are required; msg and stat fall back to their defaults when
/// absent.
/// </summary>
public static SimJsonAtomInvite DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
	// A missing msg or stat leaves that field at its constructed value, so a reader of the result
	// should not assume either one came from the response.
	SimJsonAtomInvite __data = new SimJsonAtomInvite();
	do {
		{
		var data = __jsonData.Pickout("res");
		// The value of res does not stop the read; the later keys are still taken whatever res
		// holds.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomInvite.res", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.res = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("msg");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomInvite.msg", ref data, DRAROTEC.SysJsonType.String, false))
			__data.msg = data.GetString();
		}
		{
		var data = __jsonData.Pickout("stat");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomInvite.stat", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.stat = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("invite_url");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomInvite.invite_url", ref data, DRAROTEC.SysJsonType.String, true))
			__data.invite_url = data.GetString();
		}
		{
		var data = __jsonData.Pickout("invite_code");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAtomInvite.invite_code", ref data, DRAROTEC.SysJsonType.String, true))
			__data.invite_code = data.GetString();
		}
	} while(false);
	// Runs after every field has been picked out, so only unrecognized keys remain to be reported.
	DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonAtomInvite", __jsonData);
	return __data;
}

public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonAtomInvite __data) {
	DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
	do {
		// Every field is written, so a msg or stat that was absent when read is written back with
		// its constructed value and is not left out.
		__jsonData["res"] = __data.res;
		__jsonData["msg"] = __data.msg;
		__jsonData["stat"] = __data.stat;
		__jsonData["invite_url"] = __data.invite_url;
		__jsonData["invite_code"] = __data.invite_code;
	} while(false);
	return __jsonData;
}
}; }
