// Stand-in for the engine's UnityEngine.Resources: there are no packed assets, so a load answers a
// new blank placeholder named after the path; the prefab data file Resources/<path>.json beside the
// program, where there is one, names the fields of its components that can't be blank, or, naming a
// data object's type (a table, a text), makes the load answer that object with those fields.

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path)
		{
			var go = Asset_(System.IO.Path.GetFileName(path), path);
			if (go.prefabData_ != null)
				foreach (var kv in go.prefabData_)
				{
					var type = GameObject.TypeNamed_(kv.Key);
					if (type == null || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) continue;
					var data = (Object)System.Activator.CreateInstance(type, true);
					data.name = go.name;
					GameObject.Apply_(data, null, kv.Value.AsObject());
					return data;
				}
			go.DataComponents_();
			return go;
		}
		static GameObject Asset_(string name, string path)
		{
			var data = System.IO.Path.Combine(Application.dataPath, "Resources", path + ".json");
			// The engine's asset paths ignore case ("_launch" and "_Launch" name one prefab).
			var folder = System.IO.Path.GetDirectoryName(data);
			if (!System.IO.File.Exists(data) && System.IO.Directory.Exists(folder))
				data = System.Array.Find(System.IO.Directory.GetFiles(folder), f => string.Equals(f, data, System.StringComparison.OrdinalIgnoreCase)) ?? data;
			var go = new GameObject(name) { asset_ = true, placeholder_ = true };
			if (System.IO.File.Exists(data)) go.prefabData_ = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(data)).AsObject();
			EngineHost.gameObjects_.Remove(go);
			return go;
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
