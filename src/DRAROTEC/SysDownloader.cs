using UnityEngine;
using System;

namespace DRAROTEC
{
	//----------------------------------------------------------------------------
	/*!
	@brief	ファイルのダウンロード＆解凍クラス
	@note	Cri固有
	@note	CriFsUtility.Installを使用。ロードしたファイルを解凍する場合はSysFileDecodeTaskも使用
	*/
	//----------------------------------------------------------------------------
	public class SysDownloader
	{
		/// <summary>
		/// Invoked from phase 11 with the failing downloader; error is already set when it runs.
		/// </summary>
		public static Action<SysDownloader> onErrorDownload;

		const int MaxRequest = 5;
		const uint MaxRetry = 4;
		const float RetryWait = 2f;
		/// <summary>
		/// Seconds of unchanged progress, summed from Time.deltaTime, before phase 2 treats the
		/// download as stalled.
		/// </summary>
		const float AccessTime = 999999f;

		private string installPath_;	/*!< ダウンロード先のパス(uri) */
		private string targetPath_;		/*!< 展開先のパス */
		private string filename_;		/*!< ファイル名(拡張子含む) */
		private string hash_;				/*!< ダウンロードしたファイルの整合性を取るために使われるハッシュ値 */

		private string installFilename_;
		private string targetFilename_;		// 展開先のファイル名
		private string downloadFilename_;

		private bool decompress_;			// dataファイルの圧縮の有無 true:圧縮されている

		private CriFsInstallRequest reqInstall_;	// ダウンロード用リクエスト
		private bool isDone_;						// 処理が完了した場合:true

		private string error_;
		private string error_msg_;
		private bool retry_;

		private float downloadTime_;	
		private float decodeTime_;
		private float progress_;			// ダウンロードの進行度

		private float progress_decode_;	// 解凍の進行度

		private SysCommandRequest lastRequest_;

		private uint retryCounter_;
		private int phase_;
		private bool haltRequest_;
		private bool isDisposed_;

		private WWW www_;
		
		private SysFileDecodeTask decodeTask_;
		private bool forceDownload_;

		/// <summary>
		/// Open install requests across all instances: raised on creation, lowered when a request
		/// is released or seen done after stopping, capped by MaxRequest.
		/// </summary>
		private static int numRequest_;
		public SysDownloader(string installFilename, string targetFilename, bool decompress, string hash="", bool forceDownload=false)
		{
			this.installFilename_ = installFilename;
			this.targetFilename_ = targetFilename;
			this.filename_ = System.IO.Path.GetFileName(installFilename);
			this.decompress_ = decompress;
			this.hash_ = hash;
			this.forceDownload_ = forceDownload;
			
			// Data lands in this .temp sibling and reaches targetFilename_ only by move or decode
			// once complete.
			this.downloadFilename_ = targetFilename_ + ".temp";
		}
		public float progress
		{
			get
			{
				// When decompressing, download weighs 80% and decoding 20%: a finished download
				// with decoding half done gives 1*0.8 + 0.5*0.2 = 0.9.
				if(!decompress_)
				{
					return this.progress_;
				}

				// ダウンロードが８、解凍２の割合
				return this.progress_ * 0.8f + this.progress_decode_ * 0.2f;
			}
		}
		public bool isDone
		{
			get
			{
				return this.isDone_;
			}
		}
		public string error
		{
			get
			{
				return this.error_;
			}
		}
		public bool decompress
		{
			get
			{
				// Reports whether a decode task is currently held, not the flag passed to the
				// constructor.
				return (decodeTask_ != null);
			}
		}
		public void Retry()
		{
			// Only has an effect while phase 12 waits after a failure.
			this.retry_ = true;
		}
		public void HaltRequest()
		{
			haltRequest_ = true;
		}
		public bool isDisposed
		{
			get
			{
				return isDisposed_;
			}
		}
		public static void DeleteFile(string targetPath, string filename)
		{
			deleteFile_(SysFileUtil.PathCombine(targetPath, filename));
		}
		public static bool IsFileLoaded(string targetPath, string filename, string hash)
		{
			return SysDownloader.IsFileLoaded(SysFileUtil.PathCombine(targetPath, filename), hash);
		}

		public static bool IsFileLoaded(string targetFilename, string hash)
		{
			// An empty expected hash never counts as loaded; a missing or unreadable sidecar reads
			// as an empty string and fails the comparison.
			if(string.IsNullOrEmpty(hash))
			{
				return false;
			}
			string storedHash = readHashFromFile_(targetFilename);
			return (hash == storedHash);
		}
		public void Update()
		{
			// A halt deletes both files and jumps to cleanup; the phase >= 0 test stops it from
			// repeating once cleanup has begun.
			if(haltRequest_ && this.phase_ >= 0)
			{
				deleteFile_(this.targetFilename_);
				deleteFile_(this.downloadFilename_);
				this.phase_ = -10;
			}
			switch(this.phase_)
			{
			case -10:
				// 完了時
				finish_();
				break;
			// Waits for a stopped install request to report done before freeing its slot, then
			// marks the downloader disposed and moves to -12, which has no case and idles.
			case -11:
				if(this.reqInstall_ != null)
				{
					if(!this.reqInstall_.isDone)
					{
						break;
					}
					this.reqInstall_ = null;
					numRequest_ --;
				}
				if(www_ != null)
				{
					www_.Dispose();
					www_ = null;
				}
				isDisposed_ = true;
				this.phase_--;
				break;
			case 0:
				// ターゲットファイルがあるかを確認
				// あった場合は終了
				// なかった場合はダウンロード開始
				if(forceDownload_ || !IsFileLoaded(targetFilename_, hash_))
				{
					SysDebug.Log("[DL] "+ 
									filename_+ "\n"+
									"Install Filename: "+ this.installFilename_+ "\n"+
									"Target Filename: "+ this.targetFilename_+ "\n"+
									"Hash: "+ (string.IsNullOrEmpty(hash_) ? "(NONE)" : hash_)
								);

					// Leftover target and temp files, with their sidecars, are removed so the
					// later move or decode starts clean.
					deleteFile_(this.targetFilename_);
					deleteFile_(this.downloadFilename_);
					this.phase_++;
					break;
				}
				else
				{
					isDone_ = true;
					this.progress_ = 1;
				}
				finish_();
				break;
			case 1:
				// Set explicitly because phases 11 and 12 jump here with goto.
				this.phase_ = 1;
				if(this.installFilename_.StartsWith("jar:file://"))
				{
					goto case 5;
				}
				// When the request cap is reached or Install returns null, phase stays 1 and the
				// attempt repeats on the next Update.
				if(!this.createInstallRequest_(this.installFilename_, this.downloadFilename_, ref this.reqInstall_))
				{
					return;
				}
				this.progress_ = 0;
				this.downloadTime_ = 0;
				// Snapshot of the plugin's global retry count, so phase 2 can count retries made
				// since this request started.
				this.retryCounter_ = CriFsPlugin.criFsLoader_GetRetryCount();

				this.phase_++;
				break;
			case 2:
				//進捗
				if(this.progress_ < 1f && this.progress_ == reqInstall_.progress)
				{
					// Only frames where progress is below 1 and unchanged add to the stall time;
					// frames with new progress do not reset the sum.
					this.downloadTime_ += Time.deltaTime;
				}
				else
				{
					this.progress_ = reqInstall_.progress;
				}
				// 更新が止まっていた場合はエラーにする
				if(this.downloadTime_ >= AccessTime)
				{
					this.error_msg_ = "[DL] "+filename_+" Download Timeout. Retry.";
					SysDebug.Log(this.error_msg_);
					fail_();
					break;
				}
				if(!string.IsNullOrEmpty(reqInstall_.error))
				{
					this.error_msg_ = "[DL] "+filename_+" Download Error. Retry. "+reqInstall_.error;
					SysDebug.Log(this.error_msg_);
					fail_();
					break;
				}
				// Starting from a count of 3, this fails once the plugin's count reaches 8.
				if(CriFsPlugin.criFsLoader_GetRetryCount() > retryCounter_+MaxRetry)
				{
					this.error_msg_ = "[DL] "+filename_+" Too many Retry. "+MaxRetry;
					SysDebug.Log(this.error_msg_);
					fail_();
					break;
				}
				if(this.reqInstall_.isDone)
				{
					goto case 200;
				}
				break;
			case 5:
				this.phase_ = 5;
				www_ = new WWW(installFilename_);
				this.phase_++;
				break;		
			case 6:
				if(!www_.isDone)
				{
					break;
				}
				if(!string.IsNullOrEmpty(www_.error))
				{
					this.error_msg_ = "[DL] "+filename_+" Download Error. Retry. "+www_.error;
					SysDebug.Log(this.error_msg_);
					fail_();
					break;
				}
				// The whole WWW response is written to the temp file so both fetch paths continue
				// identically in phase 200.
				using(var fs = System.IO.File.Create(downloadFilename_))
				{
					fs.Write(www_.bytes, 0, www_.bytes.Length);
					fs.Close();
				}
				www_.Dispose();
				www_ = null;
				goto case 200;
			case 10:
				fail_();
				break;
			case 11:
				if(this.reqInstall_ != null)
				{
					if(!this.reqInstall_.isDone)
					{
						break;
					}
					this.reqInstall_ = null;
					numRequest_ --;
				}
				if(www_ != null)
				{
					www_.Dispose();
					www_ = null;
				}
				// With the download-test debug flag set, a failure restarts at once instead of
				// reporting.
				if(SysDebugFlag.GetFlag(SysDebugFlagType.SysDownloadTest))
				{
					goto case 1;
				}
				this.error_ = error_msg_;
				retry_ = false;
				if(onErrorDownload!=null)
				{
					onErrorDownload(this);
				}
				this.phase_++;
				break;	
			case 12:
				if(retry_)
				{
					goto case 1;
				}
				break;
			case 200:
				phase_ = 200;
				if(decompress_)
				{
					// The task opens both files in its constructor; an error there means nothing
					// was queued.
					decodeTask_ = new SysFileDecodeTask(downloadFilename_, targetFilename_, hash_, filename_);
					if(!decodeTask_.error.IsNullOrEmpty())
					{
						SysDebug.LogError(decodeTask_.error);
						decodeTask_ = null;
						fail_();
						break;
					}
					// Execute runs on a pool thread while phase 201 polls isDone and progress from
					// Update.
					SysThreadPool.AddTask(decodeTask_);
					
					this.phase_++;
					break;
				}
				else
				{
					// The target was deleted in phase 0, so the temp file is simply renamed into
					// place.
					System.IO.File.Move(downloadFilename_, targetFilename_);
					complete_();
					break;
				}
			case 201:
				this.progress_decode_ = decodeTask_.progress;
				if(decodeTask_.isDone)
				{
					// A decode error goes through fail_, which deletes the partial target, so
					// complete_ runs only after a clean decode.
					if(!decodeTask_.error.IsNullOrEmpty())
					{
						SysDebug.LogError(decodeTask_.error);
						decodeTask_ = null;
						fail_();
						break;
					}
					//総解凍時間
					this.decodeTime_ = decodeTask_.decodeTime;
	
					decodeTask_ = null;
				}
				else
				{
					break;
				}
				complete_();
				break;
			case 300:	// 成功
				complete_();
				break;
			}
		}
		// 終了処理
		private void finish_()
		{
			// Stops the install request without freeing its slot; phase -11 waits for it and
			// lowers the counter.
			this.phase_ = -10;
			if(reqInstall_ != null)
			{
				reqInstall_.Stop();
			}
			this.phase_--;
		}
		// エラー時の処理
		private void fail_()
		{
			this.phase_ = 10;
			deleteFile_(this.targetFilename_);
			deleteFile_(this.downloadFilename_);
			if(this.reqInstall_ != null)
			{
				this.reqInstall_.Stop();
			}
			this.phase_++;
		}
		// 成功時の処理
		private void complete_()
		{
			this.phase_ = 300;
			// The sidecar is written only after the target exists, so IsFileLoaded matches only
			// completed files.
			writeHashToFile_(targetFilename_, hash_);
			this.isDone_ = true;
			finish_();
		}
		private bool createInstallRequest_(string srcPath, string dstPath, ref CriFsInstallRequest request)
		{
			// Any request still held is stopped and its slot freed before the cap is checked.
			releaseInstallRequest_(ref request);
			
			if(SysDownloader.numRequest_ >= MaxRequest)
			{
				return false;
			}

			request = CriFsUtility.Install(srcPath, dstPath);
			if(request == null)
			{
				return false;
			}
			numRequest_++;
			return true;
		}
		private void releaseInstallRequest_(ref CriFsInstallRequest request)
		{
			if(request == null)
			{
				return;
			}
			request.Stop();
			request = null;
			numRequest_ -- ;
		}

		//+hashstrをファイルに書き込む
		private static void writeHashToFile_(string targetFilename, string hash)
		{
			var outputFilename = targetFilename + ".hash";
			
			using(System.IO.StreamWriter tw = System.IO.File.CreateText(outputFilename))
			{
				tw.Write(hash);
				tw.Close();
			}
		}
		//+hashstrをファイルから読み込む
		private static string readHashFromFile_(string targetFilename)
		{
			var inputFilename = targetFilename + ".hash";
			string buffer_;

			try
			{
				using (System.IO.StreamReader tr = new System.IO.StreamReader(inputFilename))
				{
					// Only the first line is read; writeHashToFile_ writes the hash with no
					// newline.
					buffer_ = tr.ReadLine();
				}
			}
			catch(System.Exception)
			{
				return string.Empty;
			}
			return buffer_;
		}

		//ファイルの削除
		private static void deleteFile_(string targetFilename)
		{
			var hashfn = targetFilename + ".hash";

			try 
			{
				// Each delete is tried separately with exceptions swallowed, so neither failure
				// interrupts the phase machine.
				if (System.IO.File.Exists(hashfn))
				{
					System.IO.File.Delete (hashfn);
				}
			} 
			catch(System.Exception)
			{
			}
			try 
			{
				if (System.IO.File.Exists(targetFilename))
				{
					System.IO.File.Delete (targetFilename);
				}
			} 
			catch(System.Exception)
			{
			}
		}
	}
}
