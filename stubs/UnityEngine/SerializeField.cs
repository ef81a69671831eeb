// Stand-in for the engine's UnityEngine.SerializeField: marks a field the engine saves with the object.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
