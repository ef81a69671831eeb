// Stand-in for the engine's UnityEngine.KeyCode: the keys the code asks about.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		A = 97,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		Home = 278,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
	}
}
