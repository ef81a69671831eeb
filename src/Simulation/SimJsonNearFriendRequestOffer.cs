/*
 * Holds and converts the NearFriendRequestOffer response: the res, msg and stat fields plus an
 * offer_result code. DeserializeJsonData picks out the four keys in order. It verifies res and
 * offer_result with true and msg and stat with false, stores each value and then calls
 * VerifyEmptyObject. SerializeJsonData writes all four values back into a dictionary for Serialize
 * to render.
 */
using System;
using DRAROTEC;

namespace Simulation
{

/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonNearFriendRequestOffer
{
	public int res = 0;
	public string msg = string.Empty;
	public int stat = 0;
	/// <summary>
	/// An integer result of the offer, read as a Long and narrowed to int; this code gives its
	/// values no meaning, and the dummy server leaves it at 0.
	/// </summary>
	public int offer_result = 0;
}//class SimJsonNearFriendRequestOffer

/// <summary>
/// シリアライザ/デシリアライザ
/// </summary>
public class SimJsonNearFriendRequestOfferSerializer
{
	public static SimJsonNearFriendRequestOffer Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SimJsonNearFriendRequestOffer data = DeserializeJsonData(jsonData);
		
		return data;
	}
	public static string Serialize(SimJsonNearFriendRequestOffer __data)
	{
		return SerializeJsonData(__data).ToString(true, true);
	}

	public static SimJsonNearFriendRequestOffer DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonNearFriendRequestOffer data = new SimJsonNearFriendRequestOffer();
		SysJsonData f;
		SysJsonData v;

		f    = __jsonData.Pickout("res");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestOffer.res", ref f, SysJsonType.Long, true))
		{	v = f;

			data.res = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("msg");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestOffer.msg", ref f, SysJsonType.String, false))
		{	v = f;

			data.msg = v.GetString();
		}

		f    = __jsonData.Pickout("stat");
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestOffer.stat", ref f, SysJsonType.Long, false))
		{	v = f;

			data.stat = (int)(v.GetLong());
		}

		f    = __jsonData.Pickout("offer_result");
		// offer_result is checked with true, like res, even though it is picked out after the
		// optional-flagged msg and stat.
		if (SysJsonUtil.Verify("SimJsonNearFriendRequestOffer.offer_result", ref f, SysJsonType.Long, true))
		{	v = f;

			data.offer_result = (int)(v.GetLong());
		}


		// Called only after all four keys have been picked out.
		SysJsonUtil.VerifyEmptyObject("SimJsonNearFriendRequestOffer", __jsonData);
		return data;
	}
	public static SysJsonData SerializeJsonData(SimJsonNearFriendRequestOffer __data)
	{
		SysJsonData json = SysJsonData.CreateDictionary();

		json["res"] = __data.res;
		json["msg"] = __data.msg;
		json["stat"] = __data.stat;
		json["offer_result"] = __data.offer_result;

		return json;
	}
}//class SimJsonNearFriendRequestOfferSerializer

}// namespace Simulation
