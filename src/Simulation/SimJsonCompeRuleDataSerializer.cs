/*
 * Converts SimJsonCompeRuleData between JSON text, SysJsonData trees and objects. title and rule
 * are plain strings. reward is a list whose elements go through
 * SimJsonCompeRuleRewardDataSerializer, which in turn passes their inner lists to
 * SimJsonRewardDataSerializer. rankPoint and orderPoint are lists of bare integers decoded in
 * place. SerializeJsonData writes the same five keys the decoder reads.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ライブラリ入力用シリアライザ
    /// </summary>
	public class SimJsonCompeRuleDataSerializer
	{
		public SimJsonCompeRuleDataSerializer()
		{
		}

        public static SimJsonCompeRuleData Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeRuleData __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// Each field keeps its empty initializer unless Verify accepts the key, so a rejected list
        /// stays a zero-length array rather than null.
        /// </summary>
        public static SimJsonCompeRuleData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeRuleData decodedRetval = new SimJsonCompeRuleData();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("title");
                if (SysJsonUtil.Verify("SimJsonCompeRuleData.title", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.title = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rule");
                if (SysJsonUtil.Verify("SimJsonCompeRuleData.rule", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rule = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("reward");
                if (SysJsonUtil.Verify("SimJsonCompeRuleData.reward", ref __jsonDataChild, SysJsonType.List, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.reward = new SimJsonCompeRuleRewardData[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.reward[i] = SimJsonCompeRuleRewardDataSerializer.DeserializeJsonData(__jsonDataChild2);
                    }
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rankPoint");
                if (SysJsonUtil.Verify("SimJsonCompeRuleData.rankPoint", ref __jsonDataChild, SysJsonType.List, true, Double.MinValue, Double.MaxValue))
                {
                    // The int array is sized from Count and filled by index. Elements are read
                    // with GetLong directly, with no per-element Verify, and narrowed with (int).
                    // In the default unchecked context a list [1, 4294967297] therefore decodes as
                    // {1, 1}.
                    decodedRetval.rankPoint = new int[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.rankPoint[i] = (int)__jsonDataChild2.GetLong();
                    }
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("orderPoint");
                if (SysJsonUtil.Verify("SimJsonCompeRuleData.orderPoint", ref __jsonDataChild, SysJsonType.List, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.orderPoint = new int[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.orderPoint[i] = (int)__jsonDataChild2.GetLong();
                    }
                }
            }

            // Called after all five keys have gone through Pickout. New keys belong above it.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeRuleData", __jsonData);
            return decodedRetval;
        }

        /// <summary>
        /// Strings are stored directly, reward groups as nested dictionaries, and the point tables
        /// as lists of longs.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompeRuleData __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            encodedRetval["title"] = __data.title;
            encodedRetval["rule"] = __data.rule;
            // With an empty array nothing is added under this key. Each element is stored as the
            // object from the nested SerializeJsonData.
            foreach (SimJsonCompeRuleRewardData dataArrValue in __data.reward)
            {
                encodedRetval["reward"].Add(SimJsonCompeRuleRewardDataSerializer.SerializeJsonData(dataArrValue));
            }

            // Each int is widened to long as it is added. A rankPoint of {10, 5, 0} becomes a
            // three-element list that decodes back to the same values in the same order, and an
            // empty array adds nothing, as with reward.
            foreach (int dataArrValue2 in __data.rankPoint)
            {
                encodedRetval["rankPoint"].Add((long)dataArrValue2);
            }

            foreach (int dataArrValue3 in __data.orderPoint)
            {
                encodedRetval["orderPoint"].Add((long)dataArrValue3);
            }

            return encodedRetval;
        }
	}
}
