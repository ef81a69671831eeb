/*
 * Converts SimJsonCompeRankingRecord between JSON text, SysJsonData trees and objects. Text goes
 * through CreateFromJsonText into DeserializeJsonData, which picks out date, logo, rankType, rank
 * and score. SerializeJsonData writes those same five keys, and Serialize renders that tree as
 * text.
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
	public class SimJsonCompeRankingRecordSerializer
	{
		public SimJsonCompeRankingRecordSerializer()
		{
		}

        public static SimJsonCompeRankingRecord Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeRankingRecord __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// A field is overwritten only when Verify accepts its child. A rejected date or logo
        /// therefore stays string.Empty, and a rejected number stays 0.
        /// </summary>
        public static SimJsonCompeRankingRecord DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeRankingRecord decodedRetval = new SimJsonCompeRankingRecord();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("date");
                if (SysJsonUtil.Verify("SimJsonCompeRankingRecord.date", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.date = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("logo");
                if (SysJsonUtil.Verify("SimJsonCompeRankingRecord.logo", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.logo = __jsonDataChild.GetString();
                }
            }
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rankType");
                if (SysJsonUtil.Verify("SimJsonCompeRankingRecord.rankType", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    // rankType, rank and score all pass through (int)GetLong(). For values outside
                    // the int range, the unchecked cast keeps only the low 32 bits, so 4294967296
                    // becomes 0.
                    decodedRetval.rankType = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rank");
                if (SysJsonUtil.Verify("SimJsonCompeRankingRecord.rank", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rank = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("score");
                if (SysJsonUtil.Verify("SimJsonCompeRankingRecord.score", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.score = (int)__jsonDataChild.GetLong();
                }
            }

            // Called last, after all five keys have gone through Pickout on this object. Blocks
            // for new fields belong above it.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeRankingRecord", __jsonData);
            return decodedRetval;
        }

        /// <summary>
        /// The ints are widened to long and decode back unchanged, and date and logo are stored as
        /// the same strings. The output keys match the decoder's five keys one to one.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompeRankingRecord __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            encodedRetval["date"] = __data.date;
            encodedRetval["logo"] = __data.logo;
            encodedRetval["rankType"] = (long)__data.rankType;
            encodedRetval["rank"] = (long)__data.rank;
            encodedRetval["score"] = (long)__data.score;
            return encodedRetval;
        }
	}
}
