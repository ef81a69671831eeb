// Auto Generated. Do not change.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region SimJsonQuestList
public class SimJsonQuestList {
	/// <summary>
	/// Filled from the "res" key. The request classes return it from GetResCode, and it stays 0
	/// when Verify rejects the key or the key is absent.
	/// </summary>
	public int res = 0;
	/// <summary>
	/// Returned by GetErrorMessage in SimSeqHttpRequestQuestList once a result is stored.
	/// </summary>
	public string msg = string.Empty;
    /// <summary>
    /// Returned by GetResStatus in SimSeqHttpRequestQuestList. Like every field here, it keeps its
    /// initializer value when its key does not pass Verify.
    /// </summary>
    public int stat = 0;
	public string hash = string.Empty;
	public int newWorldId = 0;
	public int newQuestId = 0;
	public bool isNew = false;
	/// <summary>
	/// Starts as an empty array rather than null, so SerializeJsonData can loop over it even when
	/// the response carried no "world" list.
	/// </summary>
	public SimJsonWorldData[] world = new SimJsonWorldData[0];
	/// <summary>
	/// Same empty-array default as world, replaced only when a verified "friend" list is read.
	/// </summary>
	public SimJsonWorldFriendData[] friend = new SimJsonWorldFriendData[0];
	public bool isInvasion = false;
	public int invasionTime = 0;
	public string eventMissionOpenScenario = string.Empty;
	/// <summary>
	/// Same empty-array default as world, replaced only when a verified "banners" list is read.
	/// </summary>
	public SimJsonBannerData[] banners = new SimJsonBannerData[0];
}

/// <summary>
/// Converts between SimJsonQuestList and SysJsonData trees field by field. Deserialize and
/// Serialize wrap the tree methods with text parsing and printing.
/// </summary>
public class SimJsonQuestListSerializer {
	/// <summary>
	/// Works in two steps: text to SysJsonData, then DeserializeJsonData.
	/// SimSeqHttpRequestQuestList calls the same mapping directly, after it has read client_wait
	/// from the tree.
	/// </summary>
	public static SimJsonQuestList Deserialize(string __jsonText)
	{
		SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);

		SimJsonQuestList __data = DeserializeJsonData(__jsonData);

		return __data;
	}

	/// <summary>
	/// Inverse of Deserialize: builds the tree with SerializeJsonData and turns it into text with
	/// the flags given to ToString.
	/// </summary>
	public static string Serialize(SimJsonQuestList __data)
	{
		return SerializeJsonData(__data).ToString( true, true );
	}

	/// <summary>
	/// Starts from a new object whose initializers supply the defaults. For each of the thirteen
	/// keys, in declaration order, it picks the key out of the tree and overwrites the matching
	/// field only when Verify returns true. A rejected or absent key leaves 0, an empty string,
	/// false or an empty array.
	/// </summary>
	public static SimJsonQuestList DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonQuestList __data = new SimJsonQuestList();

		{// res
			SysJsonData __obj = __jsonData.Pickout("res");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.res",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Long,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				// The bounds passed to Verify span the whole double range, so the narrowing comes
				// from this (int) cast. In C#'s default unchecked context, a long of 4294967297
				// becomes 1.
				__data.res = (int) __obj.GetLong();
			}
		}

		{// msg
			SysJsonData __obj = __jsonData.Pickout("msg");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.msg",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.String,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.msg = __obj.GetString();
			}
		}

		{// stat
			SysJsonData __obj = __jsonData.Pickout("stat");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.stat",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Long,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.stat = (int) __obj.GetLong();
			}
		}

		{// hash
			SysJsonData __obj = __jsonData.Pickout("hash");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.hash",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.String,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.hash = __obj.GetString();
			}
		}

		{// newWorldId
			SysJsonData __obj = __jsonData.Pickout("newWorldId");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.newWorldId",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Long,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.newWorldId = (int) __obj.GetLong();
			}
		}

		{// newQuestId
			SysJsonData __obj = __jsonData.Pickout("newQuestId");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.newQuestId",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Long,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.newQuestId = (int) __obj.GetLong();
			}
		}

		{// isNew
			SysJsonData __obj = __jsonData.Pickout("isNew");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.isNew",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Bool,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.isNew = __obj.GetBool();
			}
		}

		{// world
			SysJsonData __obj = __jsonData.Pickout("world");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.world",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.List,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				// The array is sized from the list's Count, so an empty list gives a zero-length
				// array. Element i of the list maps to index i through the world data serializer.
				__data.world = new SimJsonWorldData[ __obj.Count ];
				for ( int i=0; i<__obj.Count; ++i ) {
					__data.world[i] = SimJsonWorldDataSerializer.DeserializeJsonData(__obj[i]);
				}
			}
		}

		{// friend
			SysJsonData __obj = __jsonData.Pickout("friend");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.friend",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.List,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				// Same sizing and index-for-index mapping as world, using the friend data
				// serializer.
				__data.friend = new SimJsonWorldFriendData[ __obj.Count ];
				for ( int i=0; i<__obj.Count; ++i ) {
					__data.friend[i] = SimJsonWorldFriendDataSerializer.DeserializeJsonData(__obj[i]);
				}
			}
		}

		{// isInvasion
			SysJsonData __obj = __jsonData.Pickout("isInvasion");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.isInvasion",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Bool,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.isInvasion = __obj.GetBool();
			}
		}

		{// invasionTime
			SysJsonData __obj = __jsonData.Pickout("invasionTime");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.invasionTime",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Long,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.invasionTime = (int) __obj.GetLong();
			}
		}

		{// eventMissionOpenScenario
			SysJsonData __obj = __jsonData.Pickout("eventMissionOpenScenario");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.eventMissionOpenScenario",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.String,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				__data.eventMissionOpenScenario = __obj.GetString();
			}
		}

		{// banners
			SysJsonData __obj = __jsonData.Pickout("banners");

			if ( SysJsonUtil.Verify( "SimJsonQuestList.banners",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.List,
			                  // 0 でもOK?
			                  false,
			                  // 最小値
			                  double.MinValue,
			                  // 최대값
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				// Same pattern as world and friend: one SimJsonBannerData per list element, at the
				// same index.
				__data.banners = new SimJsonBannerData[ __obj.Count ];
				for ( int i=0; i<__obj.Count; ++i ) {
					__data.banners[i] = SimJsonBannerDataSerializer.DeserializeJsonData(__obj[i]);
				}
			}
		}

		// Called only after every key above has been picked out of __jsonData. Like the per-field
		// names given to Verify, its first argument is the dotted name of what is checked.
		SysJsonUtil.VerifyEmptyObject( "SimJsonQuestList", __jsonData );

		return __data;
	}

	/// <summary>
	/// Writes the keys in the same order deserialization reads them. Each int is cast to long, so
	/// the value goes in as the long type that GetLong reads back; for example, res 3 becomes 3L
	/// and returns as 3.
	/// </summary>
	public static SysJsonData SerializeJsonData(SimJsonQuestList __data)
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();

		__jsonData["res"] = (long) __data.res; // int
		__jsonData["msg"] = __data.msg; // string
		__jsonData["stat"] = (long) __data.stat; // int
		__jsonData["hash"] = __data.hash; // string
		__jsonData["newWorldId"] = (long) __data.newWorldId; // int
		__jsonData["newQuestId"] = (long) __data.newQuestId; // int
		__jsonData["isNew"] = __data.isNew; // bool

		// An empty array makes no access to __jsonData["world"] at all, so the key is touched only
		// when there is at least one element. A null array would throw in foreach.
		foreach (var __data_world in __data.world) {
			__jsonData["world"].Add( SimJsonWorldDataSerializer.SerializeJsonData(__data_world) );
		}

		foreach (var __data_friend in __data.friend) {
			__jsonData["friend"].Add( SimJsonWorldFriendDataSerializer.SerializeJsonData(__data_friend) );
		}
		__jsonData["isInvasion"] = __data.isInvasion; // bool
		__jsonData["invasionTime"] = (long) __data.invasionTime; // int
		__jsonData["eventMissionOpenScenario"] = __data.eventMissionOpenScenario; // string

		// Banners are appended last, one serialized tree per element, in array order.
		foreach (var __data_banners in __data.banners) {
			__jsonData["banners"].Add( SimJsonBannerDataSerializer.SerializeJsonData(__data_banners) );
		}
		return __jsonData;
	}
}
#endregion // SimJsonQuestList
//////////////////////////////////////////////////////
}
