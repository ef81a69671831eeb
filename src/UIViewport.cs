/*
 * In every late update, fits this camera's viewport to the screen area between two world-space
 * markers as seen by a source camera, which defaults to the main camera. It also scales the
 * orthographic size by that area's height fraction.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start() { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			var br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Normalized rect with its origin at bottom-left. Markers at screen (100,500) and
			// (300,200) on 1000x1000 give x 0.1, y 0.2, width 0.2 and height 0.3.
			var rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			var size = fullSize * rect.height;
			// Assigns only when the value changed.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
