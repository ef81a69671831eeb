// Stand-in for the engine's UnityEngine.AssetBundle: a file of packed engine assets. The assets themselves
// are engine data the stand-in cannot read, so a bundle holds nothing and
// loading a name from it answers a blank placeholder.
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		// Null when the file is missing, as for a file that cannot be read as a bundle.
		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
		}

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			return new AssetBundleCreateRequest(binary != null ? new AssetBundle() : null);
		}

		// The asset is engine data: the answer is the blank placeholder Resources.Load gives.
		public Object Load(string name) { return Resources.Load(name); }

		public Object[] LoadAll() { return new Object[0]; }

		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
