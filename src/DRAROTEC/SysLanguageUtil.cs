using System.Globalization;

namespace DRAROTEC
{
	/// <summary>
	/// 言語の変換.
	/// A language is saved and sent as its upper-case code ("JA", "EN", "FR", "SP" as GameDef names
	/// them); file and folder names use the same code in lower case.
	/// </summary>
	public static class SysLanguageUtil
	{
		static readonly string[] languageStrings_ = { "JA", "EN", "KO", "ZH", "TW", "FR", "SP" };

		/// <summary>
		/// 端末の言語. A language the game has no text for (its text tables are Japanese, English,
		/// French and Spanish) is English.
		/// </summary>
		public static SysLanguage GetDeviceLanguage()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			switch (culture.TwoLetterISOLanguageName)
			{
			case "ja": return SysLanguage.Japanese;
			case "fr": return SysLanguage.French;
			case "es": return SysLanguage.Spanish;
			default:   return SysLanguage.English;
			}
		}

		public static string GetLanguageString()
		{
			return GetLanguageString(SysLanguageSetting.language);
		}

		public static string GetLanguageString(SysLanguage language)
		{
			return languageStrings_[(int)language];
		}

		/// <summary>
		/// Case is ignored; an unknown code is English.
		/// </summary>
		public static SysLanguage GetStringToLanguage(string languageString)
		{
			for (int i = 0; i < languageStrings_.Length; ++i)
			{
				if (string.Equals(languageStrings_[i], languageString, System.StringComparison.OrdinalIgnoreCase))
				{
					return (SysLanguage)i;
				}
			}
			return SysLanguage.English;
		}

		/// <summary>
		/// サーバーに送る言語コード(GameDef.LANGUAGE_*). Languages the server has no code for send the
		/// default.
		/// </summary>
		public static int GetLanguageToGameDef()
		{
			switch (SysLanguageSetting.language)
			{
			case SysLanguage.Japanese: return GameDef.LANGUAGE_JA;
			case SysLanguage.English:  return GameDef.LANGUAGE_EN;
			case SysLanguage.French:   return GameDef.LANGUAGE_FR;
			case SysLanguage.Spanish:  return GameDef.LANGUAGE_SP;
			default:                   return GameDef.LANGUAGE_DEFAULT;
			}
		}

		/// <summary>
		/// LangAssets 以下の現在の言語のフォルダ名.
		/// </summary>
		public static string GetAssetBundlePath()
		{
			return GetLanguageString().ToLower();
		}

		/// <summary>
		/// Puts the folder of the given language after "/LangAssets/" in place of the one there;
		/// with toBase the language folder is removed instead. A path without LangAssets is kept.
		/// </summary>
		public static string ReplaceResourcePath(string path, SysLanguage language, bool toBase)
		{
			const string LangAssets = "/LangAssets/";
			int idx = path.IndexOf(LangAssets);
			if (idx < 0)
			{
				return path;
			}
			int start = idx + LangAssets.Length;
			int end = path.IndexOf('/', start);
			if (end < 0)
			{
				end = path.Length;
			}
			if (toBase)
			{
				return path.Substring(0, idx) + path.Substring(end);
			}
			return path.Substring(0, start) + GetLanguageString(language).ToLower() + path.Substring(end);
		}
	}
}
