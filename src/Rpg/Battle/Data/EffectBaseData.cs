/*
 * Defines the data behind battle effects: named packs of effect and fly references, effect specs
 * with placement and timing, sound cue infos, and triggers keyed by motion name or action type.
 * EffectBaseData keeps separate hunter and monster spec arrays. Integer references index those
 * arrays directly, and string ids go through per-type dictionaries that map an id to its array
 * position. The dictionaries are rebuilt by UpdateIndexDict when the singleton is first created
 * and after each import. EffectTrigger can look up triggers either by scanning the array or
 * through a dictionary it builds on request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace Rpg.Battle.Data
{
	[System.Serializable]
	public class EffectPack
	{
		public string name;
		public int[] effects;
		public int[] flies;
	}

	[System.Serializable]
	public class GearBurstPack : EffectPack
	{
		public SEInfo[] seInfos;
	}

	[System.Serializable]
	public class EffectSpec
	{
		public enum OnPurge
		{
			Life,
			MotionChange,
			Control
		}
		public enum Method
		{
			Matrix,
			Position,
			PositionInCam,
			Target,
			TargetStrict,
			TargetOnlyOnce,
			TargetStrictOnlyOnce,
		}

		public string id;
		public AssetType assetType;
		public string asset;
		public TargetObject parent;
		public JoinNode node;
		public Method method = Method.Matrix;
		public OnPurge onPurge = OnPurge.Life;
		public float startTime;
		public float lifeTime;
		public float fadeTime;
		public float offset_x;
		public float offset_y;
		public float offset_z;
		public float rotation_x;
		public float rotation_y;
		public float rotation_z;
		public float scale_x;
		public float scale_y;
		public float scale_z;
		public float scale_speed;
	}

	[System.Serializable]
	public class SEInfo
	{
		public string queName;
		public int frame;
	}

	[System.Serializable]
	public class SETrigger
	{
		public string motionName;
		public SEInfo[] seInfos;

		public SETrigger(string motionName, SEInfo[] seInfos=null)
		{
			this.motionName = motionName;
			this.seInfos = seInfos;
		}
	}

	[System.Serializable]
	public class Trigger
	{
		public string motionName;
		public int[] effects;
		public int[] flies;
		public SEInfo[] seInfos;

		public Trigger(string motionName, SEInfo[] seInfos=null)
		{
			this.motionName = motionName;
			this.seInfos = seInfos;
		}
	}

	[System.Serializable]
	public class SEActionTrigger
	{
		public int actionType;
		public SEInfo[] seInfos;

		public SEActionTrigger(int actionType, SEInfo[] seInfos=null)
		{
			this.actionType = actionType;
			this.seInfos = seInfos;
		}
	}

	[System.Serializable]
	public class ActionTrigger
	{
		public int actionType;
		public int[] effects;
		public int[] flies;
		public SEInfo[] seInfos;

		public ActionTrigger(int actionType, SEInfo[] seInfos=null)
		{
			this.actionType = actionType;
			this.seInfos = seInfos;
		}
	}

	[System.Serializable]
	public class EffectTrigger
	{
		public int id;
		public Trigger[] triggers;

		/// <summary>
		/// Stays null until UseDictionary(true) is called. While it is null, GetTrigger scans the
		/// array instead.
		/// </summary>
		private Dictionary<string, Trigger> triggerDict;

		public Trigger GetTrigger(string motionName)
		{
			if (triggerDict != null) {
				Trigger trigger = null;
				// When the dictionary is in use, an unknown motion name leaves trigger null and
				// returns null.
				triggerDict.TryGetValue(motionName, out trigger);
				return trigger;
			}
			// Without the dictionary, this returns the first trigger whose motion name matches, or
			// null.
			return Array.Find(triggers, p => string.Equals(p.motionName, motionName));
		}

		public void UseDictionary(bool tf)
		{
			if (tf) {
				// The dictionary is built only once. Changes to triggers after that are not seen
				// until UseDictionary(false) and then UseDictionary(true) are called.
				if (triggerDict == null) {
					triggerDict = new Dictionary<string, Trigger>();
					foreach (var v in triggers) {
						// Dictionary.Add throws on a repeated or null motion name, so these names
						// must be unique and non-null.
						triggerDict.Add(v.motionName, v);
					}
				}
			} else {
				triggerDict = null;
			}
		}
	}

	public class EffectBaseData : LocalDatabase.Table
	{
		private static EffectBaseData instance;
		public static EffectBaseData Instance
		{
			get {
				if (instance == null) {
					instance = LocalDatabase.CreateTable<EffectBaseData>();
					// The id-to-index dictionaries start empty, so they are filled here before the
					// first string lookup.
					instance.UpdateIndexDict();
				}
				return instance;
			}
		}

		public EffectSpec[] hunterSpecs;
		public EffectSpec[] monsterSpecs;

		private Dictionary<string, int> hunterIndexDict = new Dictionary<string, int>();
		private Dictionary<string, int> monsterIndexDict = new Dictionary<string, int>();

		public EffectSpec GetEffectSpec(BattlerType type, int refId)
		{
			// Any type other than Hunter reads the monster specs.
			var specs = (type == BattlerType.Hunter) ? hunterSpecs : monsterSpecs;
			// The -1 returned for an unknown id fails this range test, so unknown ids return null.
			return refId >= 0 && refId < specs.Length ? specs[refId] : null;
		}

		public EffectSpec GetEffectSpec(BattlerType type, string effectId)
		{
			return GetEffectSpec(type, GetEffectSpecIndex(type, effectId));
		}

		public int GetEffectSpecIndex(BattlerType type, string effectId)
		{
			int index = -1;
			if (!string.IsNullOrEmpty(effectId)) {
				switch (type) {
				case BattlerType.Hunter:
					// TryGetValue sets index to 0 when the key is missing, so it is reset to -1.
					// Otherwise a missing id would resolve to the first spec.
					if (!hunterIndexDict.TryGetValue(effectId, out index)) { index = -1; }
					break;
				case BattlerType.Monster:
					if (!monsterIndexDict.TryGetValue(effectId, out index)) { index = -1; }
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// Each call replaces only one type's array and leaves the other as it was, then rebuilds
		/// both dictionaries.
		/// </summary>
		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void ImportEffectSpecFromJson(BattlerType type, string path)
		{
			var table = LocalDatabase.CreateTable<EffectBaseData>();
			var sr = new StreamReader(path);
			var json = sr.ReadToEnd();
			var sysjson = DRAROTEC.SysJsonData.CreateFromJsonText(json);
			var sheet = sysjson.dictionary["Sheets"].list[0];
			switch (type) {
			case BattlerType.Hunter:
				table.hunterSpecs = JsonUtils.Import<EffectSpec[]>(JsonUtils.FindTable(sheet.dictionary["Datas"], "hunterEffectSpec"));
				break;
			case BattlerType.Monster:
				table.monsterSpecs = JsonUtils.Import<EffectSpec[]>(JsonUtils.FindTable(sheet.dictionary["Datas"], "monsterEffectSpec"));
				break;
			}
			table.UpdateIndexDict();
		}

		private void UpdateIndexDict()
		{
			// A null array leaves its dictionary as it was. When ids repeat, the indexer keeps the
			// last position, so ids "a", "b", "a" map "a" to 2.
			if (hunterSpecs != null) {
				hunterIndexDict.Clear();
				for (int i = 0; i < hunterSpecs.Length; i++) {
					var spec = hunterSpecs[i];
					hunterIndexDict[spec.id] = i;
				}
			}
			if (monsterSpecs != null) {
				monsterIndexDict.Clear();
				for (int i = 0; i < monsterSpecs.Length; i++) {
					var spec = monsterSpecs[i];
					monsterIndexDict[spec.id] = i;
				}
			}
		}
	}
}
