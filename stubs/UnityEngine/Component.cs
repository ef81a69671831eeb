// Stand-in for the engine's UnityEngine.Component: a part attached to a GameObject.

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		// The engine's shortcuts to the object's component of that kind (null when it has none).
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return gameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}
}
