/*
 * Converts SimJsonHunterOptionData to and from SysJsonData and JSON text with the same pickout,
 * verify and copy pattern as the hunter serializer, which calls it for its option key.
 * DeserializeJsonData checks each key, copies values that pass, fills effectNodes element by
 * element and finishes with VerifyEmptyObject. SerializeJsonData writes the fields back as long,
 * string and list entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonHunterOptionDataSerializer
	{

		public static SimJsonHunterOptionData Deserialize(string __jsonText)
		{
			SysJsonData	jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		
		public static string	Serialize(SimJsonHunterOptionData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		
		public static SimJsonHunterOptionData	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{ 
			SimJsonHunterOptionData	ret = new	SimJsonHunterOptionData();
			SysJsonData	markup;
			
		

			markup = __jsonData.Pickout("weaponId");

			// A key whose check fails keeps the value set in SimJsonHunterOptionData: string.Empty
			// for the string fields, 100 for gbAddRate and an empty array for effectNodes.
			if (SysJsonUtil.Verify("SimJsonHunterOptionData.weaponId", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				// Read as long and narrowed with (int), which wraps values outside the int range.
				ret.weaponId	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("weaponType");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.weaponType", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.weaponType	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("defenceType");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.defenceType", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.defenceType	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("animPrefix");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.animPrefix", ref markup, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				ret.animPrefix	= markup.GetString();
			}

			markup = __jsonData.Pickout("baseModel");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.baseModel", ref markup, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				ret.baseModel	= markup.GetString();
			}

			markup = __jsonData.Pickout("defaultWeapon");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.defaultWeapon", ref markup, SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				ret.defaultWeapon	= markup.GetString();
			}

			markup = __jsonData.Pickout("revise");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.revise", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				ret.revise	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("gbAddRate");

			// The last argument is "\"100\"" here and null for every other key. It carries the
			// same number as the gbAddRate field initializer, so change both together.
			if (SysJsonUtil.Verify("SimJsonHunterOptionData.gbAddRate", ref markup, SysJsonType.Long, true, double.MinValue, double.MaxValue, "\"100\""))
			{
				ret.gbAddRate	= (int)markup.GetLong();
			}

			markup = __jsonData.Pickout("effectNodes");

			if (SysJsonUtil.Verify("SimJsonHunterOptionData.effectNodes", ref markup, SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// The array is sized to the list's Count and each element is read with GetString,
				// keeping list order.
				ret.effectNodes	= new string[markup.Count];

				for (int i = 0; i < markup.Count; ++i)
				{
					ret.effectNodes[i]	= markup[i].GetString();
				}
			}

			
			// Placed after every Pickout, so a new key's block belongs above it.
			SysJsonUtil.VerifyEmptyObject("SimJsonHunterOptionData", __jsonData);
		
			return ret;
		}

		public static SysJsonData	SerializeJsonData(SimJsonHunterOptionData __data)
		{ 
			SysJsonData	ret = SysJsonData.CreateDictionary();
			
			// Numbers are widened to long and strings are converted directly. Every key is written
			// regardless of its value, including empty strings.
			ret["weaponId"]	=(SysJsonData)((long)__data.weaponId);
			ret["weaponType"]	=(SysJsonData)((long)__data.weaponType);
			ret["defenceType"]	=(SysJsonData)((long)__data.defenceType);
			ret["animPrefix"]	= (SysJsonData)__data.animPrefix;
			ret["baseModel"]	= (SysJsonData)__data.baseModel;
			ret["defaultWeapon"]	= (SysJsonData)__data.defaultWeapon;
			ret["revise"]	=(SysJsonData)((long)__data.revise);
			ret["gbAddRate"]	=(SysJsonData)((long)__data.gbAddRate);
					
			// Each string is appended to the effectNodes list in array order, so the reader
			// rebuilds the same sequence.
			foreach (var value in __data.effectNodes)
			{
				ret["effectNodes"].Add((SysJsonData)value);
			}
				
			return ret;
		}
		
	}

}
