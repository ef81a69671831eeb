/*
 * Builds a horizontal carousel of banner cells, placing each one bannerWidth_ apart under
 * _trsCenter. Each frame the selected index is worked out from the scroll offset to light the page
 * circles and the arrows. After five seconds without a press, the carousel centres on the next
 * banner. A click sets inputResult to the window change the caller should perform. Callers run
 * Setup, then BeginAcceptButtonPress, read inputResult, and finally call EndAcceptButtonPress.
 */
using UnityEngine;
using DRAROTEC;
using System;
using System.Linq;

namespace Simulation
{
	public class SimUIScrollBanner : MonoBehaviour
	{
		public enum BannerType
		{
			Home = 0,
			Shop,
			Quest,
			Medal,
			/// <summary>
			/// Num marks the count of real banner types and is not a banner type of its own.
			/// </summary>
			Num,
		}
		
		private const float AutoChangeTime = 5f;

		private SimUICellBanner[] banners_ = new SimUICellBanner[0];
		private UISprite[]        circles_ = new UISprite[0];
		private float             bannerWidth_;
		private SimWindowInputResult inputResult_;
		private float             autoChangeCounter_;
		private int               selected_;
		private bool              isPress_;
		private int               bannerType_;

		[SerializeField]
		private UIScrollView	  _scrollView;
		[SerializeField]
		private UICenterOnChild   _centerOnChild;
		[SerializeField]
		private Transform         _trsCenter;
		[SerializeField]
		private UISprite          _sprLeft;
		[SerializeField]
		private UISprite          _sprRight;
		[SerializeField]
		private UISprite[]        _sprCircles;

		public void BeginAcceptButtonPress()
		{
			for (int i = 0; i < banners_.Length; ++i) {
				// buttonNo makes each click report its banner index to onClickButton_, and
				// clearing the result keeps inputResult null until a new click. Every call adds
				// handlers, so it is paired with EndAcceptButtonPress.
				banners_[i].button.buttonNo = i;
				banners_[i].button.onClick += onClickButton_;
			}
			inputResult_ = null;
		}

		public void EndAcceptButtonPress()
		{
			for (int i = 0; i < banners_.Length; ++i) {
				banners_[i].button.onClick -= onClickButton_;
			}
		}

		public SimWindowInputResult inputResult
		{
			get
			{
				return inputResult_;
			}
		}

		public int selectCellNum
		{
			get
			{
				return selected_;
			}
		}

		public SimUICellBanner[] banners
		{
			get
			{
				return banners_;
			}
		}

		public void Setup(SimJsonBannerData[] bannerDatas, int bannerType = (int)BannerType.Home)
		{
			// Banners with jump 9 are dropped, and the rest are cut to the number of circle
			// sprites; e.g. 7 entries with 5 circles keep the first 5. If none remain, the whole
			// carousel is deactivated.
			bannerDatas = bannerDatas.Where(p=>p.jump != 9).ToArray();
			if (bannerDatas.Length > _sprCircles.Length) {
				System.Array.Resize(ref bannerDatas, _sprCircles.Length);
			}
			int n = bannerDatas.Length;
			if (n <= 0) {
				gameObject.SetActive(false);
				return;
			}

			bannerType_ = bannerType;
			
			banners_ = new SimUICellBanner[n];

			for (int i = 0; i < n; ++i) {
				SimUICellBanner banner = SetupBanner(bannerType_);
				if (bannerType_ == (int)BannerType.Medal) {
					banner.SetupMedal(bannerDatas[i]);
				}
				else {
					banner.Setup(bannerDatas[i]);
				}
				// The width is taken from the first banner built and kept across later Setup
				// calls, so every cell is spaced by that one value.
				if (bannerWidth_ == 0.0) {
					bannerWidth_ = banner.width;
				}
				banner.transform.SetLocalPosition(bannerWidth_ * i, 0f, 0f);
				// Any press on a banner pauses auto change. Banners with jump 0 stay visible, but
				// their buttons are disabled.
				banner.button.eventListener.onPress += onPress_;
				if (bannerDatas[i].jump == 0) {
					banner.button.isEnable = false;
				}
				banners_[i] = banner;
			}

			circles_ = new UISprite[n];
			for (int i = 0; i < n; ++i) {
				// Circles are mapped in reverse: with n = 3, circles_[0] is _sprCircles[2], so the
				// first banner lights the third sprite. Sprites beyond n are hidden.
				circles_[n - i - 1] = _sprCircles[i];
			}
			for (int i = n; i < _sprCircles.Length; ++i) {
				_sprCircles[i].gameObject.SetActive(false);
			}

			updateCircle_();
		}

		private SimUICellBanner SetupBanner(int bannerType)
		{
			if (bannerType == (int)BannerType.Shop) {
				return SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellShopBanner.prefab"), _trsCenter).GetComponent<SimUICellBanner>();
			}
			else if (bannerType == (int)BannerType.Quest) {
				return SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellQuestBanner.prefab"), _trsCenter).GetComponent<SimUICellBanner>();
			}
			else if (bannerType == (int)BannerType.Medal) {
				return SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellMedalBanner.prefab"), _trsCenter).GetComponent<SimUICellBanner>();
			}
			else {
				return SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellBanner.prefab"), _trsCenter).GetComponent<SimUICellBanner>();
			}
		}

		private void Update()
		{
			updateCircle_();

			updateAutoChange_();
		}

		private void updateCircle_()
		{
			if (banners_.Length <= 0) return;
			if (bannerWidth_ == 0.0f) return;

			// Rounds the scroll offset to the nearest cell; at x -250 with width 200 this is 1.25
			// + 0.5, truncated to 1. The clamp covers overscroll past either end.
			selected_ = (int)(-_scrollView.transform.localPosition.x / bannerWidth_ + 0.5f);
			selected_ = Mathf.Clamp(selected_, 0, banners_.Length - 1);
			for (int i = 0; i < circles_.Length; ++i) {
				if (i == selected_) {
					circles_[i].spriteName = "spr_main_banner_circle";
				}
				else {
					circles_[i].spriteName = "spr_main_banner_circle_under";
				}
			}

			// An arrow shows only when there is a banner on that side.
			_sprLeft.enabled  = selected_ > 0;
			_sprRight.enabled = selected_ < banners_.Length - 1;
		}

		private void updateAutoChange_()
		{
			if (banners_.Length <= 1) return;
			// After a press the timer stays frozen until no touches remain, so a drag is never cut
			// short by auto change.
			if (isPress_) {
				if (SimTouch.touchCount == 0) {
					isPress_ = false;
				} else {
					return;
				}
			}

			autoChangeCounter_ += Time.deltaTime;
			if (autoChangeCounter_ > AutoChangeTime) {
				autoChangeCounter_ = 0f;
				// Wraps around, e.g. selected 2 of 3 becomes 0.
				selected_ = (selected_ + 1) % banners_.Length;
				_centerOnChild.CenterOn(banners_[selected_].transform);
			}
		}

		private void onClickButton_(int index)
		{
			// Unknown jump codes fall through to the no-op case. The browser jump opens the URL
			// directly and leaves inputResult_ unset, so no window change is reported.
			switch (banners_[index].bannerData.jump) {
			default:
			case GameDef.BANNER_JUMP_NONE:		break;
			case GameDef.BANNER_JUMP_WEBVIEW_WINDOW:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Next, nextWindow = new SimWebViewWindow(SysTextData.GetText("webview_info"), banners_[index].bannerData.url, WebViewSize.Window)};															break;
			case GameDef.BANNER_JUMP_WEBVIEW_DIALOG:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Open, nextWindow = new SimWebViewWindow(SysTextData.GetText("webview_info"), banners_[index].bannerData.url, WebViewSize.Dialog)};															break;
			case GameDef.BANNER_JUMP_GACHA:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top,  nextWindow = new SimGachaTopWindow(1), select = SimMenuButtonSelect.Gacha};																		break;
			case GameDef.BANNER_JUMP_EVENT_QUEST:
				// In the quest banner list, the event quest window is pushed as Next; everywhere
				// else it goes to the top.
				if (bannerType_ == (int)BannerType.Quest) {
					inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Next, nextWindow = new SimEventQuestWindow(), select = SimMenuButtonSelect.Quest};
				}
				else {
					inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top, nextWindow = new SimEventQuestWindow(), select = SimMenuButtonSelect.Quest};
				}
				break;
			case GameDef.BANNER_JUMP_SHOP:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top,  nextWindow = new SimShopWindow(), select = SimMenuButtonSelect.Shop};																									break;
			case GameDef.BANNER_JUMP_MEDAL_EXCHANGE:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top,  nextWindow = new SimGachaMedalExchangeWindow(0), select = SimMenuButtonSelect.Gacha};					break;
			case GameDef.BANNER_JUMP_COMPE:		inputResult_ = new SimWindowInputResult {changeType = SimWindowChangeType.Top,  nextWindow = new SimCompeTopWindow(), select = SimMenuButtonSelect.Compe};																								break;
			case GameDef.BANNER_JUMP_BROWSER:		Application.OpenURL(banners_[index].bannerData.url); /* URL */																																										break;
			case GameDef.BANNER_JUMP_NOAH:     break;
			}
		}

		private void onPress_(GameObject go, bool isPressed)
		{
			// isPressed is ignored, so both press and release land here; either way the timer
			// restarts, and auto change waits for the touch count to reach zero.
			isPress_ = true;
			autoChangeCounter_ = 0f;
		}

		public void onPressArrow(bool isPlus)
		{
			// Ignored when there are fewer than two banners or while a press is still being
			// tracked.
			if (banners_.Length <= 1) return;
			if (isPress_) return;

			// Forcing the counter past the limit makes the check below always pass, so an arrow
			// moves at once and also restarts the auto-change timer.
			autoChangeCounter_ = AutoChangeTime + 1f;

			if (autoChangeCounter_ > AutoChangeTime) {
				autoChangeCounter_ = 0f;
				if (isPlus) {
					selected_ = (selected_ + 1) % banners_.Length;
				}
				else {
					// C# % keeps the sign, so 0 - 1 gives -1, which wraps to the last banner.
					selected_ = (selected_ - 1) % banners_.Length;
					if (selected_ < 0) {
						selected_ = banners_.Length - 1;
					}
				}
				_centerOnChild.CenterOn(banners_[selected_].transform);
			}
		}
	}
}
