// Auto Generated. Do not change.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region SimJsonQuestMultiBattleParameter
public class SimJsonQuestMultiBattleParameter {
	/// <summary>
	/// Returned by GetResCode in SimSeqHttpRequestQuestMultiBattleParameter, with 0 as the value
	/// when the key fails Verify.
	/// </summary>
	public int res =  0;
	public string msg = string.Empty;
    /// <summary>
    /// Returned by GetResStatus in the matching request class.
    /// </summary>
    public int stat = 0;
	/// <summary>
	/// Starts as a new instance rather than null. It keeps that instance whenever the
	/// "battleParameter" key fails Verify, so callers reading it after deserialization do not meet
	/// a null from this path.
	/// </summary>
	public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData();
	/// <summary>
	/// Copied from the "cp" key through the same long-to-int cast as res.
	/// </summary>
	public int cp = 0;
}

/// <summary>
/// Maps SimJsonQuestMultiBattleParameter to and from SysJsonData, including the nested battle
/// parameter object through its own serializer.
/// </summary>
public class SimJsonQuestMultiBattleParameterSerializer {
	/// <summary>
	/// Parses the text to a tree, then runs DeserializeJsonData. The request class skips this step
	/// because it already holds the parsed tree.
	/// </summary>
	public static SimJsonQuestMultiBattleParameter Deserialize(string __jsonText)
	{
		SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);

		SimJsonQuestMultiBattleParameter __data = DeserializeJsonData(__jsonData);

		return __data;
	}

	public static string Serialize(SimJsonQuestMultiBattleParameter __data)
	{
		return SerializeJsonData(__data).ToString( true, true );
	}

	/// <summary>
	/// Reads five keys in order: res, msg, stat, battleParameter, cp. Each overwrites its default
	/// only on a successful Verify, and VerifyEmptyObject is called last.
	/// </summary>
	public static SimJsonQuestMultiBattleParameter DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonQuestMultiBattleParameter __data = new SimJsonQuestMultiBattleParameter();

		{// res
			SysJsonData __obj = __jsonData.Pickout("res");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleParameter.res",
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

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleParameter.msg",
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

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleParameter.stat",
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

		{// battleParameter
			SysJsonData __obj = __jsonData.Pickout("battleParameter");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleParameter.battleParameter",
			                  ref __obj,
			                  // 隅タイプ
			                  SysJsonType.Dictionary,
			                  // 0 でもOK?
			                  true,
			                  // 最小値
			                  double.MinValue,
			                  // 最大値
			                  double.MaxValue,
			                  // 任意文字列
			                  null ) ) {
				
				// Unlike the scalar fields, this key must verify as a Dictionary. Its whole
				// subtree is then handed to SimJsonBattleParameterDataSerializer, and the result
				// replaces the default instance.
				__data.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(__obj);
			}
		}

		{// cp
			SysJsonData __obj = __jsonData.Pickout("cp");

			if ( SysJsonUtil.Verify( "SimJsonQuestMultiBattleParameter.cp",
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
				
				__data.cp = (int) __obj.GetLong();
			}
		}

		// Called only once all five keys above have been picked out.
		SysJsonUtil.VerifyEmptyObject( "SimJsonQuestMultiBattleParameter", __jsonData );

		return __data;
	}

	/// <summary>
	/// Writes the five keys in the order they are read. Ints are widened to long so GetLong reads
	/// them back unchanged.
	/// </summary>
	public static SysJsonData SerializeJsonData(SimJsonQuestMultiBattleParameter __data)
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();

		__jsonData["res"] = (long) __data.res; // int
		__jsonData["msg"] = __data.msg; // string
		__jsonData["stat"] = (long) __data.stat; // int
		// The nested object is stored as an inline tree through its own serializer, not as a
		// serialized value.
		__jsonData["battleParameter"] = SimJsonBattleParameterDataSerializer.SerializeJsonData(__data.battleParameter); // object
		__jsonData["cp"] = (long) __data.cp; // int
		return __jsonData;
	}
}
#endregion // SimJsonQuestMultiBattleParameter
//////////////////////////////////////////////////////
}
