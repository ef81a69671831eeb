// Stand-in for the engine's UnityEngine.ScriptableObject: a data object kept outside the scene.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Activator.CreateInstance(typeof(T), true);
		}
	}
}
