/*
 * Wraps one loaded ACB/AWB cue-sheet pair. LoadAcb releases any previous handle, builds both paths
 * from one title and loads them. The handle then drives readiness and cue lookup until Release
 * disposes of it.
 */
namespace DRAROTEC
{
	public class SysAudioAcbHolder
	{
		public SysAudioAcbHolder()
		{
		}

		public void LoadAcb(string acbFileTitle)
		{
			this.Release();
			string path = SysAudioUtil.CriAssetPath(acbFileTitle);
			string name = SysFileUtil.PathCombine(path, acbFileTitle + ".acb");
			string aw = SysFileUtil.PathCombine(path, acbFileTitle + ".awb");
			this.acbHandle_ = CriAtomExAcb.LoadAcbFile((CriFsBinder)null, name, aw);
			// A null handle keeps isReady false and sets isError, which then stays set.
			if (this.acbHandle_ == null)
			{
				SysDebug.LogError("Failed to load acb(" + acbFileTitle + ")", new object[0]);
				this.isError_ = true;
			}
		}

		public void Release()
		{
			if (this.acbHandle_ != null)
			{
				this.acbHandle_.Dispose();
				this.acbHandle_ = null;
			}
		}

		public bool isReady
		{
			get
			{
				return this.acbHandle_ != null;
			}
		}

		public bool isError
		{
			get
			{
				return this.isError_;
			}
		}

		public bool Exists(string cueName)
		{
			return this.acbHandle_ != null && this.acbHandle_.Exists(cueName);
		}

		private CriAtomExAcb acbHandle_;

		private bool isError_;
	}
}
