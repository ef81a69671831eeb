/*
 * Extension methods on Unity's Transform that set local position, scale and rotation as a whole or
 * one axis at a time, and that find descendants by name. Each single-axis setter reads the current
 * vector, changes one component and assigns the whole vector back. The two finders walk the
 * children depth first in child order, checking a child's name before searching below it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DRAROTEC
{
	/// <summary>
	/// Transform の拡張. The single-axis setters keep the other axes as they are.
	/// </summary>
	public static class SysTransformExtension
	{
		/// <summary>
		/// ローカルの位置・回転・スケールを初期値に戻す
		/// </summary>
		public static void Initialize(this Transform transform)
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}

		public static void SetLocalPosition(this Transform transform, Vector3 position)
		{
			transform.localPosition = position;
		}

		/// <summary>
		/// Without z, z stays as it is.
		/// </summary>
		public static void SetLocalPosition(this Transform transform, float x, float y)
		{
			transform.localPosition = new Vector3(x, y, transform.localPosition.z);
		}

		public static void SetLocalPosition(this Transform transform, float x, float y, float z)
		{
			transform.localPosition = new Vector3(x, y, z);
		}

		public static void SetLocalPositionX(this Transform transform, float x)
		{
			// localPosition returns a copy, so changing position.x alone would not move the
			// transform; the whole vector has to be assigned back.
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(x, position.y, position.z);
		}

		public static void SetLocalPositionY(this Transform transform, float y)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(position.x, y, position.z);
		}

		public static void SetLocalPositionZ(this Transform transform, float z)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(position.x, position.y, z);
		}

		public static void AddLocalPositionY(this Transform transform, float y)
		{
			// Reuses SetLocalPositionY: for example, a y of 2 with an offset of 0.5 ends at 2.5.
			transform.SetLocalPositionY(transform.localPosition.y + y);
		}

		public static void SetLocalScale(this Transform transform, Vector3 scale)
		{
			transform.localScale = scale;
		}

		/// <summary>
		/// The same scale on every axis.
		/// </summary>
		public static void SetLocalScale(this Transform transform, float scale)
		{
			transform.localScale = new Vector3(scale, scale, scale);
		}

		public static void SetLocalScale(this Transform transform, float x, float y, float z)
		{
			transform.localScale = new Vector3(x, y, z);
		}

		public static void SetLocalScaleX(this Transform transform, float x)
		{
			Vector3 scale = transform.localScale;
			transform.localScale = new Vector3(x, scale.y, scale.z);
		}

		public static void SetEulerAngles(this Transform transform, float x, float y, float z)
		{
			transform.eulerAngles = new Vector3(x, y, z);
		}

		public static void SetLocalEulerAngleY(this Transform transform, float y)
		{
			// x and z are read back from the current rotation, so they may differ from values set
			// earlier, although they describe the same rotation.
			Vector3 angles = transform.localEulerAngles;
			transform.localEulerAngles = new Vector3(angles.x, y, angles.z);
		}

		/// <summary>
		/// 子孫から名前で探す(深さ優先、最初の一つ). Inactive children are searched only with
		/// includeInactive. Null when none matches.
		/// </summary>
		public static Transform FindRecursive(this Transform transform, string name, bool includeInactive = true)
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform child = transform.GetChild(i);
				// An inactive child is skipped together with its whole subtree, because the
				// recursion below is never reached for it; activeSelf ignores the state of the
				// parents.
				if (!includeInactive && !child.gameObject.activeSelf)
				{
					continue;
				}
				if (child.name == name)
				{
					return child;
				}
				// The search goes deep before it goes wide: a match under an earlier child, such
				// as A/B named name, is returned before a later direct child named name.
				Transform found = child.FindRecursive(name, includeInactive);
				if (found != null)
				{
					return found;
				}
			}
			// A transform with no children, or no match, gives null.
			return null;
		}

		/// <summary>
		/// 子孫から名前の合うものを全て探す
		/// </summary>
		public static List<Transform> FindRecursives(this Transform transform, string name, bool includeInactive = true)
		{
			List<Transform> result = new List<Transform>();
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform child = transform.GetChild(i);
				if (!includeInactive && !child.gameObject.activeSelf)
				{
					continue;
				}
				if (child.name == name)
				{
					result.Add(child);
				}
				// Results come in preorder: a matching child comes before its own matching
				// descendants, and all of them come before later siblings. A matching child is
				// still searched beneath.
				result.AddRange(child.FindRecursives(name, includeInactive));
			}
			// The result is an empty list, never null, when nothing matches.
			return result;
		}
	}
}
