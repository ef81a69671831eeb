/*
 * Converts SimJsonContinueAdjustData to and from JSON through SysJsonData. Deserialize parses text
 * and passes it to DeserializeJsonData. That method reads four integer keys with the same Verify
 * call shape, keeps 0 for any key that fails, and then runs the empty-object check. Serialize
 * builds a four-key dictionary in SerializeJsonData and renders it as text.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonContinueAdjustDataSerializer
	{
        /// <summary>
        /// JSONのテキストデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        public static SimJsonContinueAdjustData Deserialize(string __jsonText)
		{
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// テキストにエンコードする
		/// </summary>
		/// <returns>The serialize.</returns>
        public static string Serialize(SimJsonContinueAdjustData __data)
		{
            return SerializeJsonData(__data).ToString(true, true);
		}

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        public static SimJsonContinueAdjustData DeserializeJsonData(SysJsonData __jsonData)
		{
            // Every field is an int that defaults to 0. A response that lacks downHp, for example,
            // yields downHp 0 with no other signal from this method.
            SimJsonContinueAdjustData me = new SimJsonContinueAdjustData();
			// continueCount
            {
                SysJsonData jsonData = __jsonData.Pickout("continueCount");
                if (SysJsonUtil.Verify("SimJsonContinueAdjustData.continueCount", ref jsonData, SysJsonType.Long, true))
				{
					// The long is cast to int. In the default unchecked context a value of
					// 4294967297 would wrap to 1.
					me.continueCount = (int)jsonData.GetLong();
				}
			}
			// downHp
            {
                SysJsonData jsonData = __jsonData.Pickout("downHp");
                if (SysJsonUtil.Verify("SimJsonContinueAdjustData.downHp", ref jsonData, SysJsonType.Long, true))
				{
					me.downHp = (int)jsonData.GetLong();
				}
			}
			// downAttack
            {
                SysJsonData jsonData = __jsonData.Pickout("downAttack");
                if (SysJsonUtil.Verify("SimJsonContinueAdjustData.downAttack", ref jsonData, SysJsonType.Long, true))
				{
					me.downAttack = (int)jsonData.GetLong();
				}
			}
			// downDefense
            {
                SysJsonData jsonData = __jsonData.Pickout("downDefense");
                if (SysJsonUtil.Verify("SimJsonContinueAdjustData.downDefense", ref jsonData, SysJsonType.Long, true))
				{
					me.downDefense = (int)jsonData.GetLong();
				}
			}
            // Runs after all four Pickout calls, so it sees the object in whatever state those
            // reads leave it.
            SysJsonUtil.VerifyEmptyObject("SimJsonContinueAdjustData", __jsonData);
			return me;
		}

		/// <summary>
		/// JSONデータにエンコードする
		/// </summary>
        public static SysJsonData SerializeJsonData(SimJsonContinueAdjustData __data)
		{
            // Each int is widened to long before the SysJsonData cast, which matches the
            // SysJsonType.Long type that DeserializeJsonData verifies.
            SysJsonData jsonData = SysJsonData.CreateDictionary();
			// continueCount
			jsonData["continueCount"] = (SysJsonData)(long)__data.continueCount;
			// downHp
			jsonData["downHp"] = (SysJsonData)(long)__data.downHp;
			// downAttack
			jsonData["downAttack"] = (SysJsonData)(long)__data.downAttack;
			// downDefense
			jsonData["downDefense"] = (SysJsonData)(long)__data.downDefense;
			return jsonData;
        }
    }
}
