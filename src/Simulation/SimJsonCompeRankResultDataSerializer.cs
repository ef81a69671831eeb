/*
 * Converts a ranking result record between JSON text, SysJsonData trees and
 * SimJsonCompeRankResultData objects. Deserialize parses text with SysJsonData.CreateFromJsonText
 * and passes the tree to DeserializeJsonData. Serialize builds a dictionary tree with
 * SerializeJsonData and renders it with ToString(true, true). Decoding fills a fresh record one
 * key at a time. Encoding writes back the same thirteen keys in the same order, so the key sets on
 * both sides match.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// ライブラリ入力用シリアライザ(SimJsonCompeRankResultData保存用)
    /// </summary>
	public class SimJsonCompeRankResultDataSerializer
	{
		/// <summary>
		/// Every conversion member is static, so an instance carries no state and is not needed to
		/// call them.
		/// </summary>
		public SimJsonCompeRankResultDataSerializer()
		{
		}

        /// <summary>
        /// Parsing and decoding are kept apart, so a caller that already holds a SysJsonData tree
        /// can call DeserializeJsonData directly and skip the text step.
        /// </summary>
        public static SimJsonCompeRankResultData Deserialize(string __jsonText)
        {
            SysJsonData decodedArg = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(decodedArg);
        }

        public static string Serialize(SimJsonCompeRankResultData __data)
        {
            SysJsonData encodedRetval = SerializeJsonData(__data);
            return encodedRetval.ToString(true, true);
        }

        /// <summary>
        /// Starts from a new record and handles each key in its own block. Pickout takes the child,
        /// and the field is assigned only when Verify returns true, so a rejected key leaves
        /// whatever value the record's constructor gave that field. Every block passes
        /// Double.MinValue and Double.MaxValue as the last two Verify arguments, so no tighter
        /// numeric bounds are set here.
        /// </summary>
        public static SimJsonCompeRankResultData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonCompeRankResultData decodedRetval = new SimJsonCompeRankResultData();
            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("order");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.order", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    // The (int) cast narrows the long. In C#'s default unchecked context the upper
                    // 32 bits are dropped, so 4294967297 decodes as 1 and 2147483648 as
                    // -2147483648. The same applies to every Long field below.
                    decodedRetval.order = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("score");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.score", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.score = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("rank");
                // rank is read as text, unlike the numeric order and score, and SerializeJsonData
                // writes it back as a string, so both directions agree on its type.
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.rank", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.rank = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("hunterRankId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.hunterRankId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.hunterRankId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("userId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.userId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.userId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("name");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.name", ref __jsonDataChild, SysJsonType.String, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.name = __jsonDataChild.GetString();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("level");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.level", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.level = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("totalPower");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.totalPower", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.totalPower = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("gender");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.gender", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.gender = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("weaponGearId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.weaponGearId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.weaponGearId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("headGearId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.headGearId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.headGearId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("bodyGearId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.bodyGearId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.bodyGearId = (int)__jsonDataChild.GetLong();
                }
            }

            {
                SysJsonData __jsonDataChild = __jsonData.Pickout("armGearId");
                if (SysJsonUtil.Verify("SimJsonCompeRankResultData.armGearId", ref __jsonDataChild, SysJsonType.Long, true, Double.MinValue, Double.MaxValue))
                {
                    decodedRetval.armGearId = (int)__jsonDataChild.GetLong();
                }
            }

            // Receives the same object after every known key has been passed to Pickout. A new
            // field's block has to sit above this call.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompeRankResultData", __jsonData);
            return decodedRetval;
        }

        /// <summary>
        /// Each int is widened to long, which loses nothing, so the decoder's (int)GetLong()
        /// restores it exactly: a score of -5 is stored as -5L and decodes back to -5. The strings
        /// rank and name are stored as they are.
        /// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompeRankResultData __data)
        {
            SysJsonData encodedRetval = SysJsonData.CreateDictionary();
            encodedRetval["order"] = (long)__data.order;
            encodedRetval["score"] = (long)__data.score;
            encodedRetval["rank"] = __data.rank;
            encodedRetval["hunterRankId"] = (long)__data.hunterRankId;
            encodedRetval["userId"] = (long)__data.userId;
            encodedRetval["name"] = __data.name;
            encodedRetval["level"] = (long)__data.level;
            encodedRetval["totalPower"] = (long)__data.totalPower;
            encodedRetval["gender"] = (long)__data.gender;
            encodedRetval["weaponGearId"] = (long)__data.weaponGearId;
            encodedRetval["headGearId"] = (long)__data.headGearId;
            encodedRetval["bodyGearId"] = (long)__data.bodyGearId;
            encodedRetval["armGearId"] = (long)__data.armGearId;
            return encodedRetval;
        }
	}
}
