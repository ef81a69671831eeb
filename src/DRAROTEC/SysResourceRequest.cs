using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// リソースの読み込み要求.
	/// One request per path is shared through SysResourceRequestPool: each Load counts a
	/// reference and each UnloadAsset drops one. With asset bundles the request keeps a reference
	/// on the bundle holding the path, so the downloader fetches and opens it; it advances each
	/// time its state is asked.
	/// </summary>
	public class SysResourceRequest
	{
		string path_;
		SysResourceLoadType loadType_;
		SysContentsDownloadStatus status_;
		Object asset_;
		bool isLoaded_;
		bool isError_;
		int refCount_;

		public SysResourceRequest(string path, SysResourceLoadType loadType)
		{
			path_ = path;
			loadType_ = loadType;
		}

		public int refCount
		{
			get{ return refCount_; }
			set{ refCount_ = value; }
		}

		/// <summary>
		/// 読み込み完了(成功). A failed request is never done; see isError.
		/// </summary>
		public bool isDone
		{
			get{ update_(); return isLoaded_; }
		}

		/// <summary>
		/// 読み込み中.
		/// </summary>
		public bool isBusy
		{
			get{ update_(); return !isLoaded_ && !isError_; }
		}

		public bool isError
		{
			get{ update_(); return isError_; }
		}

		public Object asset
		{
			get{ update_(); return asset_; }
		}

		public GameObject prefab
		{
			get{ return asset as GameObject; }
		}

		/// <summary>
		/// 参照をひとつ外す. The asset stays cached until SysResourceRequestPool.GarbageCollect.
		/// </summary>
		public void UnloadAsset()
		{
			--refCount_;
		}

		/// <summary>
		/// Drops the asset and the hold on its bundle; called by the pool for unreferenced requests.
		/// </summary>
		public void Release()
		{
			if (status_ != null)
			{
				status_.refCount -= 1;
				status_ = null;
			}
			asset_ = null;
			isLoaded_ = false;
		}

		void update_()
		{
			if (isLoaded_ || isError_)
			{
				return;
			}
			// アセットバンドルを使わない時は直接読む
			if (SysBuildSetting.isAssetBundleDisable)
			{
				setAsset_(Resources.Load(path_));
				return;
			}
			if (status_ == null)
			{
				SysContentsDownloader downloader = SysSingletonBase<SysContentsDownloader>.instance;
				status_ = downloader != null ? downloader.GetMatchInfo(path_) : null;
				if (status_ == null)
				{
					SysDebug.LogError("[Resource] Not found. {0}", path_);
					isError_ = true;
					return;
				}
				status_.refCount += 1;
				// 即時読み込みは作成済み(ダウンロード済み)のバンドルならその場で開く
				if (loadType_ == SysResourceLoadType.Immediate)
				{
					status_.Update();
				}
			}
			if (status_.state != SysContentsDownloadStatus.State.Created)
			{
				return;
			}
			setAsset_(status_.assetBundle != null ? status_.assetBundle.Load(path_) : null);
		}

		void setAsset_(Object asset)
		{
			asset_ = asset;
			isLoaded_ = asset != null;
			isError_ = asset == null;
		}
	}
}
