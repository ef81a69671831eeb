// Stand-in for the game's native Android plugin's settings. No native service runs here to read
// them, so the values handed to it go nowhere.
public static class AppPreference
{
	public static void PnoteDefinition_setAappid(string value) { }
	public static void PnoteDefinition_setSecretkey(string value) { }
	public static void PnoteDefinition_setSenderid(string value) { }
	public static void IAPDefinition_setBase64encodedpublickey(string value) { }
	public static void AtomDefinition_setCustomScheme(string value) { }
	public static void AtomDefinition_setPrefsKeyCustomScheme(string value) { }
	public static void AtomDefinition_setCustomSchemeDelimiter(string value) { }
}
