using UnityEngine;
using System.Collections.Generic;

namespace DRAROTEC
{
	/// <summary>
	/// 読み込み要求のキャッシュ. A request whose references are all unloaded stays cached until
	/// the next GarbageCollect, so loading it again before then costs nothing.
	/// </summary>
	public static class SysResourceRequestPool
	{
		static Dictionary<string, SysResourceRequest> requests_ = new Dictionary<string, SysResourceRequest>();

		public static SysResourceRequest Get(string path, SysResourceLoadType loadType)
		{
			SysResourceRequest request;
			if (!requests_.TryGetValue(path, out request))
			{
				request = new SysResourceRequest(path, loadType);
				requests_.Add(path, request);
			}
			request.refCount += 1;
			return request;
		}

		/// <summary>
		/// 参照の無くなった要求を解放する.
		/// </summary>
		public static void GarbageCollect()
		{
			List<string> unused = new List<string>();
			foreach (var keyVal in requests_)
			{
				if (keyVal.Value.refCount <= 0)
				{
					keyVal.Value.Release();
					unused.Add(keyVal.Key);
				}
			}
			foreach (string path in unused)
			{
				requests_.Remove(path);
			}
		}

		/// <summary>
		/// メモリ警告時: unreferenced requests go, then the engine drops the assets nothing uses.
		/// </summary>
		public static void PurgeCache()
		{
			GarbageCollect();
			Resources.UnloadUnusedAssets();
		}
	}
}
