/*
 * Keeps a UI camera's viewport on the visible part of a widget and recomputes it every LateUpdate.
 * The widget rect is intersected with the global clipping rect and with any additional widgets.
 * Instances add themselves to a static list in Awake and remove themselves in OnDestroy, which is
 * the list Search looks through.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimUIClippingCamera : MonoBehaviour
	{
		private static List<SimUIClippingCamera> cameras_ = new List<SimUIClippingCamera>();

		[SerializeField]
		private UIWidget _widget;
		[SerializeField]
		private Camera _camera;
		[SerializeField]
		private List<UIWidget> _additionalWidgets = new List<UIWidget>();

		/// <summary>
		/// Matches only a culling mask equal to that one layer's bit, so a camera that also sees
		/// other layers is skipped; null comes back when nothing matches.
		/// </summary>
		public static SimUIClippingCamera Search(int layerId)
		{
			return cameras_.Find((p) => (p.cachedCamera != null && p.cachedCamera.cullingMask == 1 << layerId));
		}

		private void Awake()
		{
			cameras_.Add(this);
		}

		private void OnDestroy()
		{
			cameras_.Remove(this);
		}

		// 引き当てカメラ.
		public Camera cachedCamera
		{
			get
			{
				return _camera ?? (_camera = GetComponent<Camera>());
			}
		}

		// UIWidget.
		public UIWidget widget
		{
			get
			{
				return _widget;
			}

			set
			{
				_widget = value;
			}
		}

		// 追加UIWidget
		public List<UIWidget> additionalWidgets
		{
			get
			{
				return _additionalWidgets;
			}
		}

		private void LateUpdate()
		{
			Rect clip = SysCameraClip.ClippingRect;
			float biasX = ((float)Screen.height / Screen.width) * clip.height;
			float biasY = clip.height;
			Rect wrect = worldConersToRect_(widget.worldCorners, biasX, biasY);
			float twidth = wrect.width;
			float theight = wrect.height;
			float tcx = wrect.x + wrect.width / 2.0f;
			float tcy = wrect.y + wrect.height / 2.0f;
			wrect = clipRect_(wrect, SysCameraClip.ClippingRect);
			foreach (UIWidget w in _additionalWidgets) {
				wrect = clipRect_(wrect, worldConersToRect_(w.worldCorners, biasX, biasY));
			}
			cachedCamera.rect = wrect;
			// The orthographic size follows the clipped height, so the model keeps its scale while
			// its viewport shrinks.
			cachedCamera.orthographicSize = wrect.height / biasY;
			float cx = wrect.x + wrect.width / 2.0f;
			float cy = wrect.y + wrect.height / 2.0f;
			// A widget with zero width or height would divide by zero below, so the offset is skipped.
			if (twidth == 0.0f || theight == 0.0f) return;
			// The camera is shifted by how far the clipped centre moved from the full widget's
			// centre, scaled to widget units; e.g. a shift of 0.1 on a width of 0.4 with
			// widget.width 200 gives 50.
			cachedCamera.transform.SetLocalPosition((cx - tcx) / twidth * widget.width, (cy - tcy) / theight * widget.height);
		}

		/// <summary>
		/// Trims each edge of rect that lies past clippingRect; e.g. x 0.1 width 0.5 against x 0.2
		/// width 0.3 gives x 0.2 width 0.3. Without overlap the width or height ends up zero or
		/// negative.
		/// </summary>
		private Rect clipRect_(Rect rect, Rect clippingRect)
		{
			Rect r = rect;
			if (r.x < clippingRect.x) {
				r.width -= clippingRect.x - r.x;
				r.x = clippingRect.x;
			}
			if (r.y < clippingRect.y) {
				r.height -= clippingRect.y - r.y;
				r.y = clippingRect.y;
			}
			if (r.x + r.width > clippingRect.x + clippingRect.width) {
				r.width -= r.x + r.width - (clippingRect.x + clippingRect.width);
			}
			if (r.y + r.height > clippingRect.y + clippingRect.height) {
				r.height -= r.y + r.height - (clippingRect.y + clippingRect.height);
			}
			return r;
		}

		/// <summary>
		/// Treats corners 0 and 2 as opposite corners and maps each biased coordinate from -1..1 to
		/// the viewport range 0..1 through (v * bias + 1) / 2.
		/// </summary>
		private Rect worldConersToRect_(Vector3[] worldCorners, float biasX, float biasY)
		{
			Vector3[] cs = new Vector3[4];
			for (int i = 0; i < 4; ++i) {
				cs[i].x = (worldCorners[i].x * biasX + 1f) / 2f;
				cs[i].y = (worldCorners[i].y * biasY + 1f) / 2f;
			}
			return new Rect(cs[0].x, cs[0].y, cs[2].x - cs[0].x, cs[2].y - cs[0].y);
		}
	}
}
