// Stand-in for the engine's UnityEngine.SystemLanguage: the device's language.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Japanese = 22,
		Korean = 23,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42,
	}
}
