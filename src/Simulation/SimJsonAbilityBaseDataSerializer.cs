/*
 * Converts ability base records between JSON text and SimJsonAbilityBaseData objects in both
 * directions. Deserialize parses the text into a SysJsonData tree and hands it to
 * DeserializeJsonData. That method takes each known key out of the tree, checks its type and
 * copies it into a fresh object. Serialize goes the other way through SerializeJsonData, which
 * builds a dictionary tree and then renders it as text. Both paths use the same eighteen keys, so
 * a key added to one must also be added to the other to keep a round trip intact.
 */
using System;
namespace Simulation { public class SimJsonAbilityBaseDataSerializer {
public static SimJsonAbilityBaseData Deserialize(string __jsonText) {
	// The tree is built here and only the reader consumes it, so picking keys out of it never
	// touches anything the caller holds.
	var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
	return DeserializeJsonData(__jsonData);
}

public static string Serialize(SimJsonAbilityBaseData __data) {
	return SerializeJsonData(__data).ToString(true, true);
}

/// <summary>
/// Each key is picked out of the object as it is read, so the final check sees only unknown
/// leftover keys.
/// </summary>
public static SimJsonAbilityBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
	// Starts from a fresh object, so a field whose key is missing or fails Verify keeps the value
	// the object was constructed with, and the rest of the read still goes on.
	SimJsonAbilityBaseData __data = new SimJsonAbilityBaseData();
	// The do/while(false) block only scopes the field reads; nothing breaks out of it.
	do {
		{
		// Every numeric field is read as a long and then cast to int, so in an unchecked context a
		// value outside the int range, such as 4294967297, arrives as 1 instead of being rejected.
		var data = __jsonData.Pickout("id");
		// The final argument marks the key as required; required fields here are id, name and
		// detail.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.id", ref data, DRAROTEC.SysJsonType.Long, true))
			__data.id = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("name");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.name", ref data, DRAROTEC.SysJsonType.String, true))
			__data.name = data.GetString();
		}
		{
		var data = __jsonData.Pickout("detail");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.detail", ref data, DRAROTEC.SysJsonType.String, true))
			__data.detail = data.GetString();
		}
		{
		// From here on every key is optional, since the last argument is false; the keys with
		// suffix 1 and suffix 2 are two groups with the same five names, read one after the other.
		var data = __jsonData.Pickout("condId1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.condId1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.condId1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("weapon1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.weapon1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.weapon1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("classis1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.classis1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.classis1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("familia1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.familia1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.familia1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectId1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.affectId1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.affectId1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("condId2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.condId2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.condId2 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("weapon2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.weapon2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.weapon2 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("classis2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.classis2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.classis2 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("familia2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.familia2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.familia2 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectId2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.affectId2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.affectId2 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectRate");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.affectRate", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.affectRate = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("affectTime");
		// Stored as double in JSON and narrowed to float here, so precision can be lost.
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.affectTime", ref data, DRAROTEC.SysJsonType.Double, false))
			__data.affectTime = (float)data.GetDouble();
		}
		{
		var data = __jsonData.Pickout("affectExp");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.affectExp", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.affectExp = (int)data.GetLong();
		}
		{
		// Any key not named in these reads, including a misspelled one, stays in the object and is
		// caught by the leftover check below.
		var data = __jsonData.Pickout("param1");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.param1", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.param1 = (int)data.GetLong();
		}
		{
		var data = __jsonData.Pickout("param2");
		if(DRAROTEC.SysJsonUtil.Verify("SimJsonAbilityBaseData.param2", ref data, DRAROTEC.SysJsonType.Long, false))
			__data.param2 = (int)data.GetLong();
		}
	} while(false);
	// Reports keys that no field consumed, so a schema mismatch is surfaced instead of silently
	// ignored.
	DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonAbilityBaseData", __jsonData);
	// The object is returned even when a required key was missing or a type check failed, because
	// the result of Verify only controls the single assignment that follows it.
	return __data;
}

/// <summary>
/// Writes every field, including defaults, so a round trip always produces all keys.
/// </summary>
public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonAbilityBaseData __data) {
	DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
	do {
		// Keys are written under exactly the names DeserializeJsonData picks out, which lets its
		// output be read back without tripping the leftover check.
		__jsonData["id"] = __data.id;
		__jsonData["name"] = __data.name;
		__jsonData["detail"] = __data.detail;
		__jsonData["condId1"] = __data.condId1;
		__jsonData["weapon1"] = __data.weapon1;
		__jsonData["classis1"] = __data.classis1;
		__jsonData["familia1"] = __data.familia1;
		__jsonData["affectId1"] = __data.affectId1;
		__jsonData["condId2"] = __data.condId2;
		__jsonData["weapon2"] = __data.weapon2;
		__jsonData["classis2"] = __data.classis2;
		__jsonData["familia2"] = __data.familia2;
		__jsonData["affectId2"] = __data.affectId2;
		__jsonData["affectRate"] = __data.affectRate;
		// affectTime is written from the float field, so a value read from JSON as a double comes
		// back with only float precision; for example, 0.1 returns as about 0.100000001.
		__jsonData["affectTime"] = __data.affectTime;
		__jsonData["affectExp"] = __data.affectExp;
		__jsonData["param1"] = __data.param1;
		__jsonData["param2"] = __data.param2;
	} while(false);
	return __jsonData;
}
}; }
