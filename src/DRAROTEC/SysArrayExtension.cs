/*
 * Extension methods on plain arrays: Find and FindIndex forward to System.Array, and RemoveAt
 * builds a shorter copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DRAROTEC
{
	public static class SysArrayExtension
	{
		/// <summary>
		/// 検索する
		/// </summary>
		public static T Find<T>(this T[] arr, System.Predicate<T> match)
		{
			return System.Array.Find(arr, match);
		}
		/// <summary>
		/// 検索する（インデックスで返却）
		/// </summary>
		public static int FindIndex<T>(this T[] arr, System.Predicate<T> match)
		{
			return System.Array.FindIndex(arr, match);
		}
		/// <summary>
		/// 指定したインデックス以外を新しい配列に登録して返却
		/// </summary>
		public static T[] RemoveAt<T>(this T[] arr, int index)
		{
			// An out-of-range index returns the same array instance; otherwise [a,b,c] with index
			// 1 gives a new [a,c].
			if(index < 0 || index >= arr.Length)
			{
				return arr;
			}
			List<T> temp = new List<T>();
			for(int i = 0; i < arr.Length; i ++)
			{
				if(i != index)
				{
					temp.Add(arr[i]);
				}
			}
			return temp.ToArray();
		}
	}
}
