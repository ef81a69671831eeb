/*
 * Installs one file from a hash-named install directory into a target directory and verifies it by
 * MD5, stepping through phases in cmdEntry. A matching recorded or computed hash finishes at once.
 * Otherwise the target is deleted, an install request is started and polled for stalls, errors and
 * loader retries, and any failure releases the request and starts over. A static counter shared by
 * every instance caps live requests at MaxRequest.
 */
using System;
using System.IO;
using UnityEngine;

namespace DRAROTEC
{
	public class SysAudioDownloader : SysSequenceBase
	{
		public SysAudioDownloader(string installPath, string targetPath, string filename, string hash) : base(new object[0])
		{
			this.installPath_ = installPath;
			this.targetPath_ = targetPath;
			this.filename_ = filename;
			this.hash_ = hash;
			// The source path is installPath, then the hash as a directory, then filename; the
			// target is targetPath plus filename.
			this.installFilename_ = SysFileUtil.PathCombine(SysFileUtil.PathCombine(installPath, hash), filename);
			this.targetFilename_ = SysFileUtil.PathCombine(targetPath, filename);
			SysDebug.Log(string.Concat(new string[]
			{
				"[DL] Filename: ",
				filename,
				"\nHash: ",
				hash,
				"\nInstall Path: ",
				this.installPath_,
				"\nInstall Filename: ",
				this.installFilename_,
				"\nTarget Path: ",
				this.targetPath_,
				"\nTarget Filename: ",
				this.targetFilename_
			}), new object[0]);
		}

		public float progress
		{
			get
			{
				return this.progress_;
			}
		}

		public bool isDone
		{
			get
			{
				return this.isDone_;
			}
		}

		public static void DeleteFile(string targetPath, string filename)
		{
			SysAudioDownloader.deleteFile_(SysFileUtil.PathCombine(targetPath, filename));
		}

		public static bool IsFileCached(string targetPath, string filename, string hash)
		{
			return SysAudioDownloader.IsFileCached(SysFileUtil.PathCombine(targetPath, filename), hash);
		}

		public static bool IsFileCached(string targetFilename, string hash)
		{
			// A missing or empty sidecar falls back to hashing the file itself and saving that
			// result, so the next check reads the sidecar instead.
			string text = SysAudioDownloader.readHashFromFile_(targetFilename);
			if (string.IsNullOrEmpty(text))
			{
				text = SysFileUtil.MD5Sum(targetFilename);
				if (!string.IsNullOrEmpty(text))
				{
					SysAudioDownloader.writeHashToFile_(targetFilename, text);
				}
			}
			return hash == text;
		}

		protected override void OnDestroy()
		{
			// Stopping a live request here lowers the shared request counter, which would
			// otherwise stay raised after this downloader is destroyed.
			this.releaseInstallRequest_(ref this.reqInstall_);
		}

		protected override void cmdEntry()
		{
			switch (this.phase)
			{
			case 0:
				if (SysAudioDownloader.IsFileCached(this.targetFilename_, this.hash_))
				{
					SysDebug.Log("[DL] Filename: " + this.filename_ + " Cached", new object[0]);
					this.isDone_ = true;
					this.progress_ = 1f;
					this.Done(null);
					return;
				}
				SysAudioDownloader.deleteFile_(this.targetFilename_);
				this.phase++;
				return;
			case 1:
			case 13:
				// Phase 13 is the retry entry. startInstall_ resets the phase to 1 and stays there
				// while the request cap is reached or Install returns null.
				this.startInstall_();
				return;
			case 2:
				// While progress is below 1 and unchanged since the last tick, frame time
				// accumulates. For example, 0.4 held over several frames grows accessTime_, and
				// the move to 0.5 resets it.
				if (this.progress_ < 1f && this.progress_ == this.reqInstall_.progress)
				{
					this.accessTime_ += Time.deltaTime;
				}
				else
				{
					this.progress_ = this.reqInstall_.progress;
					this.accessTime_ = 0f;
				}
				if (this.accessTime_ >= SysAudioDownloader.AccessTime)
				{
					SysDebug.LogError("[DL]Request Timeout. Retry..." + this.filename_, new object[0]);
				}
				else if (!string.IsNullOrEmpty(this.reqInstall_.error))
				{
					SysDebug.LogError(string.Concat(new string[]
					{
						"[DL]Install Error. Retry...",
						this.filename_,
						"\n",
						this.reqInstall_.error
					}), new object[0]);
				}
				else if (CriFsPlugin.criFsLoader_GetRetryCount() > this.retryCounter_ + SysAudioDownloader.MaxRetry)
				{
					// The loader's retry count is compared with the value captured at start. With
					// a snapshot of 5 and MaxRetry 2, this branch fires once the count reaches 8.
					SysDebug.LogError("[DL]CRI Retry Count " + SysAudioDownloader.MaxRetry + ":" + this.filename_, new object[0]);
				}
				else
				{
					// With no failure, polling continues until the request finishes, then the
					// request is released and the phase moves to verification at 201.
					if (this.reqInstall_.isDone)
					{
						this.releaseInstaller_(200);
					}
					return;
				}
				// Every failure branch releases the request and continues at 11, which deletes the
				// partial target before retrying.
				this.releaseInstaller_(10);
				return;
			case 10:
				this.releaseInstaller_(10);
				return;
			case 11:
				SysAudioDownloader.deleteFile_(this.targetFilename_);
				if (!SysDebugFlag.GetFlag(SysDebugFlagType.SysDownloadTest))
				{
					this.phase++;
					return;
				}
				this.startInstall_();
				return;
			case 12:
				this.phase++;
				return;
			case 200:
				this.releaseInstaller_(200);
				return;
			case 201:
			{
				// The installed file is rehashed, and a mismatch takes the same release-and-retry
				// path as an install failure.
				string text = SysFileUtil.MD5Sum(this.targetFilename_);
				if (this.hash_ != text)
				{
					SysDebug.LogError(string.Concat(new string[]
					{
						"[DL]Hash Error. ",
						this.filename_,
						"\nCurrent'",
						text,
						"' Should Be'",
						this.hash_
					}), new object[0]);
					this.releaseInstaller_(10);
					return;
				}
				SysAudioDownloader.writeHashToFile_(this.targetFilename_, this.hash_);
				SysDebug.Log("[DL]Install Done. " + this.filename_, new object[0]);
				this.isDone_ = true;
				this.Done(null);
				return;
			}
			default:
				return;
			}
		}

		private void startInstall_()
		{
			this.phase = 1;
			if (!this.createInstallRequest_(this.installFilename_, this.targetFilename_, ref this.reqInstall_))
			{
				return;
			}
			this.progress_ = 0f;
			this.accessTime_ = 0f;
			this.retryCounter_ = CriFsPlugin.criFsLoader_GetRetryCount();
			this.phase++;
		}

		private void releaseInstaller_(int nextPhase)
		{
			// The phase is set to nextPhase and cmdReleaseInstaller is queued through SelfCommand,
			// then the phase moves one past, so 10 leads to 11 and 200 to 201.
			this.phase = nextPhase;
			this.SelfCommand(new Action(this.cmdReleaseInstaller), new object[0]);
			this.phase++;
		}

		private void cmdReleaseInstaller()
		{
			switch (this.phase)
			{
			case 0:
				if (this.reqInstall_ == null)
				{
					this.Done(null);
					return;
				}
				// The stopped request is kept until it reports done; only then is it dropped and
				// the shared counter lowered.
				this.reqInstall_.Stop();
				this.phase++;
				return;
			case 1:
				if (!this.reqInstall_.isDone)
				{
					return;
				}
				this.reqInstall_ = null;
				SysAudioDownloader.numRequest_--;
				this.Done(null);
				break;
			default:
				return;
			}
		}

		private bool createInstallRequest_(string srcPath, string dstPath, ref CriFsInstallRequest request)
		{
			this.releaseInstallRequest_(ref request);
			// Any existing request is released first. With MaxRequest 1, a second downloader gets
			// false here and retries from phase 1 on each tick.
			if (SysAudioDownloader.numRequest_ >= SysAudioDownloader.MaxRequest)
			{
				return false;
			}
			request = CriFsUtility.Install(srcPath, dstPath);
			if (request == null)
			{
				return false;
			}
			SysAudioDownloader.numRequest_++;
			return true;
		}

		private void releaseInstallRequest_(ref CriFsInstallRequest request)
		{
			if (request == null)
			{
				return;
			}
			request.Stop();
			request = null;
			SysAudioDownloader.numRequest_--;
		}

		private static void writeHashToFile_(string targetFilename, string hash)
		{
			string path = targetFilename + ".hash";
			using (StreamWriter streamWriter = File.CreateText(path))
			{
				streamWriter.Write(hash);
				streamWriter.Close();
			}
		}

		private static string readHashFromFile_(string targetFilename)
		{
			string path = targetFilename + ".hash";
			string result;
			try
			{
				using (StreamReader streamReader = new StreamReader(path))
				{
					result = streamReader.ReadLine();
				}
			}
			catch (Exception)
			{
				// Any read failure, such as a missing sidecar, yields empty, which callers treat
				// as no recorded hash.
				result = string.Empty;
			}
			return result;
		}

		private static void deleteFile_(string targetFilename)
		{
			// The sidecar is deleted first, then the file. Each delete swallows its own exception,
			// so a missing sidecar does not block deleting the file.
			string path = targetFilename + ".hash";
			try
			{
				File.Delete(path);
			}
			catch (Exception)
			{
			}
			try
			{
				File.Delete(targetFilename);
			}
			catch (Exception)
			{
			}
			SysDebug.Log(targetFilename + " Deleted", new object[0]);
		}

		private const int MaxRequest = 1;

		private const uint MaxRetry = 2U;

		private const float RetryWait = 2f;

		private const float AccessTime = 999999f;

		private string installPath_;

		private string targetPath_;

		private string filename_;

		private string hash_;

		private string installFilename_;

		private string targetFilename_;

		private CriFsInstallRequest reqInstall_;

		private bool isDone_;

		private bool isWarned_;

		private float accessTime_;

		private float progress_;

		private SysCommandRequest lastRequest_;

		private uint retryCounter_;

		private static int numRequest_;
	}
}
