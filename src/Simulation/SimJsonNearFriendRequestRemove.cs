/*
 * Holds and converts the NearFriendRequestRemove response, which carries only the res, msg and
 * stat fields. DeserializeJsonData picks out each key and checks it with Verify, passing true for
 * res and false for msg and stat. It narrows res and stat to int and then calls VerifyEmptyObject.
 * SerializeJsonData writes the three values into a new dictionary, and Serialize renders that tree
 * with ToString(true, true).
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonNearFriendRequestRemove
{
	/// <summary>
	/// res, msg and stat back GetResCode, GetErrorMessage and GetResStatus in
	/// SimSeqHttpRequestNearFriendRequestRemove.
	/// </summary>
	public int res = 0;
	public string msg = string.Empty;
	public int stat = 0;
}//class SimJsonNearFriendRequestRemove

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonNearFriendRequestRemoveSerializer
{
	public static SimJsonNearFriendRequestRemove Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonNearFriendRequestRemove data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonNearFriendRequestRemove __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonNearFriendRequestRemove DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonNearFriendRequestRemove data = new SimJsonNearFriendRequestRemove();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("res");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRemove.res", ref f, SysJsonType.Long, true))
		{	v = f;

			data.res = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("msg");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRemove.msg", ref f, SysJsonType.String, false))
		{	v = f;

			data.msg = v.GetString();
		}

		f    = __jsonData.Pickout("stat");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRemove.stat", ref f, SysJsonType.Long, false))
		{	v = f;

			data.stat = (int)(v.GetLong());
		}


		// Called only after res, msg and stat have all been picked out, so it runs last on this
		// object.
		SysJsonUtil.VerifyEmptyObject("SimJsonNearFriendRequestRemove", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonNearFriendRequestRemove __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["res"] = __data.res;
		json["msg"] = __data.msg;
		json["stat"] = __data.stat;

		return json;
	}
}//class SimJsonNearFriendRequestRemoveSerializer

}// namespace Simulation
