/*
 * Looks up a dictionary key and falls back to the type's default, such as 0 for int, when the
 * dictionary is null, empty or lacks the key.
 */
using System.Collections.Generic;

namespace DRAROTEC
{
	public static class SysDictionaryExtension
	{
		/// <summary>
		///  キーからバリューを返す（見つからなかった場合は型デフォルトを返す）
		/// </summary>
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
		{
			if(source == null || source.Count == 0)
			{
				return default(TValue);
			}
			
			TValue value;
			
			if(source.TryGetValue(key, out value))
			{
				return value;
			}
			
			return default(TValue);
		}
	}
}
