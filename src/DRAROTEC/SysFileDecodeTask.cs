/*
 * Inflates a raw deflate stream either into a target file or into an in-memory byte array, as a
 * SysThreadTask whose Execute runs off the main thread. The constructors only open streams and
 * store any exception in error; Execute copies through a shared 1 MiB buffer, sets progress from
 * the compressed input position and measures decodeTime. On the file path the compressed source is
 * deleted once decoding ends.
 */
using UnityEngine;
using System.IO;
using Ionic.Zlib;
using System.Diagnostics;


namespace DRAROTEC
{
	//--------------------------------------------------------------------------
	/*!
	@brief	ファイルのデコード
	
	@note	Cri固有
	@note	.acf用
	*/
	//--------------------------------------------------------------------------
	public class SysFileDecodeTask : SysThreadTask
	{
		/// <summary>
		/// Both statics are created on first use and shared by every instance.
		/// </summary>
		static private byte[] buffer_;
		static private MemoryStream memoryStream_;
	
		private string srcFilename_;	// 圧縮されているファイル
		private string targetFilename_;	// 解凍後ファイル
		private float decodeTime_;		// 解凍の処理時間
		
		private Stream inputStream_;		// 読み込みストリーム
		private Stream outputStream_;		// 書き込みストリーム

		private bool isFile_;			// trueのときはファイル出力
		private byte[] bytes_;			// isFileがfalseのとき使用

		private string error_;			// エラーnull以外のときエラー
		private bool forceDownload_;

		private float progress_;		// 解凍の進行度
		
		private int inputLength_;
		private int outputlength_;

		public SysFileDecodeTask(string srcFilename, string targetFilename, string hash, string filename)
		{
			this.srcFilename_ = srcFilename;
			this.targetFilename_ = targetFilename;
			this.isFile_ = true;

			try 
			{
				this.inputStream_ = new FileStream(this.srcFilename_, FileMode.Open, FileAccess.Read);
				this.outputStream_ = new FileStream(this.targetFilename_, FileMode.Create, FileAccess.Write);
			}
			catch(System.Exception exception)
			{
				// The exception is kept in error_ instead of thrown; Execute then returns at once,
				// and callers read error before queuing.
				this.error_ = string.Format("Exception raised!Source :{0} Message :{1} ", exception.Source, exception.Message);
				if(this.inputStream_ != null)
				{
					this.inputStream_.Close();
				}
				if(this.outputStream_ != null)
				{
					this.outputStream_.Close();
				}
			}
		}
		public SysFileDecodeTask(string srcFilename, string hash, string filename)
		{
			this.srcFilename_ = srcFilename;
			this.isFile_ = false;
			
			try 
			{
				this.inputStream_ = new FileStream(this.srcFilename_, FileMode.Open, FileAccess.Read);
				if(SysFileDecodeTask.memoryStream_==null)
				{
					SysFileDecodeTask.memoryStream_ = new MemoryStream();
				}
				// Output goes to the shared stream; Execute copies it into bytes_ and empties it
				// for the next task.
				this.outputStream_ = SysFileDecodeTask.memoryStream_;
			}
			catch(System.Exception exception)
			{
				this.error_ = string.Format("Exception raised!Source :{0} Message :{1} ", exception.Source, exception.Message);
				if(this.inputStream_ != null)
				{
					this.inputStream_.Close();
				}
			}
		}

		public float decodeTime
		{
			get
			{
				return this.decodeTime_;
			}
		}
		public string error
		{
			get
			{
				return this.error_;
			}
		}
		public byte[] bytes
		{
			get
			{
				return this.bytes_;
			}
		}
		public float progress
		{
			get
			{
				return this.progress_;
			}
		}
		public int inputLength
		{
			get
			{
				return this.inputLength_;
			}
		}
		public int outputlength
		{
			get
			{
				return this.outputlength_;
			}
		}
		public override void Execute () 
		{
			if(!this.error_.IsNullOrEmpty())
			{
				return;
			}

			var stopWatch =  new System.Diagnostics.Stopwatch();
			stopWatch.Start();
			this.inputLength_ = (int)inputStream_.Length;
			this.outputlength_ = 0;
			 DeflateStream dStream =
			    new DeflateStream(this.inputStream_, CompressionMode.Decompress);
			if(SysFileDecodeTask.buffer_==null)
			{
			 	SysFileDecodeTask.buffer_ = new byte[1048576];
			}
			try
			{
				 while(true)
				 {
				    int n = dStream.Read(SysFileDecodeTask.buffer_, 0, SysFileDecodeTask.buffer_.Length);
				
				    if (n == 0)
				    {
				       break;
				    }
				    this.outputStream_.Write(SysFileDecodeTask.buffer_, 0, n);
				    this.outputlength_ += n;
				    // Progress is compressed bytes consumed over the total, e.g. 512 KB read of a
				    // 2 MB input gives 0.25.
				    this.progress_ = (float)inputStream_.Position / (float)this.inputLength_;
				 }
			}
			catch(System.Exception exception)
			{
				// A read error ends the loop but the cleanup below still runs and progress still
				// becomes 1, so callers must check error.
				this.error_ = string.Format("Exception raised!Source :{0} Message :{1} ", exception.Source, exception.Message);
			}
			this.outputStream_.Flush();
			this.progress_=1f;
			if(!this.isFile_)
			{
				// The copy is taken before the shared stream is rewound and truncated to length 0.
				this.bytes_ = ((MemoryStream)outputStream_).ToArray();
				SysFileDecodeTask.memoryStream_.Position = 0;
				SysFileDecodeTask.memoryStream_.SetLength(0);
			}
			inputStream_.Close();

			if(this.isFile_)
			{
				// The source is deleted even after a decode error; the downloader's fail path
				// removes the partial target.
				File.Delete(srcFilename_);
				outputStream_.Close();
			}
			stopWatch.Stop();	
			// Milliseconds to seconds, e.g. 1500 ms gives 1.5.
			this.decodeTime_ = stopWatch.ElapsedMilliseconds / 1000.0f;
	 	}
	
		//+ファイルの読み込み
		private static bool readFile_(string filename, out byte[] data)
		{
			// Reads a whole file into data; on any exception it logs, leaves data null and returns
			// false.
			data = null;
			try 
			{
				using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
				{
					data = new byte[fs.Length];
					fs.Read(data, 0, data.Length);
					fs.Close();
				}
			} catch(System.Exception exception) 
			{
				SysDebug.LogError(string.Format("Exception raised!Source :{0} Message :{1} ", exception.Source, exception.Message));
				return false;
			}
			return true;
		}
		//ファイルの書き込み
		private static bool writeFile_(string filename, byte[] data)
		{
			// Creates or overwrites filename with data, logging and returning false on any
			// exception.
			try 
			{
				using (FileStream fs = File.Create(filename))
				{
					fs.Write(data, 0, data.Length);
					fs.Close();
				}
			} 
			catch(System.Exception exception)
			{
				SysDebug.LogError(string.Format("Exception raised!Source :{0} Message :{1} ", exception.Source, exception.Message));
				return false;
			}
			return true;
		}

	}
}
