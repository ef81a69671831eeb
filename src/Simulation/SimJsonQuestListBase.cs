// Auto Generated. Do not change.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region SimJsonQuestListBase
public class SimJsonQuestListBase {
	/// <summary>
	/// Read by GetResCode in SimSeqHttpRequestQuestListBase. It stays 0 unless the "res" key passes
	/// Verify.
	/// </summary>
	public int res =  0;
	public string msg = string.Empty;
	public string hash = string.Empty;
	/// <summary>
	/// Empty array by default, so the foreach in SerializeJsonData has something to iterate when no
	/// list was read.
	/// </summary>
	public SimJsonWorldBaseData[] worldBase = new SimJsonWorldBaseData[0];
}

/// <summary>
/// Maps SimJsonQuestListBase to and from SysJsonData. It has the same text wrappers as the other
/// response serializers.
/// </summary>
public class SimJsonQuestListBaseSerializer {
	/// <summary>
	/// SimSeqHttpRequestQuestListBase.Deserialize calls this text entry point, so for that request
	/// no client_wait lookup happens before mapping.
	/// </summary>
	public static SimJsonQuestListBase Deserialize(string __jsonText)
	{
		SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);

		SimJsonQuestListBase __data = DeserializeJsonData(__jsonData);

		return __data;
	}

	public static string Serialize(SimJsonQuestListBase __data)
	{
		return SerializeJsonData(__data).ToString( true, true );
	}

	/// <summary>
	/// Reads four keys in order: res, msg, hash, worldBase. Each is copied only when Verify returns
	/// true, and VerifyEmptyObject runs after all of them have been picked out.
	/// </summary>
	public static SimJsonQuestListBase DeserializeJsonData(SysJsonData __jsonData)
	{
		SimJsonQuestListBase __data = new SimJsonQuestListBase();

		{// res
			SysJsonData __obj = __jsonData.Pickout("res");

			if ( SysJsonUtil.Verify( "SimJsonQuestListBase.res",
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
				
				// The full double range is passed as bounds, so the (int) cast is what narrows the
				// long read from the tree.
				__data.res = (int) __obj.GetLong();
			}
		}

		{// msg
			SysJsonData __obj = __jsonData.Pickout("msg");

			if ( SysJsonUtil.Verify( "SimJsonQuestListBase.msg",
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

		{// hash
			SysJsonData __obj = __jsonData.Pickout("hash");

			if ( SysJsonUtil.Verify( "SimJsonQuestListBase.hash",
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

		{// worldBase
			SysJsonData __obj = __jsonData.Pickout("worldBase");

			if ( SysJsonUtil.Verify( "SimJsonQuestListBase.worldBase",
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
				
				// The array length follows the list's Count, and each element is mapped at the
				// same index. An empty list gives a zero-length array.
				__data.worldBase = new SimJsonWorldBaseData[ __obj.Count ];
				for ( int i=0; i<__obj.Count; ++i ) {
					__data.worldBase[i] = SimJsonWorldBaseDataSerializer.DeserializeJsonData(__obj[i]);
				}
			}
		}

		SysJsonUtil.VerifyEmptyObject( "SimJsonQuestListBase", __jsonData );

		return __data;
	}

	/// <summary>
	/// Writes res as a long plus msg and hash, then adds one entry per worldBase element. No
	/// worldBase entry is added when the array is empty.
	/// </summary>
	public static SysJsonData SerializeJsonData(SimJsonQuestListBase __data)
	{
		SysJsonData __jsonData = SysJsonData.CreateDictionary();

		__jsonData["res"] = (long) __data.res; // int
		__jsonData["msg"] = __data.msg; // string
		__jsonData["hash"] = __data.hash; // string

		foreach (var __data_worldBase in __data.worldBase) {
			__jsonData["worldBase"].Add( SimJsonWorldBaseDataSerializer.Serialize(__data_worldBase) );
		}
		return __jsonData;
	}
}
#endregion // SimJsonQuestListBase
//////////////////////////////////////////////////////
}
