/*
 * Keeps the file name, text and storage type given at construction and hands them to
 * SysFileStorage.WriteText when Execute runs.
 */
namespace DRAROTEC
{
	/// <summary>
	/// ファイル書き込みタスク(SysThreadPool で実行).
	/// </summary>
	public class SysFileWriteTask : SysThreadTask
	{
		string filename_;
		string text_;
		SysFileStorageType storageType_;

		public SysFileWriteTask(string filename, string text, SysFileStorageType storageType)
		{
			filename_ = filename;
			text_ = text;
			storageType_ = storageType;
		}

		public override void Execute()
		{
			try
			{
				SysFileStorage.WriteText(filename_, text_, storageType_);
			}
			catch (System.Exception exception)
			{
				// A failed write is only logged; unlike SysFileReadTask, this task exposes no
				// success flag for callers to check.
				SysDebug.LogError("[File] Write failed. {0} {1}", filename_, exception.Message);
			}
		}
	}
}
