/*
 * Converts SimJsonCompeRuleRewardData between JSON text, SysJsonData trees and objects. Its one
 * key, reward, is a list whose elements are passed to SimJsonRewardDataSerializer in both
 * directions.
 */
using System;
using System.Xml.Serialization;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ライブラリ入力用シリアライザ
    /// </summary>
	public class SimJsonCompeRuleRewardDataSerializer
	{
		public SimJsonCompeRuleRewardDataSerializer()
		{
		}

        public static SimJsonCompeRuleRewardData Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeRuleRewardData __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// Called by SimJsonCompeRuleDataSerializer for each element of its reward list. The array
        /// is sized from Count, so an empty list gives zero rewards, and a rejected key leaves the
        /// empty initializer in place.
        /// </summary>
        public static SimJsonCompeRuleRewardData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeRuleRewardData decodedRetval = new SimJsonCompeRuleRewardData();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("reward");
                if (SysJsonUtil.Verify("SimJsonCompeRuleRewardData.reward", ref __jsonDataChild, SysJsonType.List, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.reward = new SimJsonRewardData[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.reward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(__jsonDataChild2);
                    }
                }
            }

            // Runs after reward has been picked out of the same object. Any further keys need
            // their blocks above this call.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeRuleRewardData", __jsonData);
            return decodedRetval;
        }

        /// <summary>
        /// A zero-length reward array leaves the returned dictionary with no entries from this
        /// method.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompeRuleRewardData __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            // The elements are added one at a time. Each is stored as the object built by
            // SimJsonRewardDataSerializer.SerializeJsonData.
            foreach (SimJsonRewardData dataArrValue in __data.reward)
            {
                encodedRetval["reward"].Add(SimJsonRewardDataSerializer.SerializeJsonData(dataArrValue));
            }

            return encodedRetval;
        }
	}
}
