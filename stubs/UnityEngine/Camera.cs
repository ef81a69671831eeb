// Stand-in for the engine's UnityEngine.Camera: a view into the scene (nothing is drawn). Its point
// conversions treat it as an orthographic camera looking down +z from its position, unrotated.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask { get; set; } = -1;
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
					if (camera.enabled && camera.tag == "MainCamera") return camera;
				return null;
			}
		}

		Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		float halfWidth
		{
			get
			{
				var pixels = pixelRect;
				return pixels.height > 0f ? orthographicSize * pixels.width / pixels.height : orthographicSize;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var eye = transform.position;
			return new Vector3((position.x - eye.x) / (2f * halfWidth) + 0.5f, (position.y - eye.y) / (2f * orthographicSize) + 0.5f, position.z - eye.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var viewport = WorldToViewportPoint(position);
			var pixels = pixelRect;
			return new Vector3(pixels.x + viewport.x * pixels.width, pixels.y + viewport.y * pixels.height, viewport.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var pixels = pixelRect;
			var eye = transform.position;
			float vx = pixels.width > 0f ? (position.x - pixels.x) / pixels.width : 0.5f;
			float vy = pixels.height > 0f ? (position.y - pixels.y) / pixels.height : 0.5f;
			return new Vector3(eye.x + (vx - 0.5f) * 2f * halfWidth, eye.y + (vy - 0.5f) * 2f * orthographicSize, eye.z + position.z);
		}
	}
}
