// Stand-in for the CRI file-system middleware's install request: copies one file, from a web
// address (http, https) or a local path (plain or file://), to a local path in the background,
// reporting progress, error and completion. Stop cancels a copy still running.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class CriFsInstallRequest
{
	static readonly HttpClient http_ = new HttpClient();

	readonly CancellationTokenSource cancel_ = new CancellationTokenSource();
	volatile float progress_;
	volatile string error_;
	volatile bool isDone_;

	public float progress { get { return progress_; } }
	public string error { get { return error_; } }
	public bool isDone { get { return isDone_; } }

	public CriFsInstallRequest(string srcPath, string dstPath)
	{
		Task.Run(() => CopyAsync(srcPath, dstPath, cancel_.Token));
	}

	public void Stop()
	{
		if (!isDone_)
		{
			cancel_.Cancel();
		}
	}

	async Task CopyAsync(string srcPath, string dstPath, CancellationToken token)
	{
		try
		{
			string dir = Path.GetDirectoryName(dstPath);
			if (!string.IsNullOrEmpty(dir))
			{
				Directory.CreateDirectory(dir);
			}
			Uri uri;
			if (Uri.TryCreate(srcPath, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				using (HttpResponseMessage response = await http_.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, token))
				{
					response.EnsureSuccessStatusCode();
					using (Stream src = await response.Content.ReadAsStreamAsync(token))
					{
						await CopyStreamAsync(src, response.Content.Headers.ContentLength, dstPath, token);
					}
				}
			}
			else
			{
				string path = (uri != null && uri.IsFile) ? uri.LocalPath : srcPath;
				using (FileStream src = File.OpenRead(path))
				{
					await CopyStreamAsync(src, src.Length, dstPath, token);
				}
			}
			progress_ = 1.0f;
		}
		catch (OperationCanceledException)
		{
			error_ = "install stopped";
		}
		catch (Exception e)
		{
			error_ = e.Message;
		}
		isDone_ = true;
	}

	async Task CopyStreamAsync(Stream src, long? length, string dstPath, CancellationToken token)
	{
		byte[] buffer = new byte[81920];
		long copied = 0;
		using (FileStream dst = File.Create(dstPath))
		{
			int read;
			while ((read = await src.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
			{
				await dst.WriteAsync(buffer, 0, read, token);
				copied += read;
				if (length.HasValue && length.Value > 0)
				{
					progress_ = Math.Min(1.0f, (float)copied / length.Value);
				}
			}
		}
	}
}
