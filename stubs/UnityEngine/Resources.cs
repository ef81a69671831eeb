// Stand-in for the engine's UnityEngine.Resources: there are no packed assets, so a load answers a
// blank object of the asked type named after the path (a GameObject is a new empty object).
using System;

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = System.IO.Path.GetFileName(path);
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject)) return Asset_(name);
			if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return Asset_(name).AddComponent(systemTypeInstance);
			var asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			asset.name = name;
			return asset;
		}
		static GameObject Asset_(string name)
		{
			var go = new GameObject(name) { asset_ = true, placeholder_ = true };
			EngineHost.gameObjects_.Remove(go);
			return go;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
