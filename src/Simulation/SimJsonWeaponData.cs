/*
 * Defines a weapon record and converts it to and from JSON. SimJsonWeaponData holds sixteen int
 * stats, an array of SimJsonOrbData and eight text fields; each starts as zero, an empty array or
 * an empty string. DeserializeJsonData pulls twenty-five keys out of a SysJsonData object, hands
 * each orb element to SimJsonOrbDataSerializer and ends with VerifyEmptyObject. SerializeJsonData
 * builds a dictionary node from the same fields and also passes each orb to the orb serializer.
 * Deserialize and Serialize only add text parsing and rendering at either end.
 */
namespace Simulation
{
	public class SimJsonWeaponData
	{
		public int id;
		public int level;
		public int cost;
		public int power;
		public int fire;
		public int water;
		public int wood;
		public int light;
		public int dark;
		public int critical;
		public int rarity;
		public int type;
		public int exceedLimit;
		public int exceedLimitMax;
		public int classis;
		public int familia;
		/// <summary>
		/// Starts as an empty array rather than null, so SerializeJsonData can loop over it on a
		/// new object; if it is set to null, that foreach throws NullReferenceException.
		/// </summary>
		public SimJsonOrbData[] orb = new SimJsonOrbData[0];
		/// <summary>
		/// All eight string fields default to string.Empty, and a deserialized object keeps that
		/// value for any text key that Verify rejects.
		/// </summary>
		public string name = string.Empty;
		public string attackType = string.Empty;
		public string typeText = string.Empty;
		public string gearText = string.Empty;
		public string abilityText = string.Empty;
		public string text = string.Empty;
		public string classisText = string.Empty;
		public string familiaText = string.Empty;
	}
	

	/// <summary>
	/// Has only static methods, and the public constructor is empty, so an instance holds no state.
	/// </summary>
	public class SimJsonWeaponDataSerializer
	{
		public SimJsonWeaponDataSerializer()
		{
		}

		/// <summary>
		/// The whole text is parsed before any field is read, so a caller that already has a
		/// SysJsonData can call DeserializeJsonData directly.
		/// </summary>
		public static SimJsonWeaponData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}

		public static string Serialize(SimJsonWeaponData __data)
		{
			// Builds the tree with SerializeJsonData, then renders it with both ToString flags set
			// to true.
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonWeaponData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// Every Verify call in this method passes the same true flag and the full double
			// range; only the key name and the expected type change from field to field.
			SimJsonWeaponData ret = new SimJsonWeaponData();
			DRAROTEC.SysJsonData __data__id = __jsonData.Pickout("id");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.id",ref __data__id, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// This cast and every other Long-to-int cast below wrap values outside int range
				// instead of failing, e.g. 2147483648 becomes -2147483648.
				ret.id = (int)__data__id.GetLong();
			}
			DRAROTEC.SysJsonData __data__orb = __jsonData.Pickout("orb");
			// Reading the orb key second, right after id, matches the order SerializeJsonData
			// writes it, not the order of the fields in the class.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.orb",ref __data__orb, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// When the node passes Verify, the array takes its size from Count, so an empty
				// JSON list gives a zero-length array; if Verify fails, the field keeps the empty
				// array from its initializer.
				ret.orb = new SimJsonOrbData[__data__orb.Count];
				for(int i = 0;i < __data__orb.Count;i++) {
					// Elements are read in list order, so orb[i] matches the i-th JSON entry;
					// nothing here catches an exception from the orb serializer, so one bad
					// element stops the whole weapon from being read.
					ret.orb[i] = SimJsonOrbDataSerializer.DeserializeJsonData(__data__orb[i]);
				}
			}
			DRAROTEC.SysJsonData __data__name = __jsonData.Pickout("name");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.name",ref __data__name, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.name = __data__name.GetString();
			}
			DRAROTEC.SysJsonData __data__level = __jsonData.Pickout("level");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.level",ref __data__level, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.level = (int)__data__level.GetLong();
			}
			DRAROTEC.SysJsonData __data__cost = __jsonData.Pickout("cost");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.cost",ref __data__cost, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.cost = (int)__data__cost.GetLong();
			}
			DRAROTEC.SysJsonData __data__power = __jsonData.Pickout("power");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.power",ref __data__power, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.power = (int)__data__power.GetLong();
			}
			DRAROTEC.SysJsonData __data__attackType = __jsonData.Pickout("attackType");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.attackType",ref __data__attackType, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.attackType = __data__attackType.GetString();
			}
			DRAROTEC.SysJsonData __data__fire = __jsonData.Pickout("fire");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.fire",ref __data__fire, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.fire = (int)__data__fire.GetLong();
			}
			DRAROTEC.SysJsonData __data__water = __jsonData.Pickout("water");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.water",ref __data__water, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.water = (int)__data__water.GetLong();
			}
			DRAROTEC.SysJsonData __data__wood = __jsonData.Pickout("wood");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.wood",ref __data__wood, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.wood = (int)__data__wood.GetLong();
			}
			DRAROTEC.SysJsonData __data__light = __jsonData.Pickout("light");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.light",ref __data__light, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.light = (int)__data__light.GetLong();
			}
			DRAROTEC.SysJsonData __data__dark = __jsonData.Pickout("dark");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.dark",ref __data__dark, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.dark = (int)__data__dark.GetLong();
			}
			DRAROTEC.SysJsonData __data__critical = __jsonData.Pickout("critical");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.critical",ref __data__critical, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.critical = (int)__data__critical.GetLong();
			}
			DRAROTEC.SysJsonData __data__rarity = __jsonData.Pickout("rarity");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.rarity",ref __data__rarity, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.rarity = (int)__data__rarity.GetLong();
			}
			DRAROTEC.SysJsonData __data__type = __jsonData.Pickout("type");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.type",ref __data__type, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.type = (int)__data__type.GetLong();
			}
			DRAROTEC.SysJsonData __data__typeText = __jsonData.Pickout("typeText");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.typeText",ref __data__typeText, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.typeText = __data__typeText.GetString();
			}
			DRAROTEC.SysJsonData __data__gearText = __jsonData.Pickout("gearText");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.gearText",ref __data__gearText, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.gearText = __data__gearText.GetString();
			}
			DRAROTEC.SysJsonData __data__abilityText = __jsonData.Pickout("abilityText");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.abilityText",ref __data__abilityText, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.abilityText = __data__abilityText.GetString();
			}
			DRAROTEC.SysJsonData __data__text = __jsonData.Pickout("text");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.text",ref __data__text, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.text = __data__text.GetString();
			}
			DRAROTEC.SysJsonData __data__exceedLimit = __jsonData.Pickout("exceedLimit");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.exceedLimit",ref __data__exceedLimit, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.exceedLimit = (int)__data__exceedLimit.GetLong();
			}
			DRAROTEC.SysJsonData __data__exceedLimitMax = __jsonData.Pickout("exceedLimitMax");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.exceedLimitMax",ref __data__exceedLimitMax, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.exceedLimitMax = (int)__data__exceedLimitMax.GetLong();
			}
			DRAROTEC.SysJsonData __data__classis = __jsonData.Pickout("classis");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.classis",ref __data__classis, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.classis = (int)__data__classis.GetLong();
			}
			DRAROTEC.SysJsonData __data__classisText = __jsonData.Pickout("classisText");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.classisText",ref __data__classisText, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.classisText = __data__classisText.GetString();
			}
			DRAROTEC.SysJsonData __data__familia = __jsonData.Pickout("familia");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.familia",ref __data__familia, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.familia = (int)__data__familia.GetLong();
			}
			DRAROTEC.SysJsonData __data__familiaText = __jsonData.Pickout("familiaText");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWeaponData.familiaText",ref __data__familiaText, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.familiaText = __data__familiaText.GetString();
			}
			// Called only after all twenty-five keys have passed through Pickout, so it sees the
			// object in the state those calls left.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWeaponData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWeaponData __data)
		{
			// Keys are written in the order DeserializeJsonData reads them: orb comes right after
			// id, and the text fields sit between the stats instead of grouped as in the class.
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			// Numbers, strings and bools become nodes through SysJsonData's explicit conversions,
			// so each line builds a new node from one field.
			ret["id"] = (DRAROTEC.SysJsonData)__data.id;
			// With an empty orb array the loop body never runs, so ret["orb"] is never touched and
			// this method writes no orb entry.
			foreach(var _orb in __data.orb) {
				// Each orb goes through SerializeJsonData, so it is added as an object node.
				ret["orb"].Add(SimJsonOrbDataSerializer.SerializeJsonData(_orb));
			}
			ret["name"] = (DRAROTEC.SysJsonData)__data.name;
			ret["level"] = (DRAROTEC.SysJsonData)__data.level;
			ret["cost"] = (DRAROTEC.SysJsonData)__data.cost;
			ret["power"] = (DRAROTEC.SysJsonData)__data.power;
			ret["attackType"] = (DRAROTEC.SysJsonData)__data.attackType;
			ret["fire"] = (DRAROTEC.SysJsonData)__data.fire;
			ret["water"] = (DRAROTEC.SysJsonData)__data.water;
			ret["wood"] = (DRAROTEC.SysJsonData)__data.wood;
			ret["light"] = (DRAROTEC.SysJsonData)__data.light;
			ret["dark"] = (DRAROTEC.SysJsonData)__data.dark;
			ret["critical"] = (DRAROTEC.SysJsonData)__data.critical;
			ret["rarity"] = (DRAROTEC.SysJsonData)__data.rarity;
			ret["type"] = (DRAROTEC.SysJsonData)__data.type;
			ret["typeText"] = (DRAROTEC.SysJsonData)__data.typeText;
			ret["gearText"] = (DRAROTEC.SysJsonData)__data.gearText;
			ret["abilityText"] = (DRAROTEC.SysJsonData)__data.abilityText;
			ret["text"] = (DRAROTEC.SysJsonData)__data.text;
			ret["exceedLimit"] = (DRAROTEC.SysJsonData)__data.exceedLimit;
			ret["exceedLimitMax"] = (DRAROTEC.SysJsonData)__data.exceedLimitMax;
			ret["classis"] = (DRAROTEC.SysJsonData)__data.classis;
			ret["classisText"] = (DRAROTEC.SysJsonData)__data.classisText;
			ret["familia"] = (DRAROTEC.SysJsonData)__data.familia;
			ret["familiaText"] = (DRAROTEC.SysJsonData)__data.familiaText;
			return ret;
		}
	}
}
