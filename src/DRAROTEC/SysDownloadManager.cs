/*
 * Tracks file downloads. StartDownload wraps a SysDownloader in a DownloadInfo and returns its
 * SysDownloadRequest, whose progress, done state, error and decompress values are copied from the
 * downloader on each DownloadInfo.Update. The manager's Update refreshes every entry, then drops
 * the ones whose downloader is disposed. ClearRequestAll halts all downloaders and hides their
 * requests until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DRAROTEC
{
	public class SysDownloadRequest
	{

		public float progress
		{
			get;
			set;
		}

		/// <summary>
		/// True while the download is not done and no error has been recorded.
		/// </summary>
		public bool isBusy
		{
			get
			{
				return !isDone && string.IsNullOrEmpty( error );
			}
		}

		public bool isDone
		{
			get;
			set;
		}

		public string error
		{
			get;
			set;
		}

		public bool decompress
		{
			get;
			set;
		}

		/// <summary>
		/// Back-reference set by DownloadInfo.Update so a request can refresh itself without the
		/// manager.
		/// </summary>
		public DRAROTEC.SysDownloadManager.DownloadInfo dl_;
		public void Update()
		{
			dl_.Update();
		}

	}

	public class SysDownloadManager : SysSingletonBase< SysDownloadManager >
	{
		
		private List< DownloadInfo > downloaders_ = new List< DownloadInfo >();

		public class DownloadInfo
		{
			public DRAROTEC.SysDownloadRequest request;
			public DRAROTEC.SysDownloader downloader;
			public bool isDispose = false;
			public void Update()
			{
				downloader.Update();
				request.progress = downloader.progress;
				request.isDone = downloader.isDone;
				request.error = downloader.error;
				request.decompress = downloader.decompress;
				request.dl_ = this;
			}
		}
		
		public static DRAROTEC.SysDownloadRequest StartDownload( string installFilename, string targetFilename, bool decompress, string hash = "", bool forceDownload = false )
		{
			return instance.addDownloader_( new DRAROTEC.SysDownloader( installFilename, targetFilename, decompress, hash, forceDownload) );
		}

		public static DRAROTEC.SysDownloadRequest[] GetRequests()
		{
			return instance.getRequests_();
		}
		public static void ClearRequestAll()
		{
			instance.clearRequestAll_();
		}
		
		private DRAROTEC.SysDownloadRequest addDownloader_( SysDownloader dl )
		{
			DownloadInfo info = new DownloadInfo()
			{
				request = new SysDownloadRequest(),
				downloader = dl,
			};
			// Copies the downloader's state once, so the returned request holds values before the
			// first manager Update.
			info.Update();
			downloaders_.Add( info );
			return info.request;
		}
		
		private DRAROTEC.SysDownloadRequest[] getRequests_()
		{
			IEnumerable<DRAROTEC.SysDownloadRequest> query = from p in downloaders_
				where p.isDispose == false
				select p.request;
			return query.ToArray();
		}

		private void clearRequestAll_()
		{
			foreach( DownloadInfo info in downloaders_ )
			{
				info.downloader.HaltRequest();
				// Marked only; the entries are dropped by a manager Update once their downloader is
				// disposed, and GetRequests hides them until then.
				info.isDispose = true;
			}
		}
		
		public void Update()
		{
			foreach( DownloadInfo _info in downloaders_ )
			{
				_info.Update();
			}
			// Removal runs after the refresh, so each request has its final state copied before
			// its entry is dropped.
			downloaders_.RemoveAll( delegate(DRAROTEC.SysDownloadManager.DownloadInfo dl) {
				return dl.downloader.isDisposed;
			} );
		}
		
	}

}
