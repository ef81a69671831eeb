// Stand-in for the engine's UnityEngine.LayerMask: the named layers of the project.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly List<string> names_ = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		// Names the project settings would hold take the free layers 8 to 31 in the order they are first asked for.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			int index = names_.IndexOf(layerName);
			if (index >= 0) return index;
			if (names_.Count >= 32) return -1;
			names_.Add(layerName);
			return names_.Count - 1;
		}
	}
}
