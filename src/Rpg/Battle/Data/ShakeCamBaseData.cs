using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using DRAROTEC;
using Rpg.Battle.Data;

namespace Rpg.Battle.Data
{
	/// <summary>
	/// カメラ振動。
	/// </summary>
	[Serializable]
	public class ShakeCamSpec
	{
		/// <summary>
		/// カメラ振動のID。
		/// </summary>
		public string id;

		/// <summary>
		/// 水平方向の振動値。
		/// </summary>
		public int shakeHRate;

		/// <summary>
		/// 垂直方向の振動値。
		/// </summary>
		public int shakeVRate;

		/// <summary>
		/// 振動の変化量。
		/// </summary>
		public float delta;

		/// <summary>
		/// 振動時間。
		/// </summary>
		public float duration;

		/// <summary>
		/// 振動の減衰。
		/// </summary>
		public float decay;
	}

	public class ShakeCamBaseData : LocalDatabase.Table
	{
		/// <summary>
		/// Maps a spec id to its position in specs; it must be rebuilt whenever specs changes.
		/// </summary>
		private Dictionary<string, int> indexDict = new Dictionary<string, int>();

		private static ShakeCamBaseData instance;

		/// <summary>
		/// カメラ振動設定。
		/// </summary>
		public ShakeCamSpec[] specs;


		/// <summary>
		/// インスタンス。
		/// </summary>
		public static ShakeCamBaseData Instance
		{
			get
			{
				if (instance == null)
				{
					instance = LocalDatabase.CreateTable<ShakeCamBaseData>();
					// The lookup dictionary is built right after loading, so lookups by string id
					// work on first access.
					instance.UpdateIndexDict();
				}
				return instance;
			}
		}

		/// <summary>
		/// カメラ振動設定を返します。
		/// </summary>
		/// <param name="refId">カメラ振動のインデックス。</param>
		/// <returns>カメラ振動設定。</returns>
		public ShakeCamSpec GetShakeCamSpec(int refId)
		{
			// An out-of-range index, including the -1 returned for an unknown id, gives null.
			return refId >= 0 && refId < specs.Length ? specs[refId] : null;
		}

		/// <summary>
		/// カメラ振動設定を返します。
		/// </summary>
		/// <param name="id">ID。</param>
		/// <returns>カメラ振動設定。</returns>
		public ShakeCamSpec GetShakeCamSpec(string id)
		{
			return GetShakeCamSpec(GetShakeCamSpecIndex(id));
		}

		/// <summary>
		/// カメラ振動のインデックスを返します。
		/// </summary>
		/// <param name="id">ID。</param>
		/// <returns>カメラ振動のインデックス。</returns>
		public int GetShakeCamSpecIndex(string id)
		{
			int result = -1;
			// TryGetValue sets result to 0 on a miss, so a miss is set back to -1;
			// a null or empty id also returns -1.
			if (!String.IsNullOrEmpty(id) && !indexDict.TryGetValue(id, out result)) result = -1;
			return result;
		}

		/// <summary>
		/// JSONファイルからカメラ振動テーブルをインポートします。
		/// </summary>
		/// <param name="path">JSONファイルのパス。</param>
		[Conditional("UNITY_EDITOR")]
		public static void ImportShakeCamSpecFromJson(string path)
		{
			ShakeCamBaseData shakeCamBaseData = LocalDatabase.CreateTable<ShakeCamBaseData>();
			StreamReader streamReader = new StreamReader(path);
			string jsonText = streamReader.ReadToEnd();
			SysJsonData book = SysJsonData.CreateFromJsonText(jsonText);
			// Only the first sheet of the book is read.
			SysJsonData sheet = book.dictionary["Sheets"].list[0];
			SysJsonData datas = sheet.dictionary["Datas"];
			shakeCamBaseData.specs = JsonUtils.Import<ShakeCamSpec[]>(JsonUtils.FindTable(datas, "shakeCamSpec"));
			shakeCamBaseData.UpdateIndexDict();
		}

		/// <summary>
		/// インデックスの辞書を更新します。
		/// </summary>
		private void UpdateIndexDict()
		{
			if (specs != null)
			{
				indexDict.Clear();
				for (int i = 0; i < specs.Length; i++)
				{
					ShakeCamSpec spec = specs[i];
					// With duplicate ids, the later spec overwrites the earlier one in the
					// dictionary.
					indexDict[spec.id] = i;
				}
			}
		}
	}
}
