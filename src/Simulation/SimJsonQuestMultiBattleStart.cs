// Auto Generated. Do not change.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region SimJsonQuestMultiBattleStart
public class SimJsonQuestMultiBattleStart {
	/// <summary>
	/// Returned by GetResCode in SimSeqHttpRequestQuestMultiBattleStart. It stays 0 if the key
	/// fails Verify.
	/// </summary>
	public int res =  0;
	/// <summary>
	/// Returned by GetErrorMessage in the matching request class.
	/// </summary>
	public string msg = string.Empty;
    /// <summary>
    /// Returned by GetResStatus in the matching request class.
    /// </summary>
    public int stat = 0;
	/// <summary>
	/// Keeps its empty-string default unless a "msHost" string passes Verify. The dummy server
	/// response leaves it empty.
	/// </summary>
	public string msHost = string.Empty;
	/// <summary>
	/// Stays 0 unless "msHost"'s neighbour key "msPort" passes Verify. The dummy server response
	/// also leaves it 0.
	/// </summary>
	public int msPort = 0;
}

/// <summary>
/// Maps SimJsonQuestMultiBattleStart to and from SysJsonData with the same per-key verify-then-copy
/// pattern as the other responses.
/// </summary>
public class SimJsonQuestMultiBattleStartSerializer {
	/// <summary>
	/// Parses the text to a tree, then delegates to DeserializeJsonData.
	/// </summary>
	public static SimJsonQuestMultiBattleStart Deserialize(string __jsonText)
	{
		SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);

		SimJsonQuestMultiBattleStart __data = DeserializeJsonData(__jsonData);

		return __data;
	}

	public static string Serialize(SimJsonQuestMultiBattleStart __data)
	{
		return SerializeJsonData(__data).ToString( true, true );
	}

	/// <summary>
	/// Reads five keys in order: res, msg, stat, msHost, msPort. Any key that Verify rejects leaves
	/// its field at the initializer value.
	/// </summary>
	public static SimJsonQuestMultiBattleStart DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonQuestMultiBattleStart __data = new SimJsonQuestMultiBattleStart();

		{// res
			SysJsonData __obj = __jsonData.Pickout("res");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleStart.res",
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
				
				__data.res = (int) __obj.GetLong();
			}
		}

		{// msg
			SysJsonData __obj = __jsonData.Pickout("msg");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleStart.msg",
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

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleStart.stat",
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

		{// msHost
			SysJsonData __obj = __jsonData.Pickout("msHost");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleStart.msHost",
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
				
				__data.msHost = __obj.GetString();
			}
		}

		{// msPort
			SysJsonData __obj = __jsonData.Pickout("msPort");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleStart.msPort",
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
				
				// The long from the tree is narrowed by the (int) cast. A value such as 8080
				// passes through unchanged, because it fits in an int.
				__data.msPort = (int) __obj.GetLong();
			}
		}

		// Called only after every expected key has been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonQuestMultiBattleStart", __jsonData );

		return __data;
	}

	/// <summary>
	/// Writes the five keys in read order, widening ints to long to match the GetLong reads in
	/// DeserializeJsonData.
	/// </summary>
	public static SysJsonData SerializeJsonData(SimJsonQuestMultiBattleStart __data)
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();

		__jsonData["res"] = (long) __data.res; // int
		__jsonData["msg"] = __data.msg; // string
		__jsonData["stat"] = (long) __data.stat; // int
		__jsonData["msHost"] = __data.msHost; // string
		__jsonData["msPort"] = (long) __data.msPort; // int
		return __jsonData;
	}
}
#endregion // SimJsonQuestMultiBattleStart
//////////////////////////////////////////////////////
}
