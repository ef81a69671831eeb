/*
 * Holds and converts the NearFriendRequestRegist response, which carries only the res, msg and
 * stat fields. DeserializeJsonData picks out each key and checks it with Verify, passing true for
 * res and false for msg and stat. It stores each value and then calls VerifyEmptyObject.
 * SerializeJsonData writes the three values back, and Serialize renders that tree with
 * ToString(true, true).
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonNearFriendRequestRegist
{
	/// <summary>
	/// Read back by SimSeqHttpRequestNearFriendRequestRegist.GetResCode, which returns -1 instead
	/// while no result is stored.
	/// </summary>
	public int res = 0;
	public string msg = string.Empty;
	public int stat = 0;
}//class SimJsonNearFriendRequestRegist

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonNearFriendRequestRegistSerializer
{
	public static SimJsonNearFriendRequestRegist Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonNearFriendRequestRegist data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonNearFriendRequestRegist __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonNearFriendRequestRegist DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonNearFriendRequestRegist data = new SimJsonNearFriendRequestRegist();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("res");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRegist.res", ref f, SysJsonType.Long, true))
		{	v = f;

			data.res = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("msg");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRegist.msg", ref f, SysJsonType.String, false))
		{	v = f;

			data.msg = v.GetString();
		}

		f    = __jsonData.Pickout("stat");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestRegist.stat", ref f, SysJsonType.Long, false))
		{	v = f;

			// stat is narrowed from long to int like res; if Verify returns false, it keeps its
			// default of 0.
			data.stat = (int)(v.GetLong());
		}


		SysJsonUtil.VerifyEmptyObject("SimJsonNearFriendRequestRegist", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonNearFriendRequestRegist __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["res"] = __data.res;
		json["msg"] = __data.msg;
		json["stat"] = __data.stat;

		return json;
	}
}//class SimJsonNearFriendRequestRegistSerializer

}// namespace Simulation
