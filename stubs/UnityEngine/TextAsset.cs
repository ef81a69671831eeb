// Stand-in for the engine's UnityEngine.TextAsset: a text or binary file imported as an asset.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		// No file is imported here, so an asset's text is empty.
		public string text { get; private set; } = "";
	}
}
