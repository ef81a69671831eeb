/*
 * Converts between SimJsonWorldOpen and JSON for the world-open reply, whose fields are res, msg
 * and stat. Deserialize parses the text, and DeserializeJsonData picks out each field.
 * SysJsonUtil.Verify checks each field's type, and the field is copied only when the check passes.
 * Serialize builds a dictionary and formats it as text.
 */
using System;
using DRAROTEC;

//::AUTO_CODE_GEN::
// 以下のスクリプトを改変する場合は ::AUTO_CODE_GEN:: を無効にしてください

namespace Simulation {
	/////////////////
	// JSONデータジェネレータ
	/////////////////
	public class SimJsonWorldOpenSerializer {
		//////////////////
		// シリアライズ・デシリアライズ
		//////////////////
		/// JSON文字列からデータクラスをシリアライズ.
		public static SimJsonWorldOpen Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			// Parsing and field mapping are kept apart, so callers that already hold parsed data,
			// such as the world-open request, can call DeserializeJsonData directly.
			return DeserializeJsonData(jsonData);
		}

		/// データクラスからJSON文字列をシリアライズ.
		public static string Serialize(SimJsonWorldOpen __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		//////////////////
		// デシリアライズ
		//////////////////
		/// ///////// Json ///////////
		///  ワールドOpen ///
		/// { 				// SimJsonWorldOpen
		/// 	"res": 200, 			// int
		/// 	"msg": "すでに開始済みです", 			// string
		/// 	"stat": 2 			// int
		/// } 				// 
		/// 
		/// JsonデータからC#データクラスをデシリアライズ.
		public static SimJsonWorldOpen DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonWorldOpen data = new SimJsonWorldOpen();
			{ // data.res
				SysJsonData childData = __jsonData.Pickout("res");
				// res passes true as the fourth argument while msg and stat pass false; the min
				// and max bounds allow any value.
				if (SysJsonUtil.Verify("SimJsonWorldOpen.res", ref childData, SysJsonType.Long, true, double.MinValue, double.MaxValue)) { // int
					// The long is narrowed to int by an unchecked cast, so values outside the int
					// range wrap.
					data.res = (int) childData.GetLong();
				}
			}

			{ // data.msg
				SysJsonData childData = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonWorldOpen.msg", ref childData, SysJsonType.String, false, double.MinValue, double.MaxValue)) { // string
					data.msg = childData.GetString();
				}
			}

			{ // data.stat
				SysJsonData childData = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonWorldOpen.stat", ref childData, SysJsonType.Long, false, double.MinValue, double.MaxValue)) { // int
					data.stat = (int) childData.GetLong();
				}
			}

			SysJsonUtil.VerifyEmptyObject("SimJsonWorldOpen", __jsonData);
			return data;
		}

		//////////////////
		// シリアライズ
		//////////////////
		/// ///////// Json ///////////
		///  ワールドOpen ///
		/// { 				// SimJsonWorldOpen
		/// 	"res": 200, 			// int
		/// 	"msg": "すでに開始済みです", 			// string
		/// 	"stat": 2 			// int
		/// } 				// 
		/// 
		/// C#データクラスからjsonデータをシリアライズ.
		public static SysJsonData SerializeJsonData(SimJsonWorldOpen __data)
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			{ // res
				// Integer fields are widened to long, matching the Long type that deserialization
				// checks for.
				jsonData["res"] = (long)__data.res;
			}
			{ // msg
				jsonData["msg"] = __data.msg;
			}
			{ // stat
				jsonData["stat"] = (long)__data.stat;
			}
			return jsonData;
		}
	}
}
