/*
 * Converts hunter data between SimJsonHunterData objects and SysJsonData trees or JSON text, in
 * both directions. Deserialize parses text and hands the tree to DeserializeJsonData. That method
 * takes each known key with Pickout, checks it through SysJsonUtil.Verify and copies it into a new
 * object. It passes gear entries, the three action lists and option to their own serializers.
 * Serialize goes the other way through SerializeJsonData, which fills a dictionary with each key
 * the reader handles and renders it with ToString. Both directions use the same key names, so a
 * renamed key must change in the reader and the writer together.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Holds no state: every member is static and works only on its arguments, so calls need no
	/// setup and can run in any order.
	/// </summary>
	public class SimJsonHunterDataSerializer
	{
		
		/// <summary>
		/// Parses the text into a SysJsonData tree with CreateFromJsonText and returns whatever
		/// DeserializeJsonData builds from it, adding no checks of its own.
		/// </summary>
		public static SimJsonHunterData Deserialize(string __jsonText)
		{
			SysJsonData	jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		
		/// <summary>
		/// Builds the tree with SerializeJsonData and renders it with ToString(true, true). Text
		/// produced here carries the same key names that Deserialize reads back.
		/// </summary>
		public static string	Serialize(SimJsonHunterData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
			
		/// <summary>
		/// Starts from a new SimJsonHunterData, so a key that is absent or fails its check leaves
		/// that field at the value the object was constructed with. Each block follows one pattern:
		/// Pickout the key into markup, pass markup by ref to Verify with the label
		/// SimJsonHunterData.&lt;key&gt; and an expected SysJsonType, and read the value only when
		/// Verify returns true.
		/// </summary>
		public static SimJsonHunterData	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{ 
			SimJsonHunterData	ret = new	SimJsonHunterData();
			// Reused for every key; each Pickout overwrites it before it is checked, so nothing
			// carries over from the previous block.
			SysJsonData	markup;
			
		

			// Keys are picked out in the same order SerializeJsonData writes them, which keeps the
			// two methods easy to compare line by line when a key is added.
			markup = __jsonData.Pickout("gender");

			// Integer keys are read as long and narrowed with (int), which wraps an out-of-range
			// number unless the build enables checked arithmetic; for example 4294967297 (2^32 +
			// 1) becomes 1. The range arguments here span the whole double range, the same for
			// every key in this method.
			if (SysJsonUtil.Verify("SimJsonHunterData.gender", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.gender	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("face");

			// The fourth argument is false here but true for gender. Across the method, face, the
			// Plus and PlusOrb values, all elemental keys, the three action lists and option take
			// false. Gender, the four gear slots, totalPower, hp, power, defence, dmgRedu and
			// critical take true, so copy the value from the matching neighbour when adding a key.
			if (SysJsonUtil.Verify("SimJsonHunterData.face", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.face	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("weapon");

			// Gear entries are checked as dictionaries and rebuilt by SimJsonGearDataSerializer.
			// The same reader fills weapon, helmet, armor and gauntlet, and SerializeJsonData
			// writes them back with the matching writer.
			if (SysJsonUtil.Verify("SimJsonHunterData.weapon", ref markup, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				ret.weapon	= SimJsonGearDataSerializer.DeserializeJsonData(markup);
			}

			markup = __jsonData.Pickout("helmet");

			if (SysJsonUtil.Verify("SimJsonHunterData.helmet", ref markup, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				ret.helmet	= SimJsonGearDataSerializer.DeserializeJsonData(markup);
			}

			markup = __jsonData.Pickout("armor");

			if (SysJsonUtil.Verify("SimJsonHunterData.armor", ref markup, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				ret.armor	= SimJsonGearDataSerializer.DeserializeJsonData(markup);
			}

			markup = __jsonData.Pickout("gauntlet");

			if (SysJsonUtil.Verify("SimJsonHunterData.gauntlet", ref markup, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				ret.gauntlet	= SimJsonGearDataSerializer.DeserializeJsonData(markup);
			}

			markup = __jsonData.Pickout("totalPower");

			if (SysJsonUtil.Verify("SimJsonHunterData.totalPower", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.totalPower	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("hp");

			if (SysJsonUtil.Verify("SimJsonHunterData.hp", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.hp	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("power");

			if (SysJsonUtil.Verify("SimJsonHunterData.power", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.power	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defence");

			if (SysJsonUtil.Verify("SimJsonHunterData.defence", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.defence	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("hpPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.hpPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.hpPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("hpPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.hpPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.hpPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("powerPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.powerPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.powerPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("powerPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.powerPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.powerPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("dmgRedu");

			if (SysJsonUtil.Verify("SimJsonHunterData.dmgRedu", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.dmgRedu	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("critical");

			if (SysJsonUtil.Verify("SimJsonHunterData.critical", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.critical	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("criticalPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.criticalPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.criticalPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("criticalPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.criticalPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.criticalPlusOrb	= (int)markup.GetLong();
			}

			// The elemental attack keys come in three groups of five (base, Plus, PlusOrb), each
			// in the order Fire, Water, Wood, Light, Dark. The defence keys from defenceFire on
			// follow the same layout, so a new element needs six blocks here and six lines in
			// SerializeJsonData.
			markup = __jsonData.Pickout("attackFire");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackFire", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackFire	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWater");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWater", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWater	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWood");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWood", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWood	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackLight");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackLight", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackLight	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackDark");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackDark", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackDark	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackFirePlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackFirePlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackFirePlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWaterPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWaterPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWaterPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWoodPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWoodPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWoodPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackLightPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackLightPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackLightPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackDarkPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackDarkPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackDarkPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackFirePlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackFirePlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackFirePlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWaterPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWaterPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWaterPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackWoodPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackWoodPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackWoodPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackLightPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackLightPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackLightPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("attackDarkPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.attackDarkPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.attackDarkPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceFire");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceFire", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceFire	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWater");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWater", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWater	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWood");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWood", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWood	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceLight");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceLight", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceLight	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceDark");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceDark", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceDark	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceFirePlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceFirePlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceFirePlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWaterPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWaterPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWaterPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWoodPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWoodPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWoodPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceLightPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceLightPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceLightPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceDarkPlus");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceDarkPlus", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceDarkPlus	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceFirePlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceFirePlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceFirePlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWaterPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWaterPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWaterPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceWoodPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceWoodPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceWoodPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceLightPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceLightPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceLightPlusOrb	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceDarkPlusOrb");

			if (SysJsonUtil.Verify("SimJsonHunterData.defenceDarkPlusOrb", ref markup, SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				ret.defenceDarkPlusOrb	= (int)markup.GetLong();
			}


			markup = __jsonData.Pickout("actionParams");

			// List keys are checked as SysJsonType.List before any element is touched; when the
			// check fails the array field keeps its constructed value.
			if (SysJsonUtil.Verify("SimJsonHunterData.actionParams", ref markup, SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				// The array is sized to the list's Count and filled index by index, so element
				// order is kept. For example, a three-entry list gives an array of length 3 whose
				// entry 0 comes from the first element.
				ret.actionParams	= new SimJsonHunterActionParamData[markup.Count];

				for (int i = 0; i < markup.Count; ++i)
				{
					// Each element goes straight to the nested reader; no per-element type check
					// is made at this level.
					ret.actionParams[i]	= SimJsonHunterActionParamDataSerializer.DeserializeJsonData(markup[i]);
				}
			}


			markup = __jsonData.Pickout("actionCombos");

			// Same array-building pattern as actionParams, with
			// SimJsonHunterActionComboDataSerializer reading each element.
			if (SysJsonUtil.Verify("SimJsonHunterData.actionCombos", ref markup, SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				ret.actionCombos	= new SimJsonHunterActionComboData[markup.Count];

				for (int i = 0; i < markup.Count; ++i)
				{
					ret.actionCombos[i]	= SimJsonHunterActionComboDataSerializer.DeserializeJsonData(markup[i]);
				}
			}


			markup = __jsonData.Pickout("actionOptions");

			// Same pattern again, with SimJsonHunterActionOptionDataSerializer reading each
			// element into actionOptions.
			if (SysJsonUtil.Verify("SimJsonHunterData.actionOptions", ref markup, SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				ret.actionOptions	= new SimJsonHunterActionOptionData[markup.Count];

				for (int i = 0; i < markup.Count; ++i)
				{
					ret.actionOptions[i]	= SimJsonHunterActionOptionDataSerializer.DeserializeJsonData(markup[i]);
				}
			}

			markup = __jsonData.Pickout("option");

			// option is the only nested dictionary read with false as the fourth argument. When
			// its check fails, ret.option stays as constructed, and
			// SimJsonHunterOptionDataSerializer is not called.
			if (SysJsonUtil.Verify("SimJsonHunterData.option", ref markup, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
			{
				ret.option	= SimJsonHunterOptionDataSerializer.DeserializeJsonData(markup);
			}
			
			
			
			// Runs after every Pickout, so it looks at __jsonData once each known key has been
			// passed to Pickout. A new key's block belongs above this call.
			SysJsonUtil.VerifyEmptyObject("SimJsonHunterData", __jsonData);
		
			return ret;
		}

		/// <summary>
		/// Writes every scalar and nested-object key with no condition, in the order the reader
		/// picks them out. Nested values go through the writer halves of the same serializers
		/// DeserializeJsonData uses.
		/// </summary>
		public static SysJsonData	SerializeJsonData(SimJsonHunterData __data)
		{ 
			// A fresh dictionary per call, so separate calls never share output trees.
			SysJsonData	ret = SysJsonData.CreateDictionary();
			
		
			// Each int is widened to long before the SysJsonData conversion, matching the
			// SysJsonType.Long check on read. Widening cannot overflow, so a value such as -5 is
			// written as -5 and reads back unchanged.
			ret["gender"]	= (SysJsonData)((long)__data.gender);
			ret["face"]	= (SysJsonData)((long)__data.face);
			// Each gear slot is written by SimJsonGearDataSerializer.SerializeJsonData, the
			// counterpart of the reader used for these keys.
			ret["weapon"]	= SimJsonGearDataSerializer.SerializeJsonData(__data.weapon);
			ret["helmet"]	= SimJsonGearDataSerializer.SerializeJsonData(__data.helmet);
			ret["armor"]	= SimJsonGearDataSerializer.SerializeJsonData(__data.armor);
			ret["gauntlet"]	= SimJsonGearDataSerializer.SerializeJsonData(__data.gauntlet);
			ret["totalPower"]	= (SysJsonData)((long)__data.totalPower);
			ret["hp"]	= (SysJsonData)((long)__data.hp);
			ret["power"]	= (SysJsonData)((long)__data.power);
			ret["defence"]	= (SysJsonData)((long)__data.defence);
			ret["hpPlus"]	= (SysJsonData)((long)__data.hpPlus);
			ret["hpPlusOrb"]	= (SysJsonData)((long)__data.hpPlusOrb);
			ret["powerPlus"]	= (SysJsonData)((long)__data.powerPlus);
			ret["powerPlusOrb"]	= (SysJsonData)((long)__data.powerPlusOrb);
			ret["dmgRedu"]	= (SysJsonData)((long)__data.dmgRedu);
			ret["critical"]	= (SysJsonData)((long)__data.critical);
			ret["criticalPlus"]	= (SysJsonData)((long)__data.criticalPlus);
			ret["criticalPlusOrb"]	= (SysJsonData)((long)__data.criticalPlusOrb);
			ret["attackFire"]	= (SysJsonData)((long)__data.attackFire);
			ret["attackWater"]	= (SysJsonData)((long)__data.attackWater);
			ret["attackWood"]	= (SysJsonData)((long)__data.attackWood);
			ret["attackLight"]	= (SysJsonData)((long)__data.attackLight);
			ret["attackDark"]	= (SysJsonData)((long)__data.attackDark);
			ret["attackFirePlus"]	= (SysJsonData)((long)__data.attackFirePlus);
			ret["attackWaterPlus"]	= (SysJsonData)((long)__data.attackWaterPlus);
			ret["attackWoodPlus"]	= (SysJsonData)((long)__data.attackWoodPlus);
			ret["attackLightPlus"]	= (SysJsonData)((long)__data.attackLightPlus);
			ret["attackDarkPlus"]	= (SysJsonData)((long)__data.attackDarkPlus);
			ret["attackFirePlusOrb"]	= (SysJsonData)((long)__data.attackFirePlusOrb);
			ret["attackWaterPlusOrb"]	= (SysJsonData)((long)__data.attackWaterPlusOrb);
			ret["attackWoodPlusOrb"]	= (SysJsonData)((long)__data.attackWoodPlusOrb);
			ret["attackLightPlusOrb"]	= (SysJsonData)((long)__data.attackLightPlusOrb);
			ret["attackDarkPlusOrb"]	= (SysJsonData)((long)__data.attackDarkPlusOrb);
			ret["defenceFire"]	= (SysJsonData)((long)__data.defenceFire);
			ret["defenceWater"]	= (SysJsonData)((long)__data.defenceWater);
			ret["defenceWood"]	= (SysJsonData)((long)__data.defenceWood);
			ret["defenceLight"]	= (SysJsonData)((long)__data.defenceLight);
			ret["defenceDark"]	= (SysJsonData)((long)__data.defenceDark);
			ret["defenceFirePlus"]	= (SysJsonData)((long)__data.defenceFirePlus);
			ret["defenceWaterPlus"]	= (SysJsonData)((long)__data.defenceWaterPlus);
			ret["defenceWoodPlus"]	= (SysJsonData)((long)__data.defenceWoodPlus);
			ret["defenceLightPlus"]	= (SysJsonData)((long)__data.defenceLightPlus);
			ret["defenceDarkPlus"]	= (SysJsonData)((long)__data.defenceDarkPlus);
			ret["defenceFirePlusOrb"]	= (SysJsonData)((long)__data.defenceFirePlusOrb);
			ret["defenceWaterPlusOrb"]	= (SysJsonData)((long)__data.defenceWaterPlusOrb);
			ret["defenceWoodPlusOrb"]	= (SysJsonData)((long)__data.defenceWoodPlusOrb);
			ret["defenceLightPlusOrb"]	= (SysJsonData)((long)__data.defenceLightPlusOrb);
			ret["defenceDarkPlusOrb"]	= (SysJsonData)((long)__data.defenceDarkPlusOrb);
			
		
			// Array elements are serialized in order and appended with Add to ret["actionParams"],
			// unlike the scalar keys, which are assigned. The output list order therefore matches
			// the array order, which the reader keeps when it rebuilds the array.
			foreach (var value in __data.actionParams)
			{
				ret["actionParams"].Add(SimJsonHunterActionParamDataSerializer.SerializeJsonData(value));
			}
			
			
			foreach (var value in __data.actionCombos)
			{
				// Same append-per-element pattern, using the combo writer.
				ret["actionCombos"].Add(SimJsonHunterActionComboDataSerializer.SerializeJsonData(value));
			}
			
			
			foreach (var value in __data.actionOptions)
			{
				// Same pattern, using the action option writer.
				ret["actionOptions"].Add(SimJsonHunterActionOptionDataSerializer.SerializeJsonData(value));
			}
			
			// option is written last, after the three lists, mirroring the read order.
			ret["option"]	= SimJsonHunterOptionDataSerializer.SerializeJsonData(__data.option);
			
			return ret;
		}
		
	}

}
