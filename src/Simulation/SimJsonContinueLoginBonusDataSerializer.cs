/*
 * Converts SimJsonContinueLoginBonusData to and from JSON through SysJsonData. It reads and writes
 * a days integer and a nested reward dictionary. SimJsonRewardDataSerializer handles all of
 * reward's contents in both directions. Deserialize parses text and defers to DeserializeJsonData;
 * Serialize builds the dictionary and renders it as text.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonContinueLoginBonusDataSerializer
	{
        /// <summary>
        /// JSONのテキストデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        public static SimJsonContinueLoginBonusData Deserialize(string __jsonText)
		{
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// テキストにエンコードする
		/// </summary>
		/// <returns>The serialize.</returns>
        public static string Serialize(SimJsonContinueLoginBonusData __data)
		{
            return SerializeJsonData(__data).ToString(true, true);
		}

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        public static SimJsonContinueLoginBonusData DeserializeJsonData(SysJsonData __jsonData)
		{
            // If reward is absent or is not a dictionary, the result keeps the fresh
            // SimJsonRewardData from the constructor rather than null.
            SimJsonContinueLoginBonusData me = new SimJsonContinueLoginBonusData();
			// days
            {
                SysJsonData jsonData = __jsonData.Pickout("days");
                if (SysJsonUtil.Verify("SimJsonContinueLoginBonusData.days", ref jsonData, SysJsonType.Long, true))
				{
					me.days = (int)jsonData.GetLong();
				}
			}
			// reward
            {
                SysJsonData jsonData = __jsonData.Pickout("reward");
                if (SysJsonUtil.Verify("SimJsonContinueLoginBonusData.reward", ref jsonData, SysJsonType.Dictionary, true))
				{
					// Only the picked-out reward sub-object is passed down, so any checks on
					// reward's own keys happen inside SimJsonRewardDataSerializer.
					me.reward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonData);
				}
			}
            // Runs after both Pickout calls, so it sees the object only after days and reward have
            // been read.
            SysJsonUtil.VerifyEmptyObject("SimJsonContinueLoginBonusData", __jsonData);
			return me;
		}

		/// <summary>
		/// JSONデータにエンコードする
		/// </summary>
        public static SysJsonData SerializeJsonData(SimJsonContinueLoginBonusData __data)
		{
            SysJsonData jsonData = SysJsonData.CreateDictionary();
			// days
			jsonData["days"] = (SysJsonData)(long)__data.days;
			// reward
            jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
			return jsonData;
        }
    }
}
