/*
 * Holds and converts the NearFriendRequestFind response: a result code, a message, a status, a
 * found count and a list of players. DeserializeJsonData picks out the five keys in order and
 * checks each with Verify. It hands every user_list element to SimJsonPlayerDataSerializer and
 * then calls VerifyEmptyObject. SerializeJsonData builds the same shape, creating the user_list
 * list first, and Serialize renders it with ToString(true, true).
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonNearFriendRequestFind
{
	/// <summary>
	/// res, msg and stat are read by GetResCode, GetErrorMessage and GetResStatus in
	/// SimSeqHttpRequestNearFriendRequestFind.
	/// </summary>
	public int res = 0;
	public string msg = string.Empty;
	public int stat = 0;
	/// <summary>
	/// found is stored as sent; this code never compares it with user_list.Length.
	/// </summary>
	public int found = 0;
	public SimJsonPlayerData[] user_list = new SimJsonPlayerData[0];
}//class SimJsonNearFriendRequestFind

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonNearFriendRequestFindSerializer
{
	public static SimJsonNearFriendRequestFind Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonNearFriendRequestFind data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonNearFriendRequestFind __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonNearFriendRequestFind DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonNearFriendRequestFind data = new SimJsonNearFriendRequestFind();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("res");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestFind.res", ref f, SysJsonType.Long, true))
		{	v = f;

			data.res = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("msg");
		// msg and stat pass false as the last argument to Verify, while res, found and user_list
		// pass true.
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestFind.msg", ref f, SysJsonType.String, false))
		{	v = f;

			data.msg = v.GetString();
		}

		f    = __jsonData.Pickout("stat");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestFind.stat", ref f, SysJsonType.Long, false))
		{	v = f;

			data.stat = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("found");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestFind.found", ref f, SysJsonType.Long, true))
		{	v = f;

			data.found = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("user_list");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestFind.user_list", ref f, SysJsonType.List, true))
		{	v = f;

			// Sized from the list count so that element i maps to user_list[i]; two players in the
			// JSON give a two-element array.
			data.user_list = new SimJsonPlayerData[v.Count];

			for (int i = 0; i < v.Count; i++)
			{
				data.user_list[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(v[i]);
			}
		}


		SysJsonUtil.VerifyEmptyObject("SimJsonNearFriendRequestFind", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonNearFriendRequestFind __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["res"] = __data.res;
		json["msg"] = __data.msg;
		json["stat"] = __data.stat;
		json["found"] = __data.found;
		// The list is assigned before the loop, so the user_list key is present even when the
		// array is empty.
		json["user_list"] = SysJsonData.CreateList();
		foreach(var d in __data.user_list)
		{
			json["user_list"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(d));
		}

		return json;
	}
}//class SimJsonNearFriendRequestFindSerializer

}// namespace Simulation
