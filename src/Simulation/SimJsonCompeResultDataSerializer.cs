/*
 * Converts SimJsonCompeResultData between JSON text, SysJsonData trees and objects, handing nested
 * parts to other serializers. DeserializeJsonData passes each playerResult element to
 * SimJsonCompeEntryPlayerDataSerializer, each rankupReward and orderReward element to
 * SimJsonRewardDataSerializer, and the eventResult object to
 * SimJsonCompeEventResultDataSerializer. SerializeJsonData calls the SerializeJsonData methods of
 * those same three serializers. Scalar fields are read one key at a time and written back as longs
 * or strings. The text entry points only add parsing with CreateFromJsonText and rendering with
 * ToString(true, true).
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
	public class SimJsonCompeResultDataSerializer
	{
		/// <summary>
		/// Every conversion member is static, so constructing an instance is not needed to use
		/// them.
		/// </summary>
		public SimJsonCompeResultDataSerializer()
		{
		}

        /// <summary>
        /// Combines parsing with decoding. Callers that already hold a tree call
        /// DeserializeJsonData instead.
        /// </summary>
        public static SimJsonCompeResultData Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeResultData __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// Starts from a new SimJsonCompeResultData, so any key that Verify rejects keeps its field
        /// initializer's value: 0, string.Empty, an empty array or a new
        /// SimJsonCompeEventResultData. Keys are handled in a different order from the field
        /// declarations, with playerResult first.
        /// </summary>
        public static SimJsonCompeResultData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeResultData decodedRetval = new SimJsonCompeResultData();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("playerResult");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.playerResult", ref __jsonDataChild, SysJsonType.List, true, Double.MinValue, Double.MaxValue))
                {
                    // The array is sized from the list's Count before it is filled. An empty list
                    // yields a zero-length array, and a list of three objects yields three decoded
                    // entries, index for index.
                    decodedRetval.playerResult = new SimJsonCompeEntryPlayerData[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.playerResult[i] = SimJsonCompeEntryPlayerDataSerializer.DeserializeJsonData(__jsonDataChild2);
                    }
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("questId");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.questId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    // Long values are narrowed with (int). In the default unchecked context a
                    // value such as 2147483648 wraps to -2147483648, and the same holds for each
                    // integer field below.
                    decodedRetval.questId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rank");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.rank", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rank = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rankPoint");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.rankPoint", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rankPoint = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("order");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.order", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.order = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("orderPoint");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.orderPoint", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.orderPoint = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("beforeHunterRank");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.beforeHunterRank", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.beforeHunterRank = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("beforeHunterPoint");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.beforeHunterPoint", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.beforeHunterPoint = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("beforeHunterPointNext");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.beforeHunterPointNext", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.beforeHunterPointNext = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("afterHunterRank");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.afterHunterRank", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.afterHunterRank = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("afterHunterPoint");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.afterHunterPoint", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.afterHunterPoint = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("afterHunterPointNext");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.afterHunterPointNext", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.afterHunterPointNext = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rankupReward");
                // Unlike playerResult, both reward lists and eventResult pass false as the fourth
                // Verify argument. Otherwise these lists decode the same way, one element at a
                // time through SimJsonRewardDataSerializer.
                if (SysJsonUtil.Verify("SimJsonCompeResultData.rankupReward", ref __jsonDataChild, SysJsonType.List, false, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rankupReward = new SimJsonRewardData[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.rankupReward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(__jsonDataChild2);
                    }
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("orderReward");
                if (SysJsonUtil.Verify("SimJsonCompeResultData.orderReward", ref __jsonDataChild, SysJsonType.List, false, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.orderReward = new SimJsonRewardData[__jsonDataChild.Count];
                    for (int i = 0; i < __jsonDataChild.Count; i++)
                    {
                        SysJsonData __jsonDataChild2 = __jsonDataChild[i];
                        decodedRetval.orderReward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(__jsonDataChild2);
                    }
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("eventResult");
                // The whole child tree goes to the nested serializer. If Verify rejects it, the
                // new SimJsonCompeEventResultData from the field initializer remains.
                if (SysJsonUtil.Verify("SimJsonCompeResultData.eventResult", ref __jsonDataChild, SysJsonType.Dictionary, false, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.eventResult = SimJsonCompeEventResultDataSerializer.DeserializeJsonData(__jsonDataChild);
                }
            }

            // Runs only after every key above has gone through Pickout on the same object, so a
            // field added to the decoder needs its block before this call.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeResultData", __jsonData);
            return decodedRetval;
        }

        /// <summary>
        /// Writes the same fifteen keys the decoder reads: playerResult, eleven scalars, the two
        /// reward lists and eventResult. Each array is walked with foreach, which throws
        /// NullReferenceException if a caller has set that array to null. The field initializers
        /// avoid this for fresh instances.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompeResultData __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            // For a zero-length playerResult the loop body never runs, so the playerResult indexer
            // is never reached.
            foreach (SimJsonCompeEntryPlayerData dataArrValue in __data.playerResult)
            {
                // The nested SerializeJsonData returns a tree, so each element is stored as an object.
                // The decoder likewise hands each element to DeserializeJsonData as a tree.
                encodedRetval["playerResult"].Add(SimJsonCompeEntryPlayerDataSerializer.SerializeJsonData(dataArrValue));
            }

            // Each int widens to long without loss, so the decoder's (int)GetLong() returns it
            // unchanged: an afterHunterPoint of 1200 is stored as 1200L and read back as 1200.
            encodedRetval["questId"] = (long)__data.questId;
            encodedRetval["rank"] = __data.rank;
            encodedRetval["rankPoint"] = (long)__data.rankPoint;
            encodedRetval["order"] = (long)__data.order;
            encodedRetval["orderPoint"] = (long)__data.orderPoint;
            encodedRetval["beforeHunterRank"] = (long)__data.beforeHunterRank;
            encodedRetval["beforeHunterPoint"] = (long)__data.beforeHunterPoint;
            encodedRetval["beforeHunterPointNext"] = (long)__data.beforeHunterPointNext;
            encodedRetval["afterHunterRank"] = (long)__data.afterHunterRank;
            encodedRetval["afterHunterPoint"] = (long)__data.afterHunterPoint;
            encodedRetval["afterHunterPointNext"] = (long)__data.afterHunterPointNext;
            // Both reward arrays go element by element through SimJsonRewardDataSerializer, the
            // same serializer the decoder uses for these keys, so each element is encoded and
            // decoded by matching code.
            foreach (SimJsonRewardData dataArrValue2 in __data.rankupReward)
            {
                encodedRetval["rankupReward"].Add(SimJsonRewardDataSerializer.SerializeJsonData(dataArrValue2));
            }

            foreach (SimJsonRewardData dataArrValue3 in __data.orderReward)
            {
                encodedRetval["orderReward"].Add(SimJsonRewardDataSerializer.SerializeJsonData(dataArrValue3));
            }

            // This also stores the nested record as a dictionary, as
            // the decoder requires a Dictionary for eventResult.
            encodedRetval["eventResult"] = SimJsonCompeEventResultDataSerializer.SerializeJsonData(__data.eventResult);
            return encodedRetval;
        }
	}
}
