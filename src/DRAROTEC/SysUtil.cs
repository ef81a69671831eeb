/*
 * Provides static helpers: a stable sort for lists and arrays, and builders for Unity colors from
 * 0–255 channel values. The array sort copies into a list, sorts it through the list version and
 * converts back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DRAROTEC
{
	public class SysUtil
	{
		/// <summary>
		/// Stable because ties in the comparison fall back to the original index; for values A=2,
		/// B=1, C=2 in that order the result is B, A, C, with A before C since index 0 &lt; 2.
		/// Returns a new list and leaves the input unchanged; null gives an empty list.
		/// </summary>
		public static List<T> StableSort<T>(List<T> list, System.Comparison<T> comparison)
		{
			if (list == null)
				return new List<T>();

			int count = list.Count;
			List<KeyValuePair<int, T>> keyValues = new List<KeyValuePair<int, T>>(count);
			for (int i = 0; i < count; i++)
				keyValues.Add(new KeyValuePair<int, T>(i, list[i]));

			keyValues.Sort(
				delegate(KeyValuePair<int, T> x, KeyValuePair<int, T> y)
				{
					int cmp = comparison.Invoke(x.Value, y.Value);
					if( cmp == 0 )
						cmp = x.Key.CompareTo(y.Key);
					return cmp;
				}
			);

			List<T> result = new List<T>();

			for( int i = 0; i < count; i++ )
				result.Add(keyValues[i].Value);
			return result;
		}

		/// <summary>
		/// Null gives an empty array; otherwise a new sorted array is returned.
		/// </summary>
		public static T[] StableSort<T>(T[] array, System.Comparison<T> comparison)
		{
			if (array == null)
				return new T[0];

			List<T> list = new List<T>(array);
			list = StableSort<T>(list, comparison);
			return list.ToArray();
		}

		/// <summary>
		/// Divides each channel by 255, so 255 maps to 1.0 and 128 to about 0.502; alpha is 1.
		/// </summary>
		public static Color MakeRGB(int r, int g, int b)
		{
			return new Color( (float)r/255f, (float)g/255f, (float)b/255f); 
		}

		/// <summary>
		/// Takes alpha first, while MakeRGBA takes it last; both give the same Color for the same
		/// four channel values.
		/// </summary>
		public static Color MakeARGB(int a, int r, int g, int b)
		{
			return new Color( (float)r/255f, (float)g/255f, (float)b/255f, (float)a/255f); 
		}

		public static Color MakeRGBA(int r, int g, int b, int a)
		{
			return new Color( (float)r/255f, (float)g/255f, (float)b/255f, (float)a/255f); 
		}
	}
}
