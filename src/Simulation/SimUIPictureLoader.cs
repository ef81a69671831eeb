/*
 * Shows a picture fetched from the download server on a UITexture, keeping _defaultTexture up
 * while the file loads and when the download fails. LoadPicture stores the name and hash, clears
 * the old texture and restarts a two-phase loop in UpdateLoading: phase 0 starts a
 * SysDownloadManager request, and phase 1 waits until the request is no longer busy, then decodes
 * the saved file into a new Texture2D. UpdateLoading must be called again until isBusy turns
 * false. Awake registers a SimPictureLoaderUpdator for this component with SimResourceLoadManager,
 * and OnDestroy unregisters it and frees the texture.
 */
using UnityEngine;
using DRAROTEC;
using System.IO;

namespace Simulation
{
	public class SimUIPictureLoader : MonoBehaviour
	{
		#region local variables
		/// 拒否の状態.
		bool
			resisted_ = false;

		/// フェーズ番号.
		int
			phase_ = 0;

		/// 要求.
		SysDownloadRequest
			request_ = null;

		/// 作ったテクスチャ.
		Texture2D
			tex2d_ = null;

		/// リソース読込オブジェクト.
		SimPictureLoaderUpdator
			updator_ = null;
		#endregion

		#region editor properties
		// テクスチャ.
		[SerializeField]
		private UITexture
			_texture = null;
		/// テクスチャ.
		public UITexture texture
		{
			// Falls back to the UITexture on the same GameObject when none is assigned, and caches
			// it.
			get { return _texture ?? (_texture = GetComponent<UITexture>()); }
		}

		/// デフォルトテクスチャ.
		[SerializeField]
		private Texture2D
			_defaultTexture = null;

		/// ファイル名.
		[SerializeField]
		private string
			_filename = "";

		[SerializeField]
		private string
			_hash = "";
		#endregion

		#region public properties
		#region 状態関係
		public bool isBusy { get { return (request_ != null); } }
		#endregion
		#endregion

		#region public functions
		#region 通常設定、リソース読み込み関係
		/// 画像読込.
		public void LoadPicture(string filename, string hash)
		{
			_filename = filename;
			_hash = hash;
			updateTexture_();
		}

		// Src path.
		public string srcPath {
			get { return SysFileUtil.PathCombine(SysBuildSetting.downloadServer, "Banner/") + _filename;}
		}
		
		// Dest path.
		public string destPath {
			get { return SysFileUtil.PathCombine(SysBuildSettingUtil.installTargetPath, _filename); }
		}

		/// テクスチャ更新.
		void updateTexture_()
		{
			phase_ = 0;
			request_ = null;
			texture.mainTexture = _defaultTexture;
			releaseTexture_();
			UpdateLoading();
		}

		/// <summary>
		/// Phase reaches 2 after one result, and from then on calls do nothing until LoadPicture
		/// resets it to 0.
		/// </summary>
		public void UpdateLoading ()
		{
			switch (phase_) {
			case 0:
				// An empty _filename keeps the loop parked at phase 0.
				if (_filename.IsNullOrEmpty()) break;
				request_ = SysDownloadManager.StartDownload (srcPath, destPath, false, _hash);
				phase_++;
				break;

			case 1:
				if (request_.isBusy) break;

				if (request_.isDone) {
					byte[] data;
					readFile_ (destPath, out data);
					// The 4x4 size is only a starting size; LoadImage resizes the texture to the
					// decoded image.
					tex2d_ = new Texture2D(4, 4, TextureFormat.ARGB32, false, false);
					tex2d_.LoadImage(data);
					tex2d_.filterMode = FilterMode.Bilinear;

					texture.mainTexture = tex2d_;
					data = null;
				}
				else texture.mainTexture = _defaultTexture;
				request_ = null;
				phase_++;
				break;
			}
		}
		
		/// ファイルの読込.
		static bool readFile_(string filename, out byte[] data)
		{
			// data stays null when opening or reading throws; the exception is logged and false is
			// returned.
			data = null;
			try {
				using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read)) {
					data = new byte[file.Length];
					file.Read(data, 0, data.Length);						
					file.Close();
				}
			}
			catch (System.Exception e) {
				SysDebug.Log(string.Format("Exception raised!Source :{0} Message :{1} ",e.Source,e.Message));
				return false;
			}
			return true;
		}

		/// 保持テクスチャの削除.
		void releaseTexture_()
		{
			if (tex2d_ != null)	{
				// Textures built at runtime are not reclaimed by the garbage collector, so the
				// previous one is destroyed explicitly before it is replaced and on teardown.
				Destroy(tex2d_);
				tex2d_ = null;
			}
		}
		#endregion
		#endregion
		
		#region Unity functions
		void Awake()
		{
			if(updator_ == null) {
				updator_ = new SimPictureLoaderUpdator(this);
				SimResourceLoadManager.RegistPictureLoader(updator_);
			}
		}

		void OnDestroy()
		{
			if(updator_ != null) {
				SimResourceLoadManager.UnRegistPictureLoader(updator_);
				updator_ = null;
			}
			releaseTexture_();
		}
		#endregion
	}
}
