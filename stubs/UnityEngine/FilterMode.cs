// Stand-in for the engine's UnityEngine.FilterMode: how a texture is filtered.
namespace UnityEngine
{
	public enum FilterMode
	{
		Bilinear = 1,
	}
}
