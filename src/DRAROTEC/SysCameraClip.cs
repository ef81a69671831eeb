/*
 * Letterboxes registered cameras to a fixed GUI width and an aspect chosen by _aspect, and maps
 * screen positions into that GUI space. Cameras arrive through AddCamera and UI roots through
 * AddUIRoot; each keeps its starting ortho size or manual height, so scaling is recomputed from
 * that base instead of compounding. updateClipping_ writes the bias fields that ScreenToGUIPos3
 * reads, so conversions reflect the last update.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DRAROTEC {
	public class SysCameraClip : SysSingletonBase<SysCameraClip> {
		[SerializeField]
		float _normalWidth = 640f;
		[SerializeField]
		float _normalHeight = 1136f;
		[SerializeField]
		SysCameraAspect _aspect;
		[SerializeField]
		bool _isClipEnable;
		[SerializeField]
		float _minHeight = 960f;
		[SerializeField]
		float _maxHeight = 1136f;

		float clipWidth_;
		float clipHeight_;
		float screenWidth_;
		float screenHeight_;
		float bias_x_;
		float bias_xc_;
		float bias_y_;
		float bias_yc_;
		float cameraOrthoSize_;
		/// <summary>
		/// Set by Start, AddCamera and AddUIRoot; on iPhone and Android it is the only trigger for
		/// recomputing, so a new UI root waits for the next Update and screen size changes alone
		/// are not picked up there.
		/// </summary>
		bool changed_ = false;

		class CameraInfo {
			public Camera camera;
			public float orthoSize;
			public SysCameraType cameraType;
		}
		List<CameraInfo> cameraInfos_ = new List<CameraInfo> ();
		Rect clippingRect_;

		class UIRootInfo {
			public UIRoot uiRoot;
			public float manualHeight;
		}
		List<UIRootInfo> uiRootInfos_ = new List<UIRootInfo> ();

		public enum Side {
			BottomLeft,
			Left,
			TopLeft,
			Top,
			TopRight,
			Right,
			BottomRight,
			Bottom,
			Center
		}

		public static float Width {
			get {
				return instance != null ? instance._normalWidth : Screen.width;
			}
		}

		/// <summary>
		/// GUI height is the fixed width times the chosen height/width aspect, so it follows the
		/// screen only under Auto or Free.
		/// </summary>
		public static float Height {
			get {
				return instance != null ? instance._normalWidth * instance.calcAspect_ () : Screen.height;
			}
		}

		public static Rect ClippingRect {
			get {
				return instance != null ? instance.clippingRect_ : new Rect ( 0f, 0f, 1f, 1f );
			}
		}

		public static float VerticalScale {
			get {
				return instance != null ? instance.getVerticalScale_ () : 0f;
			}
		}

		public Vector2 ScreenToGUIPos2 ( Vector2 scrPos, Side side = Side.TopLeft ) {
			var pos = ScreenToGUIPos3 ( new Vector3 ( scrPos.x, scrPos.y, 0f ), side );
			return new Vector2 ( pos.x, pos.y );
		}

		/// <summary>
		/// TopLeft puts the origin at the top-left of the clipped area with y negative downward;
		/// other sides shift the origin by the full or half clip size, e.g. Center subtracts
		/// clipWidth_/2 and clipHeight_/2.
		/// </summary>
		public Vector3 ScreenToGUIPos3 ( Vector3 scrPos, Side side = Side.TopLeft ) {
			if ( side == Side.TopLeft ) {
				return new Vector3 ( scrPos.x * bias_x_ + bias_xc_, scrPos.y * bias_y_ + bias_yc_ - clipHeight_, 0f );
			}

			float cx = 0f;
			float cy = 0f;
			if ( side == Side.Right || side == Side.TopRight || side == Side.BottomRight ) {
				cx = -clipWidth_;
			} else if ( side == Side.Top || side == Side.Center || side == Side.Bottom ) {
				cx = -clipWidth_ / 2f;
			}

			if ( side == Side.Top || side == Side.TopRight || side == Side.TopLeft ) {
				cy = -clipHeight_;
			} else if ( side == Side.Left || side == Side.Center || side == Side.Right ) {
				cy = -clipHeight_ / 2f;
			}

			return new Vector3 ( scrPos.x * bias_x_ + bias_xc_ + cx, scrPos.y * bias_y_ + bias_yc_ + cy, 0f );
		}

		public Vector2 ScreenToGUIVec ( Vector2 scrVec ) {
			return new Vector2 ( scrVec.x * bias_x_, scrVec.y * bias_y_ );
		}

		public void AddCamera ( Camera camera, SysCameraType cameraType ) {
			cameraInfos_.Add ( new CameraInfo () { camera = camera, orthoSize = camera.orthographicSize, cameraType = cameraType } );
			changed_ = true;
			updateClipping_ ();
		}

		public void RemoveCamera ( Camera camera ) {
			cameraInfos_.RemoveAll ( p => p.camera == camera );
		}

		public void AddUIRoot ( UIRoot uiRoot ) {
			uiRootInfos_.Add ( new UIRootInfo () { uiRoot = uiRoot, manualHeight = uiRoot.manualHeight } );
			changed_ = true;
		}

		public void RemoveUIRoot ( UIRoot uiRoot ) {
			uiRootInfos_.RemoveAll ( p => p.uiRoot == uiRoot );
		}

		// Use this for initialization
		public void Start () {
			changed_ = true;
			updateClipping_ ();
		}

		// Update is called once per frame
		void Update () {
			updateClipping_ ();
		}

		/// <summary>
		/// Returns height/width. Under Auto with the defaults, a 768x1024 screen gives 1.333,
		/// clamped to the range 960/640 = 1.5 up to 1136/640 = 1.775, so 1.5.
		/// </summary>
		float calcAspect_ () {
			screenWidth_ = Screen.width;
			screenHeight_ = Screen.height;

			switch ( _aspect ) {
				case SysCameraAspect.Auto:
					return Mathf.Clamp ( screenHeight_ / screenWidth_, _minHeight / _normalWidth, _maxHeight / _normalWidth );
				case SysCameraAspect.Aspect_3_4_iPad:
					return ( float )4 / ( float )3;
				case SysCameraAspect.Aspect_2_3_iPhone4:
					return ( float )3 / ( float )2;
				case SysCameraAspect.Aspect_9_16_iPhone5:
					return 1.775f;
				case SysCameraAspect.Free:
					return screenHeight_ / screenWidth_;
				case SysCameraAspect.None:
					return _normalHeight / _normalWidth;
				default:
					SysDebug.Assert ( false );
					return _normalHeight / _normalWidth;
			}
		}
		float getVerticalScale_ () {
			var aspect = calcAspect_ ();
			return aspect / ( _normalHeight / _normalWidth );
		}

		void updateClipping_ () {
			if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) {
				if ( !changed_ ) {
					return;
				}
			}
			changed_ = false;

			screenWidth_ = Screen.width;
			screenHeight_ = Screen.height;

			// Without clipping, each registered camera gets the full viewport and its registered
			// ortho size back, and each UI root its registered height, undoing earlier scaling.
			if ( !_isClipEnable || _aspect == SysCameraAspect.None ) {
				bias_x_ = 1f;
				bias_xc_ = 0f;
				bias_y_ = 1f;
				bias_yc_ = 0f;
				clipWidth_ = screenWidth_;
				clipHeight_ = screenHeight_;
				foreach ( var ci in cameraInfos_ ) {
					clippingRect_ = new Rect ( 0f, 0f, 1f, 1f );
					ci.camera.rect = clippingRect_;
					ci.camera.orthographicSize = ci.orthoSize;
				}
				foreach ( var ui in uiRootInfos_ ) {
					ui.uiRoot.manualHeight = (int)ui.manualHeight;
				}
				return;
			}

			float aspect = calcAspect_ ();
			// Ratio of the chosen aspect to the reference one; with 1.5 it is 1.5 / 1.775 ≈ 0.845,
			// shrinking each ortho camera's size and each UI root's rounded height by that factor.
			float rateCameraSizeDiff = aspect / ( _normalHeight / _normalWidth );
			foreach ( var ci in cameraInfos_ ) {
				if ( ci.cameraType == SysCameraType.Ortho ) {
					ci.camera.orthographicSize = ci.orthoSize * rateCameraSizeDiff;
				}
			}
			clipWidth_ = _normalWidth;
			clipHeight_ = _normalWidth * aspect;
			float sx = screenWidth_ / clipWidth_;
			float sy = screenHeight_ / clipHeight_;
			// Normalizes so the smaller scale becomes 1 and the other is the surplus to trim; the
			// tolerance sends nearly equal ratios to the first branch. For 768x1024 against
			// 640x960, sx = 1.2 and sy ≈ 1.067, so sx becomes 1.125.
			if ( sx + 0.0001f >= sy ) {
				sx = sx / sy;
				sy = 1;
			} else {
				sy = sy / sx;
				sx = 1;
			}

			foreach ( var ui in uiRootInfos_ ) {
				ui.uiRoot.manualHeight = ( int )( ui.manualHeight * rateCameraSizeDiff + 0.5f );
			}

			// Centres the viewport: 1.125 gives rectOfsX = 0.125 / 1.125 / 2 ≈ 0.056, so the rect
			// is about (0.056, 0, 0.889, 1), with bars left and right.
			float rectOfsX = ( sx - 1.0f ) / sx / 2;
			float rectOfsY = ( sy - 1.0f ) / sy / 2;
			clippingRect_ = new Rect ( rectOfsX, rectOfsY, 1f - rectOfsX * 2, 1f - rectOfsY * 2 );
			foreach ( var ci in cameraInfos_ ) {
				ci.camera.rect = clippingRect_;
			}
			// Continuing the example, wcw = 640 / 0.889 = 720, bias_x_ = 0.9375 and bias_xc_ =
			// -40, so screen x 42.7, the viewport's left edge, maps to GUI x 0.
			var scw = _normalWidth;
			var sch = clipHeight_;
			var wcw = scw / ( 1f - rectOfsX * 2 );
			bias_x_ = wcw / screenWidth_;
			bias_xc_ = -( wcw * rectOfsX );
			var wch = sch / ( 1f - rectOfsY * 2 );
			bias_y_ = wch / screenHeight_;
			bias_yc_ = -( wch * rectOfsY );
		}
	}
}
