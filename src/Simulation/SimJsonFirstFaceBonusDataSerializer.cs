/*
 * Maps SimJsonFirstFaceBonusData to and from JSON. Deserialize parses text and DeserializeJsonData
 * fills the object, delegating the nested reward to SimJsonRewardDataSerializer. Serialize goes
 * through SerializeJsonData and then to text.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonFirstFaceBonusDataSerializer {
		//////////////////////////////////////////////////////////////////////////////
		// Class Serialize
		//////////////////////////////////////////////////////////////////////////////
		public static SimJsonFirstFaceBonusData Deserialize(string __jsonText) {
			SysJsonData              jsonData;
			SimJsonFirstFaceBonusData  data;

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			data = DeserializeJsonData(jsonData);
			return data;
		}

		public static string Serialize(SimJsonFirstFaceBonusData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonFirstFaceBonusData DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonFirstFaceBonusData data = new SimJsonFirstFaceBonusData();

			SysJsonData reward = __jsonData.Pickout("reward");
			// reward must pass the Dictionary check; if Verify rejects it, the field keeps the
			// fresh SimJsonRewardData from its initializer rather than becoming null.
			if(SysJsonUtil.Verify("SimJsonFirstFaceBonusData.reward", ref reward, SysJsonType.Dictionary, true)) {
				data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(reward);
			}
			SysJsonData firstFaceNum = __jsonData.Pickout("firstFaceNum");
			if(SysJsonUtil.Verify("SimJsonFirstFaceBonusData.firstFaceNum", ref firstFaceNum, SysJsonType.Long, true)) {
				data.firstFaceNum = (int)firstFaceNum.GetLong();
			}

			// Called only after both expected keys have gone through Pickout.
			SysJsonUtil.VerifyEmptyObject("SimJsonFirstFaceBonusData", __jsonData);
			return data;
		}

		public static SysJsonData SerializeJsonData(SimJsonFirstFaceBonusData __data) {
			SysJsonData jsonData = SysJsonData.CreateDictionary();

			jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
			// Widened to long, matching the SysJsonType.Long check and the GetLong read on the way
			// in.
			jsonData["firstFaceNum"] = (long)__data.firstFaceNum;

			return jsonData;
		}

	}
}
