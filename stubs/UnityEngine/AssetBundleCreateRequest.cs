// Stand-in for the engine's UnityEngine.AssetBundleCreateRequest: the pending creation of an AssetBundle
// from memory (the stand-in creates it at once).
namespace UnityEngine
{
	public class AssetBundleCreateRequest
	{
		internal AssetBundleCreateRequest(AssetBundle assetBundle) { this.assetBundle = assetBundle; }

		public bool isDone { get { return true; } }
		public AssetBundle assetBundle { get; private set; }
	}
}
