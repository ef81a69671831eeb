// Stand-in for the engine's UnityEngine.AssetBundleCreateRequest: the pending creation of an AssetBundle
// from memory (the stand-in creates it at once, so it is done from the start).
namespace UnityEngine
{
	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundleCreateRequest(AssetBundle assetBundle) { this.assetBundle = assetBundle; }

		public AssetBundle assetBundle { get; private set; }
	}
}
