// Stand-in for the engine's UnityEngine.Resources: there are no packed assets, so a load answers a
// new empty object named after the path.

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return Asset_(System.IO.Path.GetFileName(path)); }
		static GameObject Asset_(string name)
		{
			var go = new GameObject(name) { asset_ = true, placeholder_ = true };
			EngineHost.gameObjects_.Remove(go);
			return go;
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
