namespace DRAROTEC
{
	/// <summary>
	/// リソース読み込みの入り口. Every load goes through the pool, so loading a path twice shares
	/// one request.
	/// </summary>
	public static class SysResourceLoader
	{
		public static SysResourceRequest Load(string path, SysResourceLoadType loadType = SysResourceLoadType.Immediate)
		{
			return SysResourceRequestPool.Get(path, loadType);
		}

		public static SysResourceRequest Load(string path, bool isAsync)
		{
			return Load(path, isAsync ? SysResourceLoadType.Async : SysResourceLoadType.Immediate);
		}

		public static SysResourceRequest LoadAsync(string path)
		{
			return Load(path, SysResourceLoadType.Async);
		}

		public static SysResourceRequest LoadImmediate(string path)
		{
			return Load(path, SysResourceLoadType.Immediate);
		}
	}
}
