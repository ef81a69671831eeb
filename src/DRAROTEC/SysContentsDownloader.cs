/*
 * Loads a JSON download list that describes content packages, indexes each listed file by file
 * name or asset folder, and then drives the per-file download statuses. LoadListFile sets the
 * request flags and runs Update at once. Update is a phase machine: phase 0 starts the list
 * download through SysDownloadManager, phase 1 waits for it and reads the saved copy, phase 100
 * parses the text with SysBuildFileInfo.CreateFromJsonText into infos_ and infoDics_, and phase
 * 200 ticks the statuses registered by AddActiveInfo. GetMatchInfo resolves asset names against
 * that index. SysBuildFileInfo also writes package lists back to JSON, and SysDownloadIdList
 * matches file names against id substrings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Linq;
using System.Text;

namespace DRAROTEC
{
	public class SysContentsDownloader : DRAROTEC.SysSingletonBase<SysContentsDownloader>
	{
		/// <summary>
		/// Scroll offset kept between onGUI_ calls so the debug list keeps its position.
		/// </summary>
		private Vector2 scrollPosition = new Vector2(0,0);

		/// <summary>
		/// Cap on how many active statuses one phase-200 pass visits, counting the ones it removes.
		/// </summary>
		private const int MAX_PROCESS = 10;

		/// <summary>
		/// Threshold for isAssetBundleFull, compared against the count kept by IncAssetBundle and
		/// DecAssetBundle.
		/// </summary>
		private const int MAX_ASSET_BUNDLE = 100;
		/// <summary>
		/// Becomes true after a list has been parsed in phase 100; LoadListFile sets it back to
		/// false while a new list is pending.
		/// </summary>
		public bool enable
		{
			get {
				return enable_;
			}
		}

		/// <summary>
		/// Request flag set by LoadListFile. Phase 0 waits for it, and phase 200 jumps back to
		/// phase 0 when it is set again.
		/// </summary>
		private bool loadListFile_ = false;

		private bool enable_ = false;

		/// <summary>
		/// Holds the list download between phases 0 and 1 and is null otherwise, which is how
		/// DumpInfo decides whether to print list progress.
		/// </summary>
		private SysDownloadRequest request_;

		/// <summary>
		/// Phase values: 0 starts a list download, 1 waits for it, 100 parses, 200 is the steady
		/// state.
		/// </summary>
		private int phase_ = 0;

		/// <summary>
		/// Chooses the BuiltinFiles or DownloadFiles base URL and decides which loaded flag is set
		/// after parsing.
		/// </summary>
		private bool builtin_ = false;

		/// <summary>
		/// Builds debug text: the list download percentage first (progress 0.5 prints "50.00%"),
		/// then each status's own dump in list order.
		/// </summary>
		public static string DumpInfo()
		{
			StringBuilder sb = new StringBuilder();
			if( instance.request_ != null )
			{
				sb.AppendFormat( "リストファイル: ダウンロード {0:F2}%\n", instance.request_.progress * 100.0f );
			}
			foreach( SysContentsDownloadStatus info in instance.infos_ )
			{
				sb.Append( info.DumpInfo() );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Snapshot of the index values. A package keyed under several asset folders appears once
		/// per key, so the array can repeat a status.
		/// </summary>
		public SysContentsDownloadStatus[] infos
		{
			get { return infoDics_.Values.ToArray(); }
		}
		/// <summary>
		/// Registers a status for phase 200 to update. It stays registered until its isActive turns
		/// false.
		/// </summary>
		public static void AddActiveInfo(DRAROTEC.SysContentsDownloadStatus status)
		{
			instance.activeInfos_.Add(status);
		}
		
		/// <summary>
		/// Copy of the localized base paths; each entry ends in "/".
		/// </summary>
		public string[] LocalzieAssetPathList
		{
			get { return mLocalzieAssetPath.ToArray(); }
			
		}
		/// <summary>
		/// Skips the load when that kind of list (builtin or download) is already loaded. Otherwise
		/// it records the version and flags and calls Update so that phase 0 (or phase 200, via its
		/// jump) starts the download in this same call.
		/// </summary>
		public void LoadListFile( string assetVersion, bool builtin )
		{
			if (builtinListLoaded_ && builtin){
				return;
			}
			if (downloadListLoaded_ && !builtin){
				return;
			}
			assetVersion_ = assetVersion;
			loadListFile_ = true;
			builtin_ = builtin;
			enable_ = false;
			Update();
		}

		/// <summary>
		/// Scans infos_ in list order and returns the first status whose file entry has exactly
		/// this name, or null. Unlike infoDics_, this also finds statuses that are not keyed by
		/// file name.
		/// </summary>
		public SysContentsDownloadStatus GetDownloadInfo( string filename )
		{
			foreach( SysContentsDownloadStatus info in infos_ )
			{
				if( info.fileInfo.filename == filename )
				{
					return info;
				}
			}
			return null;
		}

		/// <summary>
		/// Tries three keys in order. For example, "Assets/UI/Icon.png" tries
		/// "Assets_UI_Icon.unity3d", then "Icon.png", then the folder prefixes "Assets/UI" and
		/// "Assets". Returns null when nothing matches.
		/// </summary>
		public SysContentsDownloadStatus GetMatchInfo( string assetname )
		{
			string matchAssetBundleName = Path.GetFileNameWithoutExtension(assetname.Replace("/", "_")) + ".unity3d";
			string assetFileName = Path.GetFileName(assetname);
			SysContentsDownloadStatus matchStatus;
			if( infoDics_.TryGetValue( matchAssetBundleName, out matchStatus ) ){
				return matchStatus;
			}
            if (infoDics_.TryGetValue(assetFileName, out matchStatus))
            {
                return matchStatus;
            }
			// Strips one trailing segment per pass, so the deepest matching folder wins. A name
			// without "/" leaves the loop at once.
			string assetPath = assetname;
			while(true)
			{
				int lastIndex = assetPath.LastIndexOf( "/" );
				if( lastIndex < 0 ){
					break;
				}
				assetPath = assetPath.Substring(0, lastIndex);
				
				if( infoDics_.TryGetValue( assetPath, out matchStatus ) ){
					return matchStatus;
				}
				
			}
			return null;
		}

		/// <summary>
		/// Debug listing meant to run in an OnGUI context; each Begin call must stay paired with
		/// its End call.
		/// </summary>
		public void onGUI_()
		{
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			// Counts and lists only statuses whose state comes after Downloaded.
			var state2Label = infoDics_.Values.Where(p=>{return p.state > SysContentsDownloadStatus.State.Downloaded;} );
			GUILayout.Label("AssetBundle Num : " + state2Label.Count().ToString() );
			GUILayout.Space(10);
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			GUILayout.BeginVertical();
			foreach( var info in state2Label )
			{
				GUILayout.Label( info.fileInfo.filename);
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();

			GUILayout.EndScrollView();
		}

		/// <summary>
		/// Loads the build settings at start unless the build setting file is disabled.
		/// </summary>
		void Start () 
		{
			if(!DRAROTEC.SysBuildSetting.isBuildSettingFileDisable)
			{
	      		SysBuildSettingUtil.LoadBuildSetting();
	    	}
		}

		/// <summary>
		/// Releases every status and empties the lists and the index. The loaded flags and the
		/// asset bundle count are left as they are.
		/// </summary>
		protected override void OnSingletonDestroy ()
		{
			foreach( SysContentsDownloadStatus downloadInfo in infos_ )
			{
				downloadInfo.OnDestroy();
			}
			infos_.Clear();
			infoDics_.Clear();
			mLocalzieAssetPath.Clear();
		}

		/// <summary>
		/// Each call resumes at phase_. The goto jumps let one call run from download completion
		/// through parsing into the phase-200 updates.
		/// </summary>
		void Update ()
		{
			switch(phase_)
			{
			case 0:
				// Reached by goto from phase 200 with phase_ still 200, so it has to be reset
				// here.
				phase_ = 0;
				if( loadListFile_ == false )
				{
					return;
				}
				// Downloads the version-named list into a fixed local file without decompression.
				// The phase then advances without waiting; phase 1 does the waiting.
				request_ = SysDownloadManager.StartDownload(
					DRAROTEC.SysFileUtil.PathCombine( getDownloadUrl_( builtin_ ), "DownloadList/" + assetVersion_ + ".txt" ),
					DRAROTEC.SysFileUtil.PathCombine( DRAROTEC.SysBuildSettingUtil.installTargetPath, "DownloadList.txt" ), false );
				++phase_;
				break;
			case 1:
				// Stays in phase 1 until the request reports done.
				if( request_.isDone == false )
				{
					break;
				}
				request_ = null;

				// Reads the whole local copy written by the download into text_ for phase 100.
				using( StreamReader reader = new StreamReader( DRAROTEC.SysFileUtil.PathCombine( DRAROTEC.SysBuildSettingUtil.installTargetPath, "DownloadList.txt" ) ) )
				{
					text_ = reader.ReadToEnd();
				}

				goto case 100;
			case 100:
				phase_ = 100;
				
				// Parses with Japanese, so paths flagged Localize are rewritten for that language.
				DRAROTEC.SysBuildFileInfo bfInfo = DRAROTEC.SysBuildFileInfo.CreateFromJsonText( text_, SysLanguage.Japanese );
				// If the parse gives null, nothing is indexed, yet the list still counts as loaded
				// and enable becomes true.
				if( bfInfo != null )
				{
					foreach( SysContentsDownloadInfo data in bfInfo.downloadInfos )
					{
						// SingleFile packages record their LangAssets folders as localized paths
						// here, because below they are keyed by file name rather than by folder.
						if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.SingleFile )
						{
							foreach( string singleLocalizeInfo in data.assetFolders )
							{
								if( singleLocalizeInfo.Contains( "/LangAssets" ) )
								{
									AddLocalzieAssetPath( ReplaceBasePath( singleLocalizeInfo ) );
								}
							}
						}
						// Each file of each package becomes one status in infos_, whether or not
						// it also gets an index key.
						foreach( SysContentsDownloadFileInfo fileInfo in data.fileInfos )
						{
							SysContentsDownloadStatus status = new SysContentsDownloadStatus()
							{
								downloadInfo = data,
								fileInfo = fileInfo,
							};
							infos_.Add( status );
							// SingleFile and RawFile statuses are keyed by file name. The other
							// types are keyed under every asset folder. Dictionary.Add throws on a
							// repeated key, which also covers keys already added by an earlier
							// list. StreamedScene packages get their names in sceneNames and have
							// empty assetFolders, so their files get no key.
							if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.SingleFile || data.type == DRAROTEC.SysContentsDownloadInfo.Type.RawFile )
							{
								infoDics_.Add( fileInfo.filename, status );
							}else{
								foreach( var assetfolders in status.downloadInfo.assetFolders )
								{
									if( assetfolders.Contains( "/LangAssets" ) )
									{
										AddLocalzieAssetPath( ReplaceBasePath( assetfolders ) );
									}
									infoDics_.Add( assetfolders, status );
								}
							}
						}
					}
				}
				// Builtin and download lists are tracked separately, so each kind loads at most
				// once through LoadListFile.
				enable_ = true;
				loadListFile_ = false;
				if (builtin_){
					builtinListLoaded_ = true;
				} else {
					downloadListLoaded_ = true;
				}
				goto case 200;
			case 200:
				phase_ = 200;

				// A new request restarts at phase 0, and entries from earlier lists stay indexed.
				if( loadListFile_ )
				{
					goto case 0;
				}

				// i advances only when the entry stays; RemoveAt shifts the next entry into i.
				// Each call restarts at index 0, so entries past the first MAX_PROCESS are reached
				// only as earlier ones finish and are removed.
				int count = 0;
				for( int i = 0; i < activeInfos_.Count; )
				{
					++count;
					
					activeInfos_[i].Update();
					if( activeInfos_[i].isActive )
					{
						++i;
					}
					else
					{
						activeInfos_.RemoveAt(i);
					}

					if( count >= MAX_PROCESS )
					{
						break;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Reports full when no instance exists; otherwise it is full at 100 or more.
		/// </summary>
		public static bool isAssetBundleFull
		{
			get
			{
				if (SysSingletonBase<SysContentsDownloader>.instance == null)
				{
					return true;
				}
				return SysSingletonBase<SysContentsDownloader>.instance.numAssetBundle_ >= MAX_ASSET_BUNDLE;
			}
		}
		
		/// <summary>
		/// Does nothing without an instance; callers pair it with DecAssetBundle to keep the count
		/// balanced.
		/// </summary>
		public static void IncAssetBundle()
		{
			if (SysSingletonBase<SysContentsDownloader>.instance != null)
			{
				++SysSingletonBase<SysContentsDownloader>.instance.numAssetBundle_;
			}
		}
		
		public static void DecAssetBundle()
		{
			if (SysSingletonBase<SysContentsDownloader>.instance != null)
			{
				--SysSingletonBase<SysContentsDownloader>.instance.numAssetBundle_;
			}
		}

		private bool builtinListLoaded_ = false;
		private bool downloadListLoaded_ = false;
		private int numAssetBundle_ = 0;
		/// <summary>
		/// Every status in list order, including the ones without an index key.
		/// </summary>
		private List<SysContentsDownloadStatus> infos_ = new List<SysContentsDownloadStatus>();
		private List<SysContentsDownloadStatus> activeInfos_ = new List<SysContentsDownloadStatus>();
		/// <summary>
		/// Lookup from bundle file name, file name or asset folder to status, used by GetMatchInfo.
		/// </summary>
		private Dictionary<string, SysContentsDownloadStatus> infoDics_ = new Dictionary<string, SysContentsDownloadStatus>();
		private string assetVersion_;
		/// <summary>
		/// List text, kept from phase 1 until phase 100 parses it.
		/// </summary>
		private string text_;
		/// <summary>
		/// Splits the hash after two characters into a subfolder: "ab12cd" becomes ".../ab/12cd". A
		/// hash shorter than two characters makes Substring throw.
		/// </summary>
		public static string getDownloadUrl_( string hash, bool builtin ){
			string url = hash.Substring( 0, 2 ) + "/" + hash.Substring( 2 );
			return DRAROTEC.SysFileUtil.PathCombine( getDownloadUrl_(builtin), url );
		}
		/// <summary>
		/// Builtin files, or any file when loading from StreamingAssets, come from the streaming
		/// assets path. Otherwise the URL is the server plus the folder, the target path, the ROM
		/// version and the asset version.
		/// </summary>
		public static string getDownloadUrl_(bool builtin){
			string downloaddir = builtin ? "BuiltinFiles" : "DownloadFiles";

			if (builtin || DRAROTEC.SysBuildSetting.loadFrom == DRAROTEC.SysBuildSetting.LoadFrom.StreamingAssets) {
				return DRAROTEC.SysFileUtil.PathCombine( getStreamingAssetsUrl_(), downloaddir );

			} else {
				return DRAROTEC.SysFileUtil.PathCombine( DRAROTEC.SysBuildSetting.downloadServer, downloaddir ) + "/" + getTargetPath_() + "/" + DRAROTEC.SysBuildSetting.romVersion + "/" + DRAROTEC.SysBuildSetting.assetVersion;
			}
		}
		
		public static string getStreamingAssetsUrl_()
		{
			return CriWare.streamingAssetsPath;
		}

		public static string getTargetPath_()
		{
			return "Android";
		}
		
		/// <summary>
		/// Stores the path with a trailing "/" and ignores repeats; for example, "Assets/Lang" is
		/// stored as "Assets/Lang/".
		/// </summary>
		private void AddLocalzieAssetPath( string path )
		{
			var path_ = path + "/";
			if( mLocalzieAssetPath.Contains( path_ ) == false )
			{
				mLocalzieAssetPath.Add( path_ );
			}
		}
		
		/// <summary>
		/// Removes every occurrence of "/LangAssets/" followed by the current language's bundle
		/// path segment.
		/// </summary>
		private static string ReplaceBasePath( string path )
		{
			string replacepath = "/LangAssets/" + DRAROTEC.SysLanguageUtil.GetAssetBundlePath();
			return path.Replace( replacepath, string.Empty );
		}
		
		private List<string>		mLocalzieAssetPath      = new List<string>();
		
	}
	
	/// <summary>
	/// Maps list names to id substrings read from a JSON object whose values are arrays of strings.
	/// </summary>
	public class SysDownloadIdList
	{
		
		private Dictionary<string, List<string>> idList_ = new Dictionary<string, List<string>>();
		
		/// <summary>
		/// A repeated key overwrites the earlier array.
		/// </summary>
		public static SysDownloadIdList CreateFromJsonText( string jsonText )
		{
			SysDownloadIdList ret = new SysDownloadIdList();
			
			SysJsonData jsonData = SysJsonParser.MakeJsonData( jsonText );
			foreach( KeyValuePair<string, SysJsonData> kv in jsonData.dictionary )
			{
				List<string> idArray = new List<string>();
				foreach( SysJsonData data in kv.Value.list )
				{
					idArray.Add( (string)data ); 
				}
				ret.idList_[kv.Key] = idArray;
			}
			return ret;
		}
		
		/// <summary>
		/// Returns false for an unknown list name. Otherwise it returns true when the file name
		/// contains any id as a substring; for example, id "001" matches "chara_0012.unity3d".
		/// </summary>
		public bool Match( string fileName, string idList )
		{
			List<string> strs;
			if( idList_.TryGetValue( idList, out strs ) == false )
			{
				return false;
			}
			foreach( string str in strs )
			{
				if( fileName.Contains( str ) )
				{
					return true;
				}
			}
			return false;
		}
		
	}
	
	public class SysContentsDownloadFileInfo
	{
		
		public string filename;
		
		public string md5;
		
	}
	
	/// <summary>
	/// One package from the list, with its type, its folder or scene names, flags, and its files
	/// with their MD5 values.
	/// </summary>
	public class SysContentsDownloadInfo
	{
		
		public enum Type
		{
			AssetFolder,
			StreamedScene,
			SingleFile,
			RawFile,
		}
		
		public DRAROTEC.SysContentsDownloadInfo.Type type;
		
		public List<string> assetFolders = new List<string>();
		
		public List<string> sceneNames = new List<string>();
		
		public string filename;
		
		public bool firstPass;
		
		public bool secondPass;
		
		public bool builtin;
		
		public string fileMatch;

		public string idList;

		public string category;

		public bool ignoreDependencies;

		public bool builtinTutorial;

		public List<DRAROTEC.SysContentsDownloadFileInfo> fileInfos = new List<DRAROTEC.SysContentsDownloadFileInfo>();
		
	}
	
	public class SysBuildFileInfo
	{
		
		public List<DRAROTEC.SysContentsDownloadInfo> downloadInfos = new List<DRAROTEC.SysContentsDownloadInfo>();

		public List<string> scenes = new List<string>();

		/// <summary>
		/// Orders packages by package file name, so parsed lists come out in a stable order.
		/// </summary>
		public void Sort()
		{
			downloadInfos.Sort( delegate( DRAROTEC.SysContentsDownloadInfo a, DRAROTEC.SysContentsDownloadInfo b )
			{
				return string.Compare( a.filename, b.filename );
			} );
		}

		/// <summary>
		/// Reads "Scenes" and "Datas". An unrecognised Type string leaves the default type,
		/// AssetFolder, with no folders, while the shared fields and FileInfo are still read.
		/// </summary>
		public static DRAROTEC.SysBuildFileInfo CreateFromJsonText( string jsonText, SysLanguage language = SysLanguage.Japanese )
		{
			DRAROTEC.SysBuildFileInfo ret = new DRAROTEC.SysBuildFileInfo();
			SysJsonData jsonData = SysJsonParser.MakeJsonData( jsonText );
			foreach( SysJsonData data in jsonData["Scenes"].list )
			{
				ret.scenes.Add( data.stringValue );
			}
			foreach( SysJsonData data in jsonData["Datas"].list )
			{
				DRAROTEC.SysContentsDownloadInfo downloadData = new DRAROTEC.SysContentsDownloadInfo();
				string build_type = data["Type"].stringValue;
				string localizePath = string.Empty;
				// Decides whether ConvertLangAssetsPath rewrites this package's paths for the
				// language.
				bool isLocalize = data["Localize"].boolValue;	// 言語ファイルフラグ
				if( build_type == DRAROTEC.SysContentsDownloadInfo.Type.AssetFolder.ToString() ){		// アセットフォルダ
					downloadData.type = DRAROTEC.SysContentsDownloadInfo.Type.AssetFolder;
					var ret_data = data["AssetFolder"].list;
					for( int i = 0; i < ret_data.Count; ++ i )
					{
						// LangAssets 以下のファイル名を変える。
						localizePath = ConvertLangAssetsPath( ret_data[i].stringValue, isLocalize, language );
						downloadData.assetFolders.Add(localizePath);
					}
				}
				else if( build_type == DRAROTEC.SysContentsDownloadInfo.Type.StreamedScene.ToString()  )		// ステージアセットシーン
				{
					downloadData.type = DRAROTEC.SysContentsDownloadInfo.Type.StreamedScene;
					var ret_data = data["SceneNames"].list;
					for( int i = 0; i < ret_data.Count; ++ i )
					{
						// LangAssets 以下のファイル名を変える。
						localizePath = ConvertLangAssetsPath( ret_data[i].stringValue, isLocalize, language );
						downloadData.sceneNames.Add(localizePath);
					}
				}
				else if( build_type == DRAROTEC.SysContentsDownloadInfo.Type.SingleFile.ToString()  )		// 単一ファイル
				{
					downloadData.type = DRAROTEC.SysContentsDownloadInfo.Type.SingleFile;
					var ret_data = data["AssetFolder"].list;
					for( int i = 0; i < ret_data.Count; ++ i )
					{
						// LangAssets 以下のファイル名を変える。
						localizePath = ConvertLangAssetsPath( ret_data[i].stringValue, isLocalize, language );
						downloadData.assetFolders.Add(localizePath);
					}
				}
				else if( build_type == DRAROTEC.SysContentsDownloadInfo.Type.RawFile.ToString()  )		// 画像などの一般的なファイル
				{
					downloadData.type = DRAROTEC.SysContentsDownloadInfo.Type.RawFile;
					var ret_data = data["AssetFolder"].list;
					for( int i = 0; i < ret_data.Count; ++ i )
					{
						// LangAssets 以下のファイル名を変える。
						localizePath = ConvertLangAssetsPath( ret_data[i].stringValue, isLocalize, language );
						downloadData.assetFolders.Add(localizePath);
					}
				}
				downloadData.filename = data["Filename"].stringValue;
				downloadData.firstPass = data["FirstPass"].boolValue;
				downloadData.secondPass = data["SecondPass"].boolValue;
				downloadData.builtin = data["Builtin"].boolValue;
				downloadData.fileMatch = data["FileMatch"].stringValue;
				downloadData.category = data["Category"].stringValue;
				downloadData.idList = data["IDList"].stringValue;
				downloadData.ignoreDependencies = data["IgnoreDependencies"].boolValue;
				downloadData.builtinTutorial = data["BuiltinTutorial"].boolValue;
				foreach( SysJsonData fileInfo in data["FileInfo"].list )
				{
					downloadData.fileInfos.Add( new DRAROTEC.SysContentsDownloadFileInfo()
						{
							filename = fileInfo["Filename"].stringValue,
							md5 = fileInfo["MD5"].stringValue,
						}
					);
				}
				ret.downloadInfos.Add( downloadData );
			}
			// Sorting after the parse means downloadInfos is not in the source JSON order.
			ret.Sort();
			return ret;
		}

		/// <summary>
		/// Serializes the given packages, or all of them when none are given. Scenes are written
		/// only when file info is left out, so the builtin and download lists carry no scenes.
		/// </summary>
		public string ToJsonText( bool containsFileInfo, List<DRAROTEC.SysContentsDownloadInfo> infos = null )
		{
			if( infos == null )
			{
				infos = downloadInfos;
			}
			SysJsonData jsonData = new SysJsonData();
			foreach( DRAROTEC.SysContentsDownloadInfo data in infos )
			{
				SysJsonData datas = new SysJsonData();
				if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.AssetFolder )
				{
					datas[ "Type" ] = DRAROTEC.SysContentsDownloadInfo.Type.AssetFolder.ToString();
					foreach( string assetFolder in data.assetFolders )
					{
						datas[ "AssetFolder" ].Add( assetFolder );
					}
				}
				if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.StreamedScene )
				{
					datas[ "Type" ] = DRAROTEC.SysContentsDownloadInfo.Type.StreamedScene.ToString();
					foreach( string sceneName in data.sceneNames )
					{
						datas[ "SceneNames" ].Add( sceneName );
					}
				}
				if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.SingleFile )
				{
					datas[ "Type" ] = DRAROTEC.SysContentsDownloadInfo.Type.SingleFile.ToString();
					foreach( string sceneName in data.assetFolders )
					{
						datas[ "AssetFolder" ].Add( sceneName );
					}
				}
				if( data.type == DRAROTEC.SysContentsDownloadInfo.Type.RawFile )
				{
					datas[ "Type" ] = DRAROTEC.SysContentsDownloadInfo.Type.RawFile.ToString();
					foreach( string sceneName in data.assetFolders )
					{
						datas[ "AssetFolder" ].Add( sceneName );
					}
				}
				datas[ "Filename" ].stringValue = data.filename;
				datas[ "FirstPass" ].boolValue = data.firstPass;
				datas[ "SecondPass" ].boolValue = data.secondPass;
				datas[ "Builtin" ].boolValue = data.builtin;
				datas[ "FileMatch" ].stringValue = data.fileMatch;
				datas[ "Category" ].stringValue = data.category;
				datas[ "IgnoreDependencies" ].boolValue = data.ignoreDependencies;
				datas[ "BuiltinTutorial" ].boolValue = data.builtinTutorial;
				// File entries are included only on request, as a Filename/MD5 object each.
				if( containsFileInfo )
				{
					foreach( DRAROTEC.SysContentsDownloadFileInfo fileInfo in data.fileInfos )
					{
						datas[ "FileInfo" ].Add(
							SysJsonData.CreateDictionary()
								.Add( "Filename", fileInfo.filename )
								.Add( "MD5", fileInfo.md5 ) );
					}
				}
				jsonData[ "Datas" ].Add(datas);
			}
			if( containsFileInfo == false )
			{
				foreach( string scene in scenes )
				{
					jsonData[ "Scenes" ].Add( scene );
				}
			}
			return SysJsonParser.MakeString( jsonData, true, true );
		}

		public string CreateBuiltinFileList()
		{
			// Only packages flagged builtin, with their files.
			return ToJsonText( true, downloadInfos.FindAll( delegate(DRAROTEC.SysContentsDownloadInfo p) { return p.builtin == true; } ) );
		}

		public string CreateDownloadFileList()
		{
			// Only packages not flagged builtin, with their files.
			return ToJsonText( true, downloadInfos.FindAll( delegate(DRAROTEC.SysContentsDownloadInfo p) { return p.builtin == false; } ) );
		}
		
		/// <summary>
		/// Returns the path unchanged unless the package's Localize flag is set.
		/// </summary>
		private static string ConvertLangAssetsPath( string path, bool isChange, SysLanguage language )
		{
			if( isChange == false )
			{
				return path;
			}
			return SysLanguageUtil.ReplaceResourcePath( path, language, false );
		}
	}


}
