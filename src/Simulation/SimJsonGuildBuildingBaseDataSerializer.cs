/*
 * Turns JSON text into a SimJsonGuildBuildingBaseData and back, with DRAROTEC.SysJsonData as the
 * tree in between. Deserialize parses the text and hands the tree to DeserializeJsonData, which
 * picks out each key in a fixed order, checks it with SysJsonUtil.Verify and copies it into a
 * fresh object. Serialize goes the other way, through SerializeJsonData and then ToString. The
 * class holds no state, since every member is static and the constructor is empty, so calls can
 * come in any order.
 */
namespace Simulation {
	/// <summary>
	/// Converts SimJsonGuildBuildingBaseData to and from DRAROTEC JSON; every field name below must
	/// match the server's key exactly.
	/// </summary>
	public class SimJsonGuildBuildingBaseDataSerializer {
		public	SimJsonGuildBuildingBaseDataSerializer() {
		}
		/// <summary>
		/// Only parses the text; every key check happens in DeserializeJsonData, so the text path
		/// and the tree path apply the same rules.
		/// </summary>
		public static SimJsonGuildBuildingBaseData	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json);
		}
		/// <summary>
		/// Builds a new tree on each call, so the text always reflects the object's current field
		/// values.
		/// </summary>
		public static string	Serialize(SimJsonGuildBuildingBaseData __data) {
			DRAROTEC.SysJsonData	__result = SerializeJsonData(__data);
			return	__result.ToString(true, true);
		}
		/// <summary>
		/// Starts from a new object, so any key whose Verify call returns false leaves that field
		/// at its default, 0 for numbers and string.Empty for name and detail.
		/// </summary>
		public static SimJsonGuildBuildingBaseData	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGuildBuildingBaseData	__result = new SimJsonGuildBuildingBaseData();
			// The same local is reused for every key below, and Verify takes it by ref, so the Get
			// call that follows reads whatever node Verify leaves in it.
			DRAROTEC.SysJsonData	__value = __jsonData.Pickout("id");
			// id, name, detail and price pass true as Verify's fourth argument, and every key
			// checks against the full double range with null as the last argument.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.id", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				// GetLong returns a long, and the explicit int cast keeps only the low 32 bits in
				// the default unchecked context, so 4294967297 becomes 1 and 2147483648 becomes
				// -2147483648; every int field here is read this way.
				__result.id = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("name");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.name", ref __value, 
				DRAROTEC.SysJsonType.String, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.name = __value.GetString();
			}
			__value = __jsonData.Pickout("detail");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.detail", ref __value, 
				DRAROTEC.SysJsonType.String, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.detail = __value.GetString();
			}
			__value = __jsonData.Pickout("price");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.price", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.price = (int)__value.GetLong();
			}
			// From condId1 through param2, Verify gets false as its fourth argument instead of the
			// true used for the four keys above.
			__value = __jsonData.Pickout("condId1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.condId1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.condId1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("weapon1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.weapon1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.weapon1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("classis1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.classis1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.classis1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("familia1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.familia1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.familia1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("affectId1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.affectId1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.affectId1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("condId2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.condId2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.condId2 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("weapon2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.weapon2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.weapon2 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("classis2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.classis2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.classis2 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("familia2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.familia2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.familia2 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("affectId2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.affectId2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.affectId2 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("affectRate");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.affectRate", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.affectRate = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("affectTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.affectTime", ref __value, 
				DRAROTEC.SysJsonType.Double, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				// affectTime is the only key checked as Double, and narrowing to float keeps about
				// seven significant digits, so 0.1 is stored as the float nearest to 0.1.
				__result.affectTime = (float)__value.GetDouble();
			}
			__value = __jsonData.Pickout("affectExp");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.affectExp", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.affectExp = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("param1");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.param1", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.param1 = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("param2");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuildingBaseData.param2", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.param2 = (int)__value.GetLong();
			}
			// Runs only after every known key has been picked out, so it sees just what Pickout
			// left in __jsonData; a field added to the class needs its own Pickout above or its
			// key stays behind for this check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildBuildingBaseData", __jsonData);
			return	__result;
		}
		/// <summary>
		/// Assigns all nineteen keys on every call, zero and empty-string values included.
		/// </summary>
		public static DRAROTEC.SysJsonData	SerializeJsonData(SimJsonGuildBuildingBaseData __data) {
			DRAROTEC.SysJsonData	__result = DRAROTEC.SysJsonData.CreateDictionary();
			// Each int widens to long exactly before conversion, which matches the Long type that
			// DeserializeJsonData checks for on the way back in.
			__result["id"] = (DRAROTEC.SysJsonData)(long)__data.id;
			__result["name"] = (DRAROTEC.SysJsonData)__data.name;
			__result["detail"] = (DRAROTEC.SysJsonData)__data.detail;
			__result["price"] = (DRAROTEC.SysJsonData)(long)__data.price;
			__result["condId1"] = (DRAROTEC.SysJsonData)(long)__data.condId1;
			__result["weapon1"] = (DRAROTEC.SysJsonData)(long)__data.weapon1;
			__result["classis1"] = (DRAROTEC.SysJsonData)(long)__data.classis1;
			__result["familia1"] = (DRAROTEC.SysJsonData)(long)__data.familia1;
			__result["affectId1"] = (DRAROTEC.SysJsonData)(long)__data.affectId1;
			__result["condId2"] = (DRAROTEC.SysJsonData)(long)__data.condId2;
			__result["weapon2"] = (DRAROTEC.SysJsonData)(long)__data.weapon2;
			__result["classis2"] = (DRAROTEC.SysJsonData)(long)__data.classis2;
			__result["familia2"] = (DRAROTEC.SysJsonData)(long)__data.familia2;
			__result["affectId2"] = (DRAROTEC.SysJsonData)(long)__data.affectId2;
			__result["affectRate"] = (DRAROTEC.SysJsonData)(long)__data.affectRate;
			// The float widens to double exactly, but the result carries the float's binary value,
			// so a float read from 0.1 becomes 0.10000000149011612 here rather than 0.1.
			__result["affectTime"] = (DRAROTEC.SysJsonData)(double)__data.affectTime;
			__result["affectExp"] = (DRAROTEC.SysJsonData)(long)__data.affectExp;
			__result["param1"] = (DRAROTEC.SysJsonData)(long)__data.param1;
			__result["param2"] = (DRAROTEC.SysJsonData)(long)__data.param2;
			return	__result;
		}
	}
}
