/*
 * Keeps a per-title table of loaded cue sheets behind static entry points. These do nothing, or
 * answer false, while the singleton is absent, and they short-circuit when the audio player
 * reports a fatal error. The asset-bundle calls strip the directory and extension from a filename
 * and forward the title to the ACB calls. Singleton awake initializes the CRI library before
 * setting up the player. Destroy reverses that order: it releases the player and each holder
 * before finalizing the library.
 */
using System.Collections.Generic;
using System.IO;

namespace DRAROTEC
{
	public class SysAudioClipManager : SysSingletonBase<SysAudioClipManager>
	{
		public SysAudioClipManager()
		{
		}

		public static void SetupAcbFile(string acbFileTitle)
		{
			if (SysSingletonBase<SysAudioClipManager>.instance == null)
			{
				return;
			}
			if (SysAudioPlayer.fatalError)
			{
				return;
			}
			SysSingletonBase<SysAudioClipManager>.instance.SetupAcbFile_(acbFileTitle);
		}

		public static void ReleaseAcbFile(string acbFileTitle)
		{
			if (SysSingletonBase<SysAudioClipManager>.instance == null)
			{
				return;
			}
			if (SysAudioPlayer.fatalError)
			{
				return;
			}
			SysSingletonBase<SysAudioClipManager>.instance.ReleaseAcbFile_(acbFileTitle);
		}

		public static bool IsReadyAcbFile(string acbFileTitle)
		{
			// With a fatal error this reports ready, provided the singleton exists, so code
			// waiting for a cue sheet does not poll forever. Otherwise the title must be in the
			// table and its handle non-null.
			return !(SysSingletonBase<SysAudioClipManager>.instance == null) && (SysAudioPlayer.fatalError || SysSingletonBase<SysAudioClipManager>.instance.IsReadyAcbFile_(acbFileTitle));
		}

		public static bool Exists(string cueName)
		{
			return !(SysSingletonBase<SysAudioClipManager>.instance == null) && !SysAudioPlayer.fatalError && SysSingletonBase<SysAudioClipManager>.instance.Exists_(cueName);
		}

		public static void SetupAudioAssetBundle(string filename)
		{
			if (SysAudioPlayer.fatalError)
			{
				return;
			}
			SysAudioClipManager.SetupAcbFile(Path.GetFileNameWithoutExtension(filename));
		}

		public static void ReleaseAudioAssetBundle(string filename)
		{
			if (SysAudioPlayer.fatalError)
			{
				return;
			}
			SysAudioClipManager.ReleaseAcbFile(Path.GetFileNameWithoutExtension(filename));
		}

		public static bool IsDoneAudioAssetBundle(string filename)
		{
			if (SysAudioPlayer.fatalError)
			{
				return true;
			}
			// For example, a filename of "bgm/title.acb" becomes the title "title".
			string acbFileTitle = Path.GetFileNameWithoutExtension(filename);
			return SysAudioClipManager.IsReadyAcbFile(acbFileTitle);
		}

		private void SetupAcbFile_(string acbFileTitle)
		{
			// A repeated setup of the same title is ignored, so a single release removes it
			// however many setups came before.
			if (this.acbHolders_.ContainsKey(acbFileTitle))
			{
				return;
			}
			SysAudioAcbHolder sysAudioAcbHolder = new SysAudioAcbHolder();
			sysAudioAcbHolder.LoadAcb(acbFileTitle);
			// The holder is stored even if loading failed, so the title counts as set up but is
			// never ready.
			this.acbHolders_.Add(acbFileTitle, sysAudioAcbHolder);
		}

		public void ReleaseAcbFile_(string acbFileTitle)
		{
			SysAudioAcbHolder sysAudioAcbHolder;
			if (!this.acbHolders_.TryGetValue(acbFileTitle, out sysAudioAcbHolder))
			{
				return;
			}
			sysAudioAcbHolder.Release();
			this.acbHolders_.Remove(acbFileTitle);
		}

		public bool IsReadyAcbFile_(string acbFileTitle)
		{
			SysAudioAcbHolder sysAudioAcbHolder;
			return this.acbHolders_.TryGetValue(acbFileTitle, out sysAudioAcbHolder) && sysAudioAcbHolder.isReady;
		}

		public bool Exists_(string cueName)
		{
			foreach (KeyValuePair<string, SysAudioAcbHolder> keyValuePair in this.acbHolders_)
			{
				if (keyValuePair.Value.Exists(cueName))
				{
					return true;
				}
			}
			return false;
		}

		protected override void OnSingletonAwake()
		{
			CriAtomPlugin.InitializeLibrary();
			SysAudioPlayer.SetupAudioPlayer();
		}

		protected override void OnSingletonDestroy()
		{
			SysAudioPlayer.ReleaseAudioPlayer();
			foreach (KeyValuePair<string, SysAudioAcbHolder> keyValuePair in this.acbHolders_)
			{
				keyValuePair.Value.Release();
			}
			CriAtomPlugin.FinalizeLibrary();
		}

		private Dictionary<string, SysAudioAcbHolder> acbHolders_ = new Dictionary<string, SysAudioAcbHolder>();
	}
}
