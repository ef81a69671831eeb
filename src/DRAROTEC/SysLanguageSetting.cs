namespace DRAROTEC
{
	/// <summary>
	/// 現在の言語設定.
	/// Set at start from the saved choice or the device language, and again from the options
	/// screen; an unset value is Japanese.
	/// </summary>
	public static class SysLanguageSetting
	{
		public static SysLanguage language;
	}
}
