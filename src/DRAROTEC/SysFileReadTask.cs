namespace DRAROTEC
{
	/// <summary>
	/// ファイル読み込みタスク(SysThreadPool で実行). When done, success tells whether text holds
	/// the file's contents.
	/// </summary>
	public class SysFileReadTask : SysThreadTask
	{
		string filename_;
		SysFileStorageType storageType_;

		public string text { get; private set; }
		public bool success { get; private set; }

		public SysFileReadTask(string filename, SysFileStorageType storageType)
		{
			filename_ = filename;
			storageType_ = storageType;
		}

		public override void Execute()
		{
			try
			{
				text = SysFileStorage.ReadText(filename_, storageType_);
				success = true;
			}
			catch (System.Exception exception)
			{
				SysDebug.Log("[File] Read failed. {0} {1}", filename_, exception.Message);
			}
		}
	}
}
