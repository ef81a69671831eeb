// Stand-in for the engine's UnityEngine.WWW: fetches a URL in the background. file:// URLs (and plain paths)
// are read from disk and http(s) URLs to this machine (loopback) are downloaded; any other host answers
// an error, as with no network. As a coroutine yield it waits until the fetch is done.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class WWW : IEnumerator, IDisposable
	{
		static readonly HttpClient client_ = new HttpClient();

		readonly object lock_ = new object();
		byte[] bytes_;
		string error_;
		bool isDone_;
		float progress_;
		AssetBundle assetBundle_;
		readonly string url_;

		public WWW(string url)
		{
			url_ = url;
			Task.Run(() => Fetch(url));
		}

		public bool isDone { get { lock (lock_) return isDone_; } }
		public float progress { get { lock (lock_) return progress_; } }
		public string error { get { lock (lock_) return error_; } }
		public byte[] bytes { get { lock (lock_) return bytes_ ?? new byte[0]; } }

		// The stand-in's bundles hold nothing; a finished fetch answers one for its bytes.
		public AssetBundle assetBundle
		{
			get
			{
				lock (lock_)
				{
					if (!isDone_ || error_ != null) return null;
					if (assetBundle_ == null) assetBundle_ = new AssetBundle { name = url_.Substring(url_.LastIndexOf('/') + 1) };
					return assetBundle_;
				}
			}
		}

		// No cache is kept: the file is fetched each time.
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s, Encoding.UTF8); }
		public static string UnEscapeURL(string s) { return HttpUtility.UrlDecode(s, Encoding.UTF8); }

		public void Dispose() { }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return !isDone; }
		void IEnumerator.Reset() { }

		async Task Fetch(string url)
		{
			byte[] result = null;
			string error = null;
			try
			{
				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile)
				{
					result = await File.ReadAllBytesAsync(uri != null ? uri.LocalPath : url);
				}
				else if ((uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback)
				{
					using (var response = await client_.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
					{
						if (!response.IsSuccessStatusCode)
						{
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
						else
						{
							result = await ReadBody(response);
						}
					}
				}
				else
				{
					error = "Cannot resolve destination host";
				}
			}
			catch (Exception e)
			{
				error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + url : e.Message;
			}
			lock (lock_)
			{
				bytes_ = result;
				error_ = error;
				progress_ = 1f;
				isDone_ = true;
			}
		}

		async Task<byte[]> ReadBody(HttpResponseMessage response)
		{
			long? total = response.Content.Headers.ContentLength;
			using (var stream = await response.Content.ReadAsStreamAsync())
			using (var memory = new MemoryStream())
			{
				var buffer = new byte[81920];
				int read;
				while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
				{
					memory.Write(buffer, 0, read);
					if (total > 0) lock (lock_) progress_ = Math.Min(0.99f, (float)memory.Length / total.Value);
				}
				return memory.ToArray();
			}
		}
	}
}
