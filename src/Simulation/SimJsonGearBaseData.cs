/*
 * Converts a gear record between a SysJsonData tree and a flat object of ints, floats, strings and
 * arrays, in both directions. Deserialize parses text and hands the tree to DeserializeJsonData,
 * which picks out one key at a time, checks its JSON type with SysJsonUtil.Verify, and copies the
 * value into a fresh SimJsonGearBaseData before calling VerifyEmptyObject on the same object. The
 * awake and evolution lists are handed element by element to SimJsonGearAwakeBaseDataSerializer
 * and SimJsonGearEvolutionBaseDataSerializer. Serialize goes the other way: SerializeJsonData
 * builds a dictionary with ints widened to long and floats to double, and ToString(true, true)
 * renders it as text.
 */
using System.Collections.Generic;

namespace Simulation {
	//----------------------------------
	// シミュレータ表示用JSON定義.
	//----------------------------------
	public class SimJsonGearBaseData {
		/// <summary>
		/// Arrays and strings start non-null, so a partly filled reply still serializes without
		/// null errors.
		/// </summary>
		public int id;
		public string name = string.Empty;
		public int cost;
		public string attackType = string.Empty;
		public int rarity;
		public int type;
		public string typeText = string.Empty;
		public int gearBurstId;
		public string gearBurstName = string.Empty;
		public string gearBurstBattleName = string.Empty;
		public string text = string.Empty;
		public int exceedLimitMax;
		/// <summary>
		/// Each entry comes from SimJsonGearAwakeBaseDataSerializer, so every entry carries its own
		/// recipe and abilityIds arrays.
		/// </summary>
		public SimJsonGearAwakeBaseData[] awake = new SimJsonGearAwakeBaseData[0];
		public int monsterId;
		/// <summary>
		/// classis and classisText, like familia and familiaText, are read and written
		/// independently, and no code here checks that a number agrees with its text.
		/// </summary>
		public int classis;
		public string classisText = string.Empty;
		public int familia;
		public string familiaText = string.Empty;
		public int purpose;
		public int exp;
		public int price;
		/// <summary>
		/// The float fields are filled from JSON Double values and written back as double, so they
		/// round-trip through float precision.
		/// </summary>
		public float power;
		public float critical;
		public float hp;
		public float fire;
		public float water;
		public float wood;
		public float light;
		public float dark;
		public int growth;
		public SimJsonGearEvolutionBaseData[] evolution = new SimJsonGearEvolutionBaseData[0];
		public int medal;
		public int affectId;
		public int orbSlot;
		/// <summary>
		/// Nothing here ties the length of this array to orbSlot, so the two can disagree.
		/// </summary>
		public int[] orbSlotRarity = new int[0];
	}
	public class SimJsonGearBaseDataSerializer {
		/// <summary>
		/// Parsing and mapping are split, so a caller that already holds a SysJsonData tree can
		/// call DeserializeJsonData directly and skip the text step.
		/// </summary>
		public static SimJsonGearBaseData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		/// <summary>
		/// The whole tree is built first and only then rendered, with the two ToString flags passed
		/// through unchanged.
		/// </summary>
		public static string Serialize(SimJsonGearBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// Fields are read in a fixed order, one block each. A field that fails Verify keeps its
		/// initial value: 0, 0f, an empty string or an empty array.
		/// </summary>
		public static SimJsonGearBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			// A new object is made on each call, so a field whose block is skipped keeps its
			// initializer and never a value from an earlier call.
			SimJsonGearBaseData __target = new SimJsonGearBaseData();
			{
				// Each field sits in its own brace block, so the name __current can be reused
				// without the blocks interfering.
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("id");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.id", ref __current, DRAROTEC.SysJsonType.Long)) {
					// Worked example of the long-to-int cast: a JSON id of 4294967297 becomes 1,
					// and 2147483648 becomes -2147483648.
					__target.id = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("name");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.name", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.name = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("cost");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.cost", ref __current, DRAROTEC.SysJsonType.Long)) {
					// Every int field is a long cast to int. Values beyond int range wrap
					// silently.
					__target.cost = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("attackType");
				// attackType, exp, power, critical, hp, evolution and affectId pass false as a
				// fourth argument to Verify. All the other fields pass only three.
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.attackType", ref __current, DRAROTEC.SysJsonType.String, false)) {
					// Whatever the extra false argument selects, the failure path is the same as
					// for other strings: attackType stays an empty string.
					__target.attackType = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("rarity");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.rarity", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.rarity = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("type");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.type", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.type = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("typeText");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.typeText", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.typeText = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("gearBurstId");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.gearBurstId", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.gearBurstId = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("gearBurstName");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.gearBurstName", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.gearBurstName = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("gearBurstBattleName");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.gearBurstBattleName", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.gearBurstBattleName = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("text");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.text", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.text = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("exceedLimitMax");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.exceedLimitMax", ref __current, DRAROTEC.SysJsonType.Long)) {
					// exceedLimitMax is stored as it arrives, with no bound check against rarity
					// or any other field.
					__target.exceedLimitMax = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("monsterId");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.monsterId", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.monsterId = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("classis");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.classis", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.classis = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("classisText");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.classisText", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.classisText = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("familia");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.familia", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.familia = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("familiaText");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.familiaText", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.familiaText = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("purpose");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.purpose", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.purpose = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("exp");
				// If exp fails Verify it stays 0, and SerializeJsonData still writes exp, so an
				// absent exp comes back out as an explicit 0.
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.exp", ref __current, DRAROTEC.SysJsonType.Long, false)) {
					__target.exp = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("price");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.price", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.price = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("power");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.power", ref __current, DRAROTEC.SysJsonType.Double, false)) {
					// Double to float loses precision. For example, 0.1 comes back as 0.100000001
					// when widened again in Serialize.
					__target.power = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("critical");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.critical", ref __current, DRAROTEC.SysJsonType.Double, false)) {
					__target.critical = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("hp");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.hp", ref __current, DRAROTEC.SysJsonType.Double, false)) {
					// A double larger than float.MaxValue, such as 1e39, becomes float infinity on
					// this cast, and SerializeJsonData then writes infinity as a double.
					__target.hp = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("fire");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.fire", ref __current, DRAROTEC.SysJsonType.Double)) {
					// The elemental fields fire, water, wood, light and dark use the
					// three-argument Verify, unlike power, critical and hp.
					__target.fire = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("water");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.water", ref __current, DRAROTEC.SysJsonType.Double)) {
					__target.water = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("wood");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.wood", ref __current, DRAROTEC.SysJsonType.Double)) {
					__target.wood = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("light");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.light", ref __current, DRAROTEC.SysJsonType.Double)) {
					__target.light = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("dark");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.dark", ref __current, DRAROTEC.SysJsonType.Double)) {
					__target.dark = (float)__current.GetDouble();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("growth");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.growth", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.growth = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("awake");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.awake", ref __current, DRAROTEC.SysJsonType.List)) {
					// The array is sized from Count before it is filled, so indexes match list
					// positions. For example, a two-entry list gives awake.Length 2, with awake[1]
					// taken from the second entry.
					__target.awake = new SimJsonGearAwakeBaseData[__current.Count];
					// Each element goes through SimJsonGearAwakeBaseDataSerializer, so its own
					// leftover-key check applies per entry.
					for(int i=0;i<__current.Count;++i) {__target.awake[i]=SimJsonGearAwakeBaseDataSerializer.DeserializeJsonData(__current[i]);}
				}
			}
			{
				// evolution is the only list field that passes false as a fourth argument to
				// Verify.
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("evolution");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.evolution", ref __current, DRAROTEC.SysJsonType.List, false)) {
					__target.evolution = new SimJsonGearEvolutionBaseData[__current.Count];
					// When evolution fails Verify, it stays a zero-length array rather than null.
					for(int i=0;i<__current.Count;++i) {__target.evolution[i]=SimJsonGearEvolutionBaseDataSerializer.DeserializeJsonData(__current[i]);}
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("medal");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.medal", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.medal = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("affectId");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.affectId", ref __current, DRAROTEC.SysJsonType.Long, false)) {
					__target.affectId = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("orbSlot");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.orbSlot", ref __current, DRAROTEC.SysJsonType.Long)) {
					// Like the other ints, orbSlot keeps 0 when its Verify fails.
					__target.orbSlot = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("orbSlotRarity");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearBaseData.orbSlotRarity", ref __current, DRAROTEC.SysJsonType.List)) {
					// For example, a list [1, 2, 3] yields an int[3] holding 1, 2, 3. A
					// three-element list always gives length 3, whatever orbSlot says.
					__target.orbSlotRarity = new int[__current.Count];
					// Elements are cast without their own Verify, unlike the list itself.
					for(int i=0;i<__current.Count;++i) {__target.orbSlotRarity[i]=(int)__current[i].GetLong();}
				}
			}
			// Placed after the last Pickout, so any key not read above is what gets checked.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearBaseData", __jsonData);
			// No result from VerifyEmptyObject is checked here, and __target is returned once that
			// call completes.
			return __target;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearBaseData __data) {
			// Keys are added in the same order that DeserializeJsonData reads them, so rendered
			// output follows that fixed order.
			DRAROTEC.SysJsonData __root = DRAROTEC.SysJsonData.CreateDictionary();
			// Every scalar field is written unconditionally, so a value that was left at its
			// default during deserialization is still emitted as 0, 0.0 or an empty string.
			__root["id"] = (DRAROTEC.SysJsonData)(long)__data.id;
			__root["name"] = (DRAROTEC.SysJsonData)(__data.name);
			__root["cost"] = (DRAROTEC.SysJsonData)(long)__data.cost;
			// attackType is written like any other string, even though it is read with the
			// four-argument Verify.
			__root["attackType"] = (DRAROTEC.SysJsonData)(__data.attackType);
			__root["rarity"] = (DRAROTEC.SysJsonData)(long)__data.rarity;
			__root["type"] = (DRAROTEC.SysJsonData)(long)__data.type;
			__root["typeText"] = (DRAROTEC.SysJsonData)(__data.typeText);
			__root["gearBurstId"] = (DRAROTEC.SysJsonData)(long)__data.gearBurstId;
			__root["gearBurstName"] = (DRAROTEC.SysJsonData)(__data.gearBurstName);
			__root["gearBurstBattleName"] = (DRAROTEC.SysJsonData)(__data.gearBurstBattleName);
			__root["text"] = (DRAROTEC.SysJsonData)(__data.text);
			__root["exceedLimitMax"] = (DRAROTEC.SysJsonData)(long)__data.exceedLimitMax;
			__root["monsterId"] = (DRAROTEC.SysJsonData)(long)__data.monsterId;
			__root["classis"] = (DRAROTEC.SysJsonData)(long)__data.classis;
			__root["classisText"] = (DRAROTEC.SysJsonData)(__data.classisText);
			__root["familia"] = (DRAROTEC.SysJsonData)(long)__data.familia;
			__root["familiaText"] = (DRAROTEC.SysJsonData)(__data.familiaText);
			__root["purpose"] = (DRAROTEC.SysJsonData)(long)__data.purpose;
			// exp is written whether or not it was present in the input.
			__root["exp"] = (DRAROTEC.SysJsonData)(long)__data.exp;
			__root["price"] = (DRAROTEC.SysJsonData)(long)__data.price;
			// Floats are widened to double to match the Double type read back in
			// DeserializeJsonData.
			__root["power"] = (DRAROTEC.SysJsonData)(double)__data.power;
			// A float that was already rounded on read is widened without recovering the lost
			// digits. For example, 0.1 is written as 0.100000001490116.
			__root["critical"] = (DRAROTEC.SysJsonData)(double)__data.critical;
			__root["hp"] = (DRAROTEC.SysJsonData)(double)__data.hp;
			__root["fire"] = (DRAROTEC.SysJsonData)(double)__data.fire;
			__root["water"] = (DRAROTEC.SysJsonData)(double)__data.water;
			__root["wood"] = (DRAROTEC.SysJsonData)(double)__data.wood;
			__root["light"] = (DRAROTEC.SysJsonData)(double)__data.light;
			__root["dark"] = (DRAROTEC.SysJsonData)(double)__data.dark;
			// growth is the last scalar before the nested lists. It is written as long like the
			// other ints.
			__root["growth"] = (DRAROTEC.SysJsonData)(long)__data.growth;
			{foreach(var __element in __data.awake){__root["awake"].Add(SimJsonGearAwakeBaseDataSerializer.SerializeJsonData(__element));}}
			{foreach(var __element in __data.evolution){__root["evolution"].Add(SimJsonGearEvolutionBaseDataSerializer.SerializeJsonData(__element));}}
			// The awake and evolution lists above are built by calling Add on __root[key] once per
			// element, in array order. Each element is serialized by its own serializer.
			__root["medal"] = (DRAROTEC.SysJsonData)(long)__data.medal;
			__root["affectId"] = (DRAROTEC.SysJsonData)(long)__data.affectId;
			// orbSlot and orbSlotRarity are written side by side but independently, so a mismatch
			// passes through unchanged.
			__root["orbSlot"] = (DRAROTEC.SysJsonData)(long)__data.orbSlot;
			{foreach(var __element in __data.orbSlotRarity){__root["orbSlotRarity"].Add((DRAROTEC.SysJsonData)(long)__element);}}
			// Serialize renders this tree. A parent serializer could instead add it to its own
			// list, the way awake entries are added above.
			return __root;
		}
	}
}
