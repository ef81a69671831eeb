// Stand-in for the engine's UnityEngine.ExecuteInEditMode: lets a behaviour run in the editor.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
