using System;

namespace DRAROTEC
{
	public static class SysStringExtension
	{
		/// <summary>
		/// String.IsNullOrEmptyの拡張メソッド
		/// </summary>
		/// <returns>nullまたは空文字の場合は<c>true</c>、それ以外は<c>false</c></returns>
		/// <param name="str">String.</param>
		public static bool IsNullOrEmpty(this string str)
		{
			return string.IsNullOrEmpty(str);
		}
		
		/// <summary>
		///  string.Formatみたいな便利メソッド
		/// </summary>
		/// <returns>フォーマットされた文字列</returns>
		/// <param name="str">formatの文字列</param>
		/// <param name="values">挿入する値</param>
		public static string FormatString(this string str, params object[] values)
		{
			// Throws FormatException when a placeholder index reaches values.Length or beyond.
			return string.Format(str, values);
		}		
	}

}
