// Stand-in for the engine's UnityEngine.DisallowMultipleComponent: allows one such component on an object.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute
	{
	}
}
