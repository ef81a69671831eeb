/*
 * Defines the data for flying objects. Each FlySpec gives an asset, a start attachment with
 * offsets, a target attachment with offsets, timing, interpolation, direction, facing and an
 * optional action with a parameter. FlyBaseData keeps hunter and monster spec arrays behind a
 * lazily created singleton. Lookups by string id go through per-type dictionaries of array
 * positions, which are rebuilt at creation and after each editor-only import. An unknown id maps
 * to -1 and then to null.
 */
using Rpg.Battle.Data;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Rpg.Battle.Data
{
	[System.Serializable]
	public class FlySpec
	{
		[System.Serializable]
		public class Pack
		{
			public string name;
			public int[] flies;
		}

		public enum OffsetSpace
		{
			Local,
			World,
		}
		public enum Interp
		{
			Linear,
			EaseIn,
			EaseOut,
		}
		public enum Direction
		{
			Forward,
			Reverse,
		}
		public enum Facing
		{
			Origin,		// 対象物そのまま
			Tracing,	// 対象物・対象位置向く
		}
		public enum Action
		{
			None,
			SpawnEffect,
			InvokeMethod,
		}

		public string id;
		public AssetType assetType;
		public string asset;
		public TargetObject parent;
		public JoinNode node;
		public OffsetSpace space = OffsetSpace.Local;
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
		public float start_time;
		public float life_time;
		public TargetObject target_parent;
		public JoinNode target_node;
		public OffsetSpace target_space = OffsetSpace.Local;
		public float target_offset_x;
		public float target_offset_y;
		public float target_offset_z;
		public Interp interp;
		public float tangent;
		public float bindTime;
		public Direction direction;
		public Facing facing;
		public Action action;
		public string action_param;
	}

	public class FlyBaseData : LocalDatabase.Table
	{
		private static FlyBaseData instance;
		public static FlyBaseData Instance
		{
			get {
				if (instance == null) {
					instance = LocalDatabase.CreateTable<FlyBaseData>();
					// The dictionaries start empty, so they are filled before the first string
					// lookup.
					instance.UpdateIndexDict();
				}
				return instance;
			}
		}

		public FlySpec[] hunterSpecs;
		public FlySpec[] monsterSpecs;

		private Dictionary<string, int> hunterIndexDict = new Dictionary<string, int>();
		private Dictionary<string, int> monsterIndexDict = new Dictionary<string, int>();

		public FlySpec GetFlySpec(BattlerType type, int refId)
		{
			// Any type other than Hunter reads the monster specs, and an index outside the array
			// returns null.
			var specs = (type == BattlerType.Hunter) ? hunterSpecs : monsterSpecs;
			return refId >= 0 && refId < specs.Length ? specs[refId] : null;
		}

		public FlySpec GetFlySpec(BattlerType type, string flyId)
		{
			return GetFlySpec(type, GetFlySpecIndex(type, flyId));
		}

		public int GetFlySpecIndex(BattlerType type, string flyId)
		{
			int index = -1;
			if (!string.IsNullOrEmpty(flyId)) {
				switch (type) {
				case BattlerType.Hunter:
					// TryGetValue leaves 0 on a miss, so index is reset to -1. Otherwise a missing
					// id would resolve to the first spec.
					if (!hunterIndexDict.TryGetValue(flyId, out index)) { index = -1; }
					break;
				case BattlerType.Monster:
					if (!monsterIndexDict.TryGetValue(flyId, out index)) { index = -1; }
					break;
				}
			}
			return index;
		}

		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void ImportFlySpecFromJson(BattlerType type, string path)
		{
			var table = LocalDatabase.CreateTable<FlyBaseData>();
			var sr = new StreamReader(path);
			var json = sr.ReadToEnd();
			var sysjson = DRAROTEC.SysJsonData.CreateFromJsonText(json);
			var sheet = sysjson.dictionary["Sheets"].list[0];
			switch (type) {
			case BattlerType.Hunter:
				table.hunterSpecs = JsonUtils.Import<FlySpec[]>(JsonUtils.FindTable(sheet.dictionary["Datas"], "hunterFlySpec"));
				break;
			case BattlerType.Monster:
				table.monsterSpecs = JsonUtils.Import<FlySpec[]>(JsonUtils.FindTable(sheet.dictionary["Datas"], "monsterFlySpec"));
				break;
			}
			table.UpdateIndexDict();
		}

		private void UpdateIndexDict()
		{
			// A null array keeps its old dictionary. With repeated ids, the last position wins.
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
