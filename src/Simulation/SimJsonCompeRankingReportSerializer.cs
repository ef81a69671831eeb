/*
 * Converts a two-field ranking report between JSON text and its record. Deserialize parses the
 * text into a SysJsonData tree, then DeserializeJsonData picks out rankType and rank, checks each
 * as Long and narrows it to int. Serialize goes the other way: SerializeJsonData widens both ints
 * to long, and the tree is then written out with ToString(true, true).
 */
using System;
using System.Xml.Serialization;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ライブラリ入力用シリアライザ
    /// </summary>
	public class SimJsonCompeRankingReportSerializer
	{
		public SimJsonCompeRankingReportSerializer()
		{
		}

        public static SimJsonCompeRankingReport Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeRankingReport __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// Only two keys are accepted. Any other key in the object is caught by VerifyEmptyObject.
        /// </summary>
        public static SimJsonCompeRankingReport DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeRankingReport decodedRetval = new SimJsonCompeRankingReport();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rankType");
                // The bounds are the full double range, so no numeric limit applies here. If
                // Verify fails, rankType is left unassigned.
                if (SysJsonUtil.Verify("SimJsonCompeRankingReport.rankType", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    // The cast keeps only the low 32 bits. For example, 4294967298 becomes 2.
                    decodedRetval.rankType = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rank");
                // Here rank is numeric, unlike the text rank in SimJsonCompeRankResultData.
                if (SysJsonUtil.Verify("SimJsonCompeRankingReport.rank", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rank = (int)__jsonDataChild.GetLong();
                }
            }

            // Checked last, so it sees only the keys that neither Pickout above removed.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeRankingReport", __jsonData);
            return decodedRetval;
        }

        public static SysJsonData SerializeJsonData(SimJsonCompeRankingReport __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            // Widened to long to match the Long type that the decoder checks for.
            encodedRetval["rankType"] = (long)__data.rankType;
            encodedRetval["rank"] = (long)__data.rank;
            return encodedRetval;
        }
	}
}
