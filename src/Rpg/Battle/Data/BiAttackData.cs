/*
 * Describes one attack set as serializable data: per-action parameters with hit frames,
 * per-combo-count options, timing windows and a combo table of columns, each column a list of
 * ComboInfo. A position in the combo table is a (column, row) tuple. GetNextIndex takes the
 * previous position and can jump to row 0 of another column, chosen by the previous entry's
 * comboTableMask and the grade, or else step one row down the same column. A candidate is accepted
 * only if it exists, the rarity meets its needRarity, and GetParam maps its action to the pressed
 * button.
 */
using System;
using UnityEngine;

namespace Rpg.Battle.Data
{
	[System.Serializable]
	public class BiAttackData
	{
		public enum ActionType
		{
			Idle,
			Attack01,
			Attack02,
			Attack03,
			Attack04,
			Attack05,
			Attack06,
			Attack07,
			Attack08,
			Attack09,
			Attack10,
			Attack11,
			Attack12,
			Attack13,
			Attack14,
			Attack15,
			Attack16,
			Attack17,
			Attack18,
			Attack19,
			Attack20,
			Attack21,
			Attack22,
			Attack23,
			Attack24,
			Attack25,
			Attack26,
			Attack27,
			Attack28,
			Attack29,
			Attack30,
		}
		public enum InputType
		{
			None,
			Touch,
			Counter,
			Holding,
			Release,
			Continuous
		}
		public enum SpecialType
		{
			None,
			SpeedUp,
			DamageUp,
			Affect
		}

		[System.Serializable]
		public class HitInfo
		{
			public int frame = -999;
			public int rate = 100;
			public int shrinkRate;
			public int downRate;
		}
		[System.Serializable]
		public class ParamInfo
		{
			public ActionType actionType;
			public int buttonNo;
			public InputType inputType;
			public SpecialType specialType;
			public string name;
			public float speed = 1f;
			public int cancelFrame;
			public HitInfo[] hitInfos;

			public int LastHitFrame
			{
				get {
					// With no hits this returns 0. Otherwise it returns the frame of the final
					// array entry.
					return hitInfos.Length > 0 ? hitInfos[hitInfos.Length-1].frame : 0;
				}
			}

			public HitInfo GetHitInfo(int index)
			{
				// Indices at or past the end return null instead of throwing.
				return  index < hitInfos.Length ? hitInfos[index] : null;
			}

			public bool IsLastHit(int index)
			{
				// True only when the index has reached the hit count. With three hits, indices 0
				// to 2 give false and 3 gives true.
				return index >= hitInfos.Length;
			}
		}
		[System.Serializable]
		public class OptionInfo
		{
			public int spDamageRate;
			public int spStunRate;
			public int spAngryRate;
			public float optionParam;
			public float optionParam2;
			public int extraParam1;
			public int extraParam2;
			public int affectRate;
			public float affectTime;
			public int affectValue;
			public int addHeartRate;
		}
		[System.Serializable]
		public class ComboInfo
		{
			public ActionType actionType;
			public int needRarity;
			public int comboTableMask;
			public int damageRate;
			public int addStun;
			public int addAngry;
			public int addGb;
			public int addHeart;
		}
		[System.Serializable]
		public class ComboList
		{
			public ComboInfo[] infos;
		}
		[System.Serializable]
		public class TimingInfo
		{
			public float timing;
			public float criticalMergin;
			public float successMergin;
		}

		[SerializeField] private ParamInfo[] paramList;
		[SerializeField] private OptionInfo[] optionList;
		[SerializeField] private TimingInfo[] timingList;
		[SerializeField] private ComboList[] comboTable;

		/// <summary>
		/// Each inner array becomes one column wrapped in a ComboList. The arrays are stored by
		/// reference, so later edits to them show through.
		/// </summary>
		public BiAttackData(ParamInfo[] paramList, OptionInfo[] optionList, TimingInfo[] timingList, params ComboInfo[][] comboTable)
		{
			this.paramList = paramList;
			this.optionList = optionList;
			this.timingList = timingList;
			this.comboTable = new ComboList[comboTable.Length];
			for (int i = 0; i < comboTable.Length; i++) {
				this.comboTable[i] = new ComboList {
					infos = comboTable[i]
				};
			}
		}

		public ParamInfo[] ParamList {
			get { return paramList; }
		}
		public OptionInfo[] OptionList {
			get { return optionList; }
		}
		public TimingInfo[] TimingList {
			get { return timingList; }
		}
		public ComboList[] ComboTable {
			get { return comboTable; }
		}

		public ParamInfo GetParam(ActionType actionType)
		{
			// Returns the first entry with that action type, or null if none matches.
			return Array.Find(paramList, p => p.actionType == actionType);
		}

		public ComboInfo GetCombo(Tuple<int, int> index)
		{
			var col = index.Value2;
			// GetMaxCombo returns 0 for a column outside the table, so a bad column always fails
			// this test and returns null. For example, if column 1 holds four entries, row 4
			// returns null.
			if (col >= 0 && col < GetMaxCombo(index.Value1)) {
				return comboTable[index.Value1].infos[index.Value2];
			}
			return null;
		}

		public int GetMaxCombo(int colId)
		{
			if (colId >= 0 && colId < comboTable.Length) {
				return comboTable[colId].infos.Length;
			}
			return 0;
		}

		public OptionInfo GetOption(int comboCount)
		{
			// Empty options return null. Otherwise counts past the end use the last option and
			// negative counts use the first.
			if (optionList.Length > 0) {
				comboCount = Mathf.Clamp(comboCount, 0, optionList.Length-1);
				return optionList[comboCount];
			}
			return null;
		}

		public Tuple<int, int> GetNextIndex(Tuple<int, int> prevIndex, int buttonNo, int rarity, int grade)
		{
			// 他の列への攻撃
			var prevCombo = GetCombo(prevIndex);
			if (prevCombo != null && prevCombo.comboTableMask != 0) {
				// Tests mask bits from the current grade down to 0, and bit g sends to column g+1.
				// With mask 0b101 and grade 2, column 3 is tried first, then column 1, before
				// falling back to the same column. A negative grade skips the loop, and column 0
				// is never reached from this loop.
				for (; grade >= 0; grade--) {
					if ((prevCombo.comboTableMask & (1 << grade)) != 0) {
						var otherIndex = GetIndex(grade + 1, 0, buttonNo, rarity);
						if (!otherIndex.IsNil) {
							return otherIndex;
						}
					}
				}
			}
			// 同じ列の攻撃
			return GetIndex(prevIndex.Value1, prevIndex.Value2 + 1, buttonNo, rarity);
		}

		private Tuple<int, int> GetIndex(int colId, int rowId, int buttonNo, int rarity)
		{
			var index = new Tuple<int, int>(colId, rowId);
			var combo = GetCombo(index);
			// Rejects positions that are empty or need a higher rarity, and combos whose action is
			// not bound to the pressed button.
			if (combo != null && rarity >= combo.needRarity) {
				var param = GetParam(combo.actionType);
				if (param != null && param.buttonNo == buttonNo) {
					return index;
				}
			}
			return Tuple<int, int>.Nil;
		}	
	}
}
