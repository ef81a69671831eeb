// Stand-in for the engine's UnityEngine.Object: the base of every engine object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId_ = 1;
		int instanceId_ = nextInstanceId_++;

		// Set once the object is destroyed; the engine's objects then compare equal to null.
		internal bool destroyed_;

		public virtual string name { get; set; }

		public int GetInstanceID() { return instanceId_; }

		public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed_); }
		public override int GetHashCode() { return instanceId_; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed_; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// A GameObject is copied with its children and components; a component answers the copy of
		// itself on the copied GameObject; other objects are copied field by field.
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return go.Clone_(null);
			if (original is Component c)
			{
				var map = new Dictionary<Component, Component>();
				c.gameObject.Clone_(map);
				return map[c];
			}
			var copy = original.CloneFields_();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Internal copy used by Instantiate for components: a field-by-field copy with its own id.
		internal Object CloneFields_()
		{
			var copy = (Object)MemberwiseClone();
			copy.instanceId_ = nextInstanceId_++;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineHost.ScheduleDestroy_(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow_(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad_ = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in EngineHost.gameObjects_.ToArray())
			{
				if (go.destroyed_ || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.components_)
					if (type.IsInstanceOfType(c) && !c.destroyed_) found.Add(c);
			}
			return found.ToArray();
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static void DestroyObject(Object obj) { Destroy(obj); }
	}
}
