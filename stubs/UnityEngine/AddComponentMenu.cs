// Stand-in for the engine's UnityEngine.AddComponentMenu: names a behaviour in the editor's component menu.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
