// Stand-in for the engine's UnityEngine.UI namespace: the code names it in using lines but uses
// nothing from it; this marker only makes the namespace exist.
namespace UnityEngine.UI
{
	internal static class UINamespace
	{
	}
}
