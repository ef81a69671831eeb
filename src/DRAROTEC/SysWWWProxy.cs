/*
 * Shares one WWW download per file name among callers and counts references to it. Load and
 * LoadFromCacheOrDownload look the proxy up in the manager by the URL's last path segment, create
 * and store one if absent, and add a reference either way. Each frame the manager's Update calls
 * the proxy's Update, which copies the result into fields and disposes the WWW once it is done or
 * has failed; the properties read the live WWW until then and the copies afterwards. IsDestroyed
 * reports true only once no references remain and the WWW is gone, unloading the bundle at that
 * point, and the manager then removes the proxy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace DRAROTEC
{
	public class SysWWWProxy
	{
		WWW www_;
		bool isDone_ = false;
		string error_;
		AssetBundle assetBundle_;

		float progress_;
		
		/// <summary>
		/// Raised by each Load call and lowered by each Unload; the proxy is freed only once it is
		/// zero or less.
		/// </summary>
		int refCount_ = 0;
		string filename_;

		/// <summary>
		/// Combined with AND across Unload calls, so one caller passing false keeps loaded objects
		/// alive at final unload.
		/// </summary>
		bool unloadAllLoadedObjects_ = true;

		SysWWWProxy()
		{
		}

		public bool isDone
		{
			// Each property reads the live WWW until Update disposes it, then returns the copied
			// value.
			get{ return www_ != null ? www_.isDone : isDone_; }
		}

		public string error
		{
			get{ return www_ != null ? www_.error : error_; }
		}

		public AssetBundle assetBundle
		{
			get{ return www_ != null ? www_.assetBundle : assetBundle_; }
		}

		public float progress
		{
			get{ return www_ != null ? www_.progress : progress_; }
		}

		public string filename
		{
			get{ return filename_; }
		}

		/// <summary>
		/// Matching is by file name only, so a second call with a different host, path or version
		/// but the same file name reuses the first download.
		/// </summary>
		public static SysWWWProxy LoadFromCacheOrDownload(string url, int version)
		{
			string filename = ParseFilename(url);
			SysWWWProxy proxy = SysWWWProxyManager.instance.GetProxy(filename);
			if (proxy == null)
			{
				proxy = new SysWWWProxy();
				proxy.www_ = WWW.LoadFromCacheOrDownload(url, version);
				proxy.filename_ = filename;
				SysWWWProxyManager.instance.Store(proxy);
				Log("[WWW]Create Proxy. URL=" + url + ", filename=" + filename);
			}
			else
			{
				Log("[Proxy]Reuse URL=" + url + ", filename=" + filename);
			}

			proxy.refCount_++;
			return proxy;
		}

		public static SysWWWProxy Load(string url)
		{
			string filename = ParseFilename(url);
			SysWWWProxy proxy = SysWWWProxyManager.instance.GetProxy(filename);
			if (proxy == null)
			{
				proxy = new SysWWWProxy();
				proxy.www_ = new WWW(url);
				proxy.filename_ = filename;
				SysWWWProxyManager.instance.Store(proxy);
				Log("[WWW]Create Proxy. URL=" + url + ", filename=" + filename);
			}
			else
			{
				Log("[WWW]Reuse Proxy. URL=" + url + ", filename=" + filename);
			}
			
			proxy.refCount_++;
			return proxy;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			refCount_--;
			unloadAllLoadedObjects_ &= unloadAllLoadedObjects;
		}

		public void Update()
		{
			if (www_ == null)
				return;

			// Checking the error as well as isDone lets a failed request be snapshotted and
			// released too.
			if (www_.isDone || !string.IsNullOrEmpty(www_.error))
			{
				isDone_ = www_.isDone;
				error_ = www_.error;
				// The bundle is kept only for a finished request; a failed one stores null.
				assetBundle_ = www_.isDone ? www_.assetBundle : null;
				progress_ = www_.progress;

				www_.Dispose();
				www_ = null;
			}
		}

		/// <summary>
		/// Has a side effect: when it returns true it also unloads and destroys the bundle, so it
		/// frees resources rather than only querying.
		/// </summary>
		public bool IsDestroyed()
		{
			if (refCount_ > 0)
				return false;
			if (www_ != null)
				return false;
			if (assetBundle_ != null)
			{
				assetBundle_.Unload(unloadAllLoadedObjects_);
				UnityEngine.Object.Destroy(assetBundle_);
				assetBundle_ = null;
			}
			return true;
		}

		/// <summary>
		/// Takes the part after the last slash of the URL's local path, so a path of /dir/data.bin
		/// gives data.bin, and a URL with no path gives an empty string.
		/// </summary>
		public static string ParseFilename(string url)
		{
			System.Uri uri = new System.Uri(url);
			string path = uri.LocalPath;
			int idx = path.LastIndexOf('/');
			if (idx < 0)
				return path;
			return path.Substring(idx + 1);
		}

		static void Log(string msg)
		{
		}
	}

	/// <summary>
	/// Owns the list of live proxies and drives them once per frame through Update.
	/// </summary>
	public class SysWWWProxyManager : SysSingletonBase<SysWWWProxyManager>
	{
		List<SysWWWProxy> proxys_ = new List<SysWWWProxy>();

		public SysWWWProxy GetProxy(string filename)
		{	
			// Returns the first proxy with a matching file name, or null when none matches.
			return proxys_.Find((SysWWWProxy proxy) =>
			                    {
									return proxy.filename == filename;
								}
			);
		}

		public void Store(SysWWWProxy proxy)
		{
			proxys_.Add(proxy);
		}

		void Update()
		{
			int idx = 0;
			while (idx < proxys_.Count)
			{
				proxys_[idx].Update();
				// The index is advanced only when nothing was removed, so the element shifted into
				// the freed slot is not skipped.
				if (proxys_[idx].IsDestroyed())
					proxys_.RemoveAt(idx);
				else
					idx++;
			}
		}
	}
}
