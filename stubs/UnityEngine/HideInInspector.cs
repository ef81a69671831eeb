// Stand-in for the engine's UnityEngine.HideInInspector: keeps a field out of the editor's inspector.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
