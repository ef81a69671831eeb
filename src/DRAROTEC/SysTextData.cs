/*
 * Keeps a singleton table of localized texts loaded from JSON and expands tags inside them. Start
 * picks one of four serialized JSON assets by the current language, and SetJson replaces the table
 * with it. GetText looks a key up and then runs replaceTag_, which expands [arg N], [key name] and
 * [sys name] tags and line-break markers. A separate table filled through SetSystemData supplies
 * the [sys] values and is never emptied by Clear.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace DRAROTEC
{
	public class SysTextData : SysSingletonBase<SysTextData>
	{
        const int REPLACE_LOOP_LIMIT = 5;

		bool isSetup_ = false;
		[SerializeField]TextAsset _jsonText;
        [SerializeField] TextAsset _jsonText_en;
        [SerializeField] TextAsset _jsonText_fr;
        [SerializeField] TextAsset _jsonText_sp;

		/// <summary>
		/// Key to text entries loaded from JSON, the source for GetText, Exists and [key] tags.
		/// </summary>
		Dictionary<string, string> textDatas_ = new Dictionary<string, string>();
		/// <summary>
		/// Values for [sys name] tags, set one at a time through SetSystemData.
		/// </summary>
		Dictionary<string, string> sysTextDatas_ = new Dictionary<string, string>();

		public static bool isSetup
		{
			get{ return SysSingletonBase<SysTextData>.instance.isSetup_; }
		}

		/// <summary>
		/// Returns null when no instance exists; a missing key yields a fixed placeholder string,
		/// which then goes through tag expansion like any other text.
		/// </summary>
		public static string GetText(string key, params string[] args)
		{
			return instance != null ? instance.replaceTag_(instance.getText_(key), args) : null;
		}

		public static bool Exists(string key)
		{
			return SysSingletonBase<SysTextData>.instance.exists_(key);
		}

		/// <summary>
		/// Passes no arguments, so [arg N] tags stay in the text while [key] and [sys] tags and
		/// line-break markers are still expanded.
		/// </summary>
		public static string Process(string text)
		{
			return instance.replaceTag_(text);
		}

		/// <summary>
		/// Later keys overwrite existing ones, so calling it twice merges the two JSON texts, with
		/// the second winning on duplicates.
		/// </summary>
		public static void AddJson(string jsonText)
		{
			var jsonData = SysJsonData.CreateFromJsonText(jsonText);
			foreach (var keyVal in jsonData.dictionary)
				instance.textDatas_[keyVal.Key] = keyVal.Value.stringValue;
			instance.isSetup_ = true;
		}

		public static void SetJson(string jsonData)
		{
			Clear();
			AddJson(jsonData);
		}

		/// <summary>
		/// Empties only the loaded texts; values set through SetSystemData survive.
		/// </summary>
		public static void Clear()
		{
			instance.textDatas_.Clear();
			instance.isSetup_ = false;
		}

		public static void SetSystemData(string key, string text)
		{
			instance.sysTextDatas_[key] = text;
		}
        /// <summary>
        /// If the asset for the chosen language is not assigned, nothing is loaded and the table
        /// keeps its earlier contents.
        /// </summary>
        void Start()
        {
            switch(SysLanguageSetting.language)
            {
                case SysLanguage.Japanese:
                    if (_jsonText != null) SysTextData.SetJson(_jsonText.text);
                    break;
                case SysLanguage.English:
                // Any language without its own case falls through to the English asset.
                default:
                    if (_jsonText_en != null) SysTextData.SetJson(_jsonText_en.text);
                    break;
                case SysLanguage.French:
                    if (_jsonText_fr != null) SysTextData.SetJson(_jsonText_fr.text);
                    break;
                case SysLanguage.Spanish:
                    if (_jsonText_sp != null) SysTextData.SetJson(_jsonText_sp.text);
                    break;
            }
        }

		string getText_(string key)
		{
            string textstr;
            bool b = textDatas_.TryGetValue(key, out textstr);

            if (!b) textstr = "[未設定]";

            return textstr;
		}

		/// <summary>
		/// Runs up to five passes and stops early after the first pass that replaces no tag, so a
		/// tag brought in by replaced text is expanded on a later pass. For example, a [key a]
		/// whose text holds [key b] needs two passes.
		/// </summary>
		string replaceTag_(string text, params string[] args)
		{
            const int REPLACE_LOOP_LIMIT = 5;    // ループ回数限界
            bool isHitTag = true;

            for (int loop = 0; loop < REPLACE_LOOP_LIMIT && isHitTag; loop++)
            {
                isHitTag = false;
			// [argN] を展開
			if (args.Length > 0)
			{
				int ptr = 0, pos, idx;
				// After a replacement ptr is not moved, because the tag is gone and the next
				// search starts from the same place; tags with a bad number or an index past args
				// are skipped by moving one character on.
				while ((idx = text.IndexOf("[arg ", ptr)) >= 0)
				{
					int param;
					if (!getTagParameter_(text, "[arg", idx, out param))
					{
						ptr = idx + 1;
						continue;
					}
					if (param >= args.Length)
					{
						ptr = idx + 1;
						continue;
					}

                        isHitTag = true;
					pos = text.IndexOf(']', idx);
					// String.Replace swaps every copy of that exact tag at once, so a repeated
					// [arg 0] is filled in a single step.
					text = text.Replace(text.Substring(idx, pos - idx + 1), args[param]);
				}
			}

			// [keyName] を展開
			{
				int ptr = 0, pos, idx;
				while ((idx = text.IndexOf("[key ", ptr)) >= 0)
				{
					string keyParam;
					if (!getTagParameter_(text, "[key", idx, out keyParam))
					{
						ptr = idx + 1;
						continue;
					}

					string replace = getText_(keyParam);

                        isHitTag = true;
					pos = text.IndexOf(']', idx);
					text = text.Replace(text.Substring(idx, pos - idx + 1), replace);
					// Skipping past the inserted text keeps this pass from rescanning it; any tags
					// inside are left for the next pass.
					ptr = idx + replace.Length;
				}
			}

			// [sys key] を展開
			{
				int ptr = 0, pos, idx;
				while ((idx = text.IndexOf("[sys ", ptr)) >= 0)
				{
					string keyParam;
					if (!getTagParameter_(text, "[sys", idx, out keyParam))
					{
						ptr = idx + 1;
						continue;
					}

					// Unknown [sys] names are left in the text unchanged instead of being replaced
					// with a placeholder.
					if (!sysTextDatas_.ContainsKey(keyParam))
					{
						ptr = idx + 1;
						continue;
					}

					string replace = sysTextDatas_[keyParam];

                        isHitTag = true;
					pos = text.IndexOf(']', idx);
					text = text.Replace(text.Substring(idx, pos - idx + 1), replace);
				}
			}

			// These conversions run on every pass, after all three tag kinds.
			text = text.Replace("<BR>", "\n");
			text = text.Replace("<br>", "\n");
			text = text.Replace("\\n", "\n");
            }
			return text;
		}

		public bool exists_(string key)
		{
			return textDatas_.ContainsKey(key);
		}

		/// <summary>
		/// Fails when the tag has no closing bracket or its content is not an integer.
		/// </summary>
		bool getTagParameter_(string text, string tagName, int idx, out int param)
		{
			param = 0;
			string paramStr;
			if (!getTagParameter_(text, tagName, idx, out paramStr))
				return false;
			if (!int.TryParse(paramStr, out param))
				return false;
			return true;
		}

		bool getTagParameter_(string text, string tagName, int idx, out string param)
		{
			param = string.Empty;
			int pos = text.IndexOf(']', idx);
			if (pos <= 0)
				return false;

			// The search string has a trailing space but tagName does not, so the content starts
			// with a space that Trim removes; for "[arg 1]" at index 0, pos is 6, prm is 4, and "
			// 1" trims to "1".
			int prm = idx + tagName.Length;
			param = text.Substring(prm, pos - prm).Trim();
			return true;
		}
	}
}
