/*
 * Drives one downloadable content file through a state machine that downloads it to the install
 * path and, for bundle types, opens it as an AssetBundle while something still wants it. Changing
 * requestDownload, requestCreate or refCount marks the object active and registers it with
 * SysContentsDownloader.AddActiveInfo, and each Update call then advances the state. Cases chain
 * with goto case, so one call can run several steps, and each case first records its own state so
 * the switch resumes from there on the next call. Open bundles are counted through
 * SysContentsDownloader.IncAssetBundle and DecAssetBundle, and no new bundle is opened while
 * isAssetBundleFull is true.
 */
using System;
using UnityEngine;

namespace DRAROTEC
{
	/**
	 * コンテンツダウンロード情報.
	 */
	public class SysContentsDownloadStatus
	{
		// ----- public variable -----
		public SysContentsDownloadInfo downloadInfo = null;	// ダウンロード情報.
		public SysContentsDownloadFileInfo fileInfo = null;	// ファイル情報.
		public State state = State.None;			// ステータス.
		public SysDownloadRequest request = null;	// リクエスト.
		public AssetBundle assetBundle = null;		// アセットバンドル.

		public bool requestDownload {	// ダウンロード要求.
			get { return requestDownload_; }
			set {
				// The setter acts only on a real change: assigning the value it already holds
				// neither marks the object active nor registers it again.
				if ( value != requestDownload_ ) {
					requestDownload_ = value;
					isActive_ = true;
					SysContentsDownloader.AddActiveInfo ( this );
				}
			}
		}
		public bool requestCreate {		// 作成する
			get { return requestCreate_; }
			set {
				if ( value != requestCreate_ ) {
					requestCreate_ = value;
					isActive_ = true;
					SysContentsDownloader.AddActiveInfo ( this );
				}
			}
		}
		/// <summary>
		/// Passed to StartDownload on every download; Update sets it to true after a bundle fails
		/// to open, so the next download is forced.
		/// </summary>
		public bool forceDownload {		// 強制ダウンロード
			set; get;
		}
		public int refCount {			// 参照カウント.
			get { return refCount_; }
			set {
				// In Update, any count above zero counts as a request, and a count of zero or less
				// lets the Created state unload the bundle.
				if ( value != refCount_ ) {
					refCount_ = value;
					isActive_ = true;
					SysContentsDownloader.AddActiveInfo ( this );
				}
			}
		}

		/// <summary>
		/// Read-only: it is set by the three setters and cleared when Update reaches a resting
		/// point (None with no request, Downloaded or Created).
		/// </summary>
		public bool isActive {			// アクティブフラグ.
			get { return isActive_; }
		}

		// ----- private variable -----
		private bool requestDownload_ = false;	// ダウンロード要求.
		private bool requestCreate_ = false;	// 作成する
		private int refCount_ = 0;				// 参照カウント.
		private bool isActive_ = false;			// アクティブフラグ.
		private SysFileDecodeTask decodeTask_ = null;
		/// <summary>
		/// A pending CreateFromMemory request was already counted by IncAssetBundle in the
		/// Decompress case, so OnDestroy decrements the count for it as well.
		/// </summary>
		private AssetBundleCreateRequest decodeRequest_ = null;

		// ----- public method -----
		/**
		 * デバック情報.
		 */
		public string DumpInfo ()
		{
			var sb = new System.Text.StringBuilder ();
			// Returns an empty string unless the state is Downloading.
			if ( state == State.Downloading ) {
				sb.AppendFormat ( "{0}", fileInfo.filename );
				if ( request.decompress ) {
					sb.AppendFormat ( " 圧縮展開中...\n" );
				} else {
					// 例: data1.unity 15.35%
					sb.AppendFormat ( " ダウンロード: {0:F2}%\n", request.progress*100f );
				}
			}
			return sb.ToString ();
		}

		/**
		 * 破棄.
		 */
		public void OnDestroy ()
		{
			// Unload(false) releases the bundle but leaves assets already loaded from it alive,
			// and the shared bundle count is decremented to match.
			if ( assetBundle != null ) {
				assetBundle.Unload ( false );
				assetBundle = null;
				SysContentsDownloader.DecAssetBundle ();
			}
			if ( decodeRequest_ != null ) {
				decodeRequest_ = null;
				SysContentsDownloader.DecAssetBundle ();
			}
		}

		/**
		 * ファイル読みこみ済判定.
		 * @return	trueであれば読みこみ済み.
		 */
		public bool IsFileLoaded ()
		{
			// The check uses the installed file path and the expected md5 from fileInfo.
			return SysDownloader.IsFileLoaded( 
				SysFileUtil.PathCombine( SysBuildSettingUtil.installTargetPath, fileInfo.filename ),
				fileInfo.md5
			);
		}
		/**
		 * 更新.
		 */
		public void Update ()
		{
			switch ( state ) {
			case State.None:
				// ダウンロード要求があれば処理する.
				state = State.None;
				// With no download request, no create request and a reference count of zero, the
				// object stays in None and goes inactive.
				if ( requestDownload || requestCreate || refCount > 0 ) {
					// Every type except RawFile is downloaded as compressed data; the flag is
					// passed to StartDownload.
					bool compress = downloadInfo.type != SysContentsDownloadInfo.Type.RawFile;

					// ダウンロード寄りABはリスト掲載時のファイル名に.unity3dをつける鬼仕様だったため
					// サーバーから取得するファイル名だけこれに変更
					var filename = this.fileInfo.filename;
					var installfilename = this.fileInfo.filename;
					// Only the server-side name changes: for example "stage.unity3d" is fetched as
					// "stage.unity3dx", but it is still installed as "stage.unity3d".
					if ( compress ) {
						// 圧縮にかける場合だけ.unity3dx
						filename = System.IO.Path.GetFileNameWithoutExtension(filename) + ".unity3dx";
					}
					// The source URL comes from getDownloadUrl_ for this file's md5 and builtin
					// flag; the destination is installTargetPath plus the original file name.
					request = SysDownloadManager.StartDownload(
					        SysFileUtil.PathCombine( SysContentsDownloader.getDownloadUrl_ ( fileInfo.md5 ,downloadInfo.builtin ), filename ),
					        SysFileUtil.PathCombine( SysBuildSettingUtil.installTargetPath , installfilename ),
					        compress, fileInfo.md5, forceDownload );
					// Jumps straight into Downloading so the new request gets its first Update in
					// this same call.
					goto case State.Downloading;
				} else {
					isActive_ = false;
				}
				break;
			case State.Downloading:
				state = State.Downloading;
				request.Update ();
				// The finished request is dropped, and the Downloaded step runs in the same call.
				if ( request.isDone ) {
					request = null;
					goto case State.Downloaded;
				}
				break;
			case State.Downloaded:
				state = State.Downloaded;
				// Clears the active flag; if the bundle is not wanted or the bundle limit is full,
				// the state stays Downloaded.
				isActive_ = false;

				// RawFile の場合は Created と同じ
				if ( downloadInfo.type == SysContentsDownloadInfo.Type.RawFile ) {
					state = State.Created;
					return;
				}

				// A bundle is opened only when something asks for it and the shared limit still
				// has room.
				if ( ( requestCreate || refCount > 0 ) && !SysContentsDownloader.isAssetBundleFull ) {
					assetBundle = AssetBundle.CreateFromFile ( SysFileUtil.PathCombine( SysBuildSettingUtil.installTargetPath, fileInfo.filename ) );
					// A null result sends the object back to None with forceDownload set, so the
					// same call starts a forced re-download.
					if ( assetBundle == null ) {
						SysDebug.Log( "[AssetBundle] CreateFromFile Fail. {0}", SysFileUtil.PathCombine( SysBuildSettingUtil.installTargetPath, fileInfo.filename ) );
						// 壊れたファイルがあったらCreateFromFileでnullが帰ってくることがあるので、再ダウンロードごり押しで取り返しに行きます
						forceDownload = true;
						isActive_ = true;
						goto case State.None;
					} else {
						// The shared count goes up only when the bundle actually opened.
						SysContentsDownloader.IncAssetBundle ();
					}
					state = State.Created;
					isActive_ = false;
				}
				break;
			case State.Decompress:
				state = State.Decompress;
				// ロード完了待ち.
				if ( !decodeTask_.isDone ) break;

				// Even after decoding has finished, the state stays Decompress until the bundle
				// limit has room again.
				if ( SysContentsDownloader.isAssetBundleFull ) break;

				SysContentsDownloader.IncAssetBundle ();
				// アセットバンドル作成.
				decodeRequest_ = AssetBundle.CreateFromMemory ( decodeTask_.bytes );
				decodeTask_ = null;
				goto case State.Decompress2;
			case State.Decompress2:
				state = State.Decompress2;
				if ( !decodeRequest_.isDone ) break;
				// アセットバンドルを取得.
				assetBundle = decodeRequest_.assetBundle;
				decodeRequest_ = null;
				// The finished bundle is handed to Created, which may unload it at once if nothing
				// wants it any more.
				goto case State.Created;
			case State.Created:
				state = State.Created;
				isActive_ = false;

				// RawFile の場合は何もしない
				if ( downloadInfo.type == SysContentsDownloadInfo.Type.RawFile ) {
					break;
				}

				// Once nothing wants the bundle, it is unloaded and the state drops back to
				// Downloaded, so a later request reopens the file from disk without downloading it
				// again.
				if ( !requestCreate && refCount <= 0 ) {
					if ( assetBundle != null ) {
						assetBundle.Unload ( false );
						SysContentsDownloader.DecAssetBundle ();
						assetBundle = null;
					}
					state = State.Downloaded;
				}
				break;
			}
		}

		// ----- enum -----
		/**
		 * ステータス.
		 */
		public enum State
		{
			None,		// 何もやってない.
			Downloading,// ダウンロード中.
			Downloaded, // 落ちてきた.
			Decompress, // 圧縮解凍中.
			Decompress2,// 圧縮解凍中.
			Created,	// AssetBundle作成済.
		}
	} // SysContentsDownloadStatus
} // DRAROTEC
