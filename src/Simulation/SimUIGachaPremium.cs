/*
 * Builds and plays a premium gacha cell. Setup puts the panel and clipping camera on a culling
 * layer, creates the frame and one hidden lineup per banner, prepares only the first lineup, and
 * starts an async load of the top prefab. Update retries setupCore_ until that load finishes, and
 * nothing plays before then. After Play, the cell cycles through the top animation and then each
 * banner in turn, wrapping back to the top and preparing the next banner one step ahead. The
 * frame's new badge follows whatever is shown.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIGachaPremium : SimUICell
	{
		private DRAROTEC.SysResourceRequest request_;
		private GameObject prefabFrame_;
		private GameObject prefabLineup_;
		private SimJsonGachaData gachaData_;
		private SimUIGachaFrame frame_;
		private GameObject goTop_;
		private Animation animeTop_;
		private SimUIGachaBannerLineup[] lineups_;
		/// <summary>
		/// -1 means the top prefab is showing; 0 and above index lineups_.
		/// </summary>
		private int activeBanner_ = -1;
		private bool isSetup_;
		private bool isPlay_;
		private bool isPlaying_;
		private int layer_;

		[SerializeField]
		private UIPanel _panel;
		[SerializeField]
		private UIWidget _widgetFrame;
		[SerializeField]
		private SimUIClippingCamera _clippingCamera;

		public SimUIGachaFrame frame{get{ return frame_;}}

		public void Play()
		{
			isPlay_ = true;
		}

		public void Setup(int lineupId, bool isOpen, SimJsonGachaData gachaData, int cullingNo, UIWidget additionalClipping, GameObject prefabFrame, GameObject prefabLineup, string fileTop)
		{
			prefabFrame_ = prefabFrame;
			prefabLineup_ = prefabLineup;

			gachaData_ = gachaData;

			// The camera mask is one bit for the layer, e.g. layer 9 gives 512, so this camera
			// draws only this cell's panel content.
			layer_ = LayerMask.NameToLayer(SimHunterUtil.GetCullingLayerName(cullingNo));

			_panel.gameObject.layer = layer_;
			_clippingCamera.camera.cullingMask = 1 << layer_;
			_clippingCamera.widget = _widgetFrame;
			_clippingCamera.additionalWidgets.Add(additionalClipping);

			var go = prefabFrame_.InstantiateAsChild(transform);
			frame_ = go.GetComponent<SimUIGachaFrame>();
			frame_.Setup(lineupId, isOpen, gachaData);
			frame_.panel.SetAnchor(additionalClipping.transform);

			lineups_ = new SimUIGachaBannerLineup[gachaData.bannerData.Length];

			for(int i=0; i<gachaData.bannerData.Length; ++i)
			{
				go = prefabLineup_.InstantiateAsChild(_panel.transform);
				// A failed instance leaves a null slot in lineups_.
				if(go != null)
				{
					go.SetLayerRecursively(layer_, false);
					lineups_[i] = go.GetComponent<SimUIGachaBannerLineup>();
					lineups_[i].SetupLater(gachaData.bannerData[i], cullingNo, _widgetFrame);
					go.SetActive(false);
				}
			}
			if(lineups_.Length > 0 && lineups_[0] != null)
			{
				lineups_[0].SetupNow();
			}

			request_ = DRAROTEC.SysResourceLoader.Load(fileTop, DRAROTEC.SysResourceLoadType.Async);

			setupCore_();
		}

		public void setupCore_()
		{
			// request_ is cleared after the top prefab is created, so later Update calls do not
			// create it again.
			if(request_ != null && request_.isDone && request_.prefab != null)
			{
				goTop_ = request_.prefab.InstantiateAsChild(_panel.transform);
				goTop_.SetLayerRecursively(layer_, false);
				// The first Animation found, inactive ones included, decides when the top phase
				// has finished.
				animeTop_ = goTop_.GetComponentsInChildren<Animation>(true)[0];

				isSetup_ = true;
				request_ = null;
			}
		}

		private void release_()
		{
			prefabFrame_ = null;
			prefabLineup_ = null;

			if(frame_ != null)
			{
				GameObject.Destroy(frame_.gameObject);
				frame_ = null;
			}
			if(goTop_ != null)
			{
				GameObject.Destroy(goTop_.gameObject);
				goTop_ = null;
			}
			animeTop_ = null;

			if(lineups_ != null)
			{
				foreach(var lineup in lineups_)
				{
					if(lineup != null)
					{
						GameObject.Destroy(lineup.gameObject);
					}
				}
				lineups_ = null;
			}

			isSetup_ = false;
		}

		private void Update()
		{
			setupCore_();
			if(isSetup_ == false)
			{
				return;
			}

			if(isPlay_)
			{
				if(!isPlaying_)
				{
					// The first Update after Play, or after OnEnable resets isPlaying_, restarts
					// the cycle at the top.
					activeBanner_ = -1;
					changeActiveBanner_(activeBanner_);
					isPlaying_ = true;
				}

				updateActiveBanner_();
			}
		}

		private void OnEnable()
		{
			if(isSetup_ == false)
			{
				return;
			}

			// Layers are applied again on enable, and playback restarts from the top on the next
			// Update.
			goTop_.SetLayerRecursively(layer_, false);
			foreach(var lineup in lineups_)
			{
				lineup.gameObject.SetLayerRecursively(layer_, false);
			}
			isPlaying_ = false;
		}

		private void updateActiveBanner_()
		{
			if(isFinishActiveBanner_(activeBanner_))
			{
				// With three banners the order is -1, 0, 1, 2, -1. If the target lineup is busy
				// the change is refused and activeBanner_ stays, so the same step is tried on a
				// later frame.
				int newActiveBanner = activeBanner_ + 1;
				if(newActiveBanner >= lineups_.Length)
				{
					newActiveBanner = -1;
				}
				if(changeActiveBanner_(newActiveBanner))
				{
					activeBanner_ = newActiveBanner;
				}

				// Prepares the entry after the new one ahead of time: switching to 0 prepares 1,
				// and wrapping to -1 prepares 0.
				var next = (newActiveBanner + 1);
				if(next < lineups_.Length)
				{
					lineups_[next].SetupNow();
				}
			}
		}

		private bool isFinishActiveBanner_(int activeBanner)
		{
			if(activeBanner < 0)
			{
				return !animeTop_.IsAnimating();
			}
			return !lineups_[activeBanner].anime.IsAnimating();
		}

		private bool changeActiveBanner_(int activeBanner)
		{
			bool isOk = false;

			// The top can always be shown; a banner only when its lineup exists and is not busy.
			if(activeBanner < 0)
			{
				isOk = true;
			}
			else if(lineups_[activeBanner] != null)
			{
				isOk = !lineups_[activeBanner].isBusy;
			}

			if(isOk == false)
			{
				return false;
			}

			if(activeBanner < 0)
			{
				animeTop_.Play();
				frame_.showNew = gachaData_.isNew != 0;
			}
			else
			{
				if(lineups_[activeBanner] != null)
				{
					lineups_[activeBanner].anime.Play();
				}

				frame_.showNew = gachaData_.bannerData[activeBanner].isNew != 0;
			}

			// Exactly one of the top prefab and the lineups is left active.
			goTop_.SetActive(activeBanner < 0);

			for(int i=0; i<lineups_.Length; ++i)
			{
				if(lineups_[i] != null)
				{
					lineups_[i].gameObject.SetActive(i == activeBanner);
				}
			}

			return true;
		}
	}
}
