/*
 * Converts a monster action order, made of an orderId and a list of order parameters, between JSON
 * text, SysJsonData and SimJsonMonsterActionOrderData. In both directions each list element is
 * handed to SimJsonMonsterActionOrderParamDataSerializer, one call per element, so that serializer
 * checks and builds the parameter records. The outer object uses the same pick-out, Verify, copy
 * and VerifyEmptyObject steps as the other serializers here.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・指示データ
	/// </summary>
	public class SimJsonMonsterActionOrderDataSerializer
	{
		/// <summary>
		/// デシリアライズ
		/// </summary>
		public static SimJsonMonsterActionOrderData Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// シリアライズ
		/// </summary>
		public static string Serialize(SimJsonMonsterActionOrderData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// デシリアライズ(SysJsonDataより)
		/// </summary>
		public static SimJsonMonsterActionOrderData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonMonsterActionOrderData __data = new SimJsonMonsterActionOrderData();
			// "orderId": int
			{
				SysJsonData pickout = __jsonData.Pickout("orderId");
				if (SysJsonUtil.Verify("SimJsonMonsterActionOrderData.orderId", ref pickout, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
				{
					__data.orderId = (int) pickout.GetLong();
				}
			}
			// "orders":[SimJsonMonsterActionOrderParamData]
			{
				SysJsonData pickout = __jsonData.Pickout("orders");
				if (SysJsonUtil.Verify("SimJsonMonsterActionOrderData.orders", ref pickout, SysJsonType.List, true, double.MinValue, double.MaxValue, null) == true)
				{
					// The array is sized from the list count before it is filled, and it replaces
					// the empty array the data class starts with. If Verify returns false, orders
					// stays that empty array rather than becoming null.
					__data.orders = new SimJsonMonsterActionOrderParamData[pickout.Count];
					for (int loopCount = 0; loopCount < pickout.Count; ++loopCount)
					{
						__data.orders[loopCount] = SimJsonMonsterActionOrderParamDataSerializer.DeserializeJsonData(pickout[loopCount]);
					}
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonMonsterActionOrderData", __jsonData);
			return __data;
		}

		/// <summary>
		/// シリアライズ(SysJsonDataへ)
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonMonsterActionOrderData __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["orderId"] = __data.orderId;
			// Length is read directly, so __data.orders must not be null. An empty array runs the
			// loop zero times.
			for (int loopCount = 0; loopCount < __data.orders.Length; ++loopCount)
			{
				// SerializeJsonData returns a SysJsonData, so each element is added as a nested
				// object that DeserializeJsonData can read back.
				__jsonData["orders"].Add(SimJsonMonsterActionOrderParamDataSerializer.SerializeJsonData(__data.orders[loopCount]));
			}
			return __jsonData;
		}
	}
}
