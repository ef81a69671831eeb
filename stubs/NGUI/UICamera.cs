// Stand-in for the UI library's UICamera: marks a camera that sends touch and click events to the UI. No input is read.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static public List<UICamera> list = new List<UICamera>();

	public bool allowMultiTouch = true;
	public int eventReceiverMask = -1;

	Camera mCam;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}

	// The first active event camera.
	static public UICamera eventHandler
	{
		get
		{
			foreach (UICamera cam in list)
				if (cam != null && cam.enabled) return cam;
			return null;
		}
	}

	// The event camera that draws the given layer.
	static public UICamera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		foreach (UICamera cam in list)
		{
			Camera uc = cam.cachedCamera;
			if (uc != null && (uc.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	protected void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected void OnDisable() { list.Remove(this); }
}
