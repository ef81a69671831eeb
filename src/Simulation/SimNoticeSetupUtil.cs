using UnityEngine;
using System;
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// ユーティリティ：おしらせ設定
	/// </summary>
	public class SimNoticeSetupUtil
	{
		/// <summary>
		/// オプションのパラメタから辞書形式に変換
		/// </summary>
		/// <param name="dict_">変換先の辞書</param>
		/// <param name="params_">変換元のオプションパラメタ</param>
		public static void GetOptionData(ref Dictionary<string, int> dict_, SimJsonOptionData[] params_)
		{
			// The dictionary is always emptied first, so a null array leaves it empty.
			dict_.Clear();

			if(params_ != null)
			{
				foreach(var json in params_)
				{
					// A repeated key keeps the last value.
					dict_[json.key] = json.val;
				}
			}
		}

		/// <summary>
		/// オプション設定用の文字列を生成
		/// p=key,val:key,val:key,val
		/// </summary>
		public static string CreateOptionSetString(Dictionary<string, int> dict_)
		{
			// Produces "key,val" pairs joined by ":", for example "a,1:b,0"; an empty dictionary
			// gives an empty string.
			string ret = string.Empty;
			int i = 0;

			foreach(var key in dict_.Keys)
			{
				if(i > 0) { ret += ":"; }
				ret += key + "," + dict_[key].ToString();

				i++;
			}

			return ret;
		}

		/// <summary>
		/// 辞書形式のオプションデータを取得する
		/// </summary>
		public static int GetOptionData(Dictionary<string, int> dict_, int index_)
		{
			var json = GetOptionSettingBaseData(index_);
			if(json == null) { return 0; }

			// Returns 0 if the table's name is not yet a key in the dictionary, such as when the
			// fetch failed.
			int val;
			return dict_.TryGetValue(json.name, out val) ? val : 0;
		}

		/// <summary>
		/// 辞書形式の情報を更新する
		/// </summary>
		public static bool UpdateOptionData(ref Dictionary<string, int> dict_, int index_, int val_)
		{
			var json = GetOptionSettingBaseData(index_);
			if(json == null) { return false; }

			// Adds the key if it is absent.
			dict_[json.name] = val_;

			return true;
		}

		/// <summary>
		/// オプション設定テーブルから指定IDのデータを取得する
		/// </summary>
		public static SimJsonOptionSettingBaseData GetOptionSettingBaseData(int index_)
		{
			// Returns null when no row has this id.
			return Array.Find(SimParamManager.jsonGameBaseData.optionSettingBase, t => t.id == index_);
		}
	}
}
