/*
 * Holds the chain combo tiers as one LocalDatabase table, reached through a lazily created
 * singleton. The editor-only import rebuilds the tiers from the "chainComboSpec" rows, turning
 * each row's colorValue into a Color.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Rpg.Battle.Data
{
	public class ChainComboData : LocalDatabase.Table
	{
		private static ChainComboData instance;
		public static ChainComboData Instance
		{
			get {
				if (instance == null) {
					instance = LocalDatabase.CreateTable<ChainComboData>();
				}
				return instance;
			}
		}

		public RpgComboTable[] comboTables;

		public int GetMaxComboCount()
		{
			// The limit is the last tier's comboMax, or 999 when there are no tiers.
			return comboTables.Length > 0 ? comboTables[comboTables.Length-1].comboMax : 999;
		}

		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void ImportSpecFromJson(string path)
		{
			// A missing file returns silently and leaves the table as it was.
			if (!File.Exists(path)) { return; }
			var table = LocalDatabase.CreateTable<ChainComboData>();
			var sr = new StreamReader(path);
			var json = sr.ReadToEnd();
			var sysjson = DRAROTEC.SysJsonData.CreateFromJsonText(json);
			var datas = sysjson.dictionary["Sheets"].list[0].dictionary["Datas"];
			var comboTables = new List<RpgComboTable>();
			foreach (var o in JsonUtils.FindTable(datas, "chainComboSpec").list) {
				var data = JsonUtils.Import<RpgComboTable>(o);
				var color = JsonUtils.Import<float[]>(o.dictionary["colorValue"]);
				// Only the first three values are used, and Unity's three-argument Color
				// constructor sets alpha to 1.
				data.color = new Color(color[0], color[1], color[2]);
				comboTables.Add(data);
			}
			table.comboTables = comboTables.ToArray();
		}
	}
}
