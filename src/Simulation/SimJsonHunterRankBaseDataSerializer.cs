// ※ このファイルはjsonからのコード生成機能によって生成されています
using System;


namespace Simulation
{

/// <summary>
/// ハンターランク
/// </summary>
public class SimJsonHunterRankBaseDataSerializer
{
	/// <summary>
	/// Json文字列からデシリアライズ
	/// </summary>
	/// <param name="__jsonText">Json文字列</param>
	public static SimJsonHunterRankBaseData Deserialize( string __jsonText )
	{
		// Parses the text into a SysJsonData tree and passes it to DeserializeJsonData, so the
		// text entry point and the pre-parsed entry point share one field mapping.
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( jsonData );
	}
	/// <summary>
	/// シリアライズ
	/// </summary>
	/// <returns>Json文字列</returns>
	/// <param name="__data">シリアライズ対象</param>
	public static string Serialize( SimJsonHunterRankBaseData __data )
	{
		// Builds the tree with SerializeJsonData and then turns it into text, so every field
		// reaches the output through the same mapping that SerializeJsonData uses.
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// <summary>
	/// データ取得
	/// </summary>
	/// <returns>失敗したらnull</returns>
	/// <param name="__jsonData">パース済Jsonデータ</param>
	public static SimJsonHunterRankBaseData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
	{
		SimJsonHunterRankBaseData data = new SimJsonHunterRankBaseData();
		// Each key follows the same pattern: Pickout fetches it and Verify checks it against the
		// expected SysJsonType. The field is assigned only when Verify returns true; otherwise it
		// keeps the value that new SimJsonHunterRankBaseData() gave it.
		DRAROTEC.SysJsonData hunterRankIdData = __jsonData.Pickout("hunterRankId");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.hunterRankId", ref hunterRankIdData, DRAROTEC.SysJsonType.Long, true, System.Double.MinValue, System.Double.MaxValue))
		{
			// Verify is given the full Double range as bounds, so it does not limit the value to
			// Int32. The explicit cast then narrows whatever GetLong returns.
			data.hunterRankId = (Int32)hunterRankIdData.GetLong();
		}

		DRAROTEC.SysJsonData nameData = __jsonData.Pickout("name");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.name", ref nameData, DRAROTEC.SysJsonType.String, true, System.Double.MinValue, System.Double.MaxValue))
		{
			data.name = nameData.GetString();
		}

		DRAROTEC.SysJsonData shortNameData = __jsonData.Pickout("shortName");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.shortName", ref shortNameData, DRAROTEC.SysJsonType.String, true, System.Double.MinValue, System.Double.MaxValue))
		{
			data.shortName = shortNameData.GetString();
		}

		DRAROTEC.SysJsonData layerData = __jsonData.Pickout("layer");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.layer", ref layerData, DRAROTEC.SysJsonType.Long, true, System.Double.MinValue, System.Double.MaxValue))
		{
			data.layer = (Int32)layerData.GetLong();
		}

		DRAROTEC.SysJsonData rewardData = __jsonData.Pickout("reward");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.reward", ref rewardData, DRAROTEC.SysJsonType.List, true, System.Double.MinValue, System.Double.MaxValue))
		{
			// The array is sized to the list's Count, and each element goes through
			// SimJsonRewardDataSerializer. An empty list yields an empty array, not null.
			data.reward = new SimJsonRewardData[ rewardData.Count ];
			for (Int32 ii = 0; ii < rewardData.Count; ++ii)
			{
				data.reward[ ii ] = SimJsonRewardDataSerializer.DeserializeJsonData( rewardData[ ii ] );
			}
		}

		DRAROTEC.SysJsonData rankUpPointData = __jsonData.Pickout("rankUpPoint");
		if (DRAROTEC.SysJsonUtil.Verify("SimJsonHunterRankBaseData.rankUpPoint", ref rankUpPointData, DRAROTEC.SysJsonType.Long, true, System.Double.MinValue, System.Double.MaxValue))
		{
			data.rankUpPoint = (Int32)rankUpPointData.GetLong();
		}

		// This call stays after every Pickout above. A field added to the class needs its own
		// Pickout before this line.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonHunterRankBaseData", __jsonData );
		return data;
	}
	/// <summary>
	/// シリアライズ
	/// </summary>
	/// <returns>シリアライズしたJsonデータ</returns>
	/// <param name="__data">シリアライズ対象</param>
	public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonHunterRankBaseData __data )
	{
		// Keys are written under the same names the deserializer reads, so output from here can be
		// passed back through DeserializeJsonData.
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData[ "hunterRankId" ] = __data.hunterRankId;
		jsonData[ "name" ] = __data.name;
		jsonData[ "shortName" ] = __data.shortName;
		jsonData[ "layer" ] = __data.layer;
		// Each reward element is serialized on its own and appended with Add to the "reward"
		// entry. When the array is empty, no Add runs.
		foreach (SimJsonRewardData element in __data.reward)
		{
			jsonData["reward"].Add( SimJsonRewardDataSerializer.SerializeJsonData( element ) );
		}
		jsonData[ "rankUpPoint" ] = __data.rankUpPoint;
		return jsonData;
	}
}

}
