using System;
using System.Collections.Generic;
using System.Globalization;

namespace DRAROTEC
{
	/// <summary>
	/// JSONデータの検証とエラーログ.
	/// The log gathers every problem found since InitErrorLog: a broken text is fatal (the
	/// request is retried), a missing or mistyped key is not (only a warning).
	/// </summary>
	public static class SysJsonUtil
	{
		private static List<string> errorLog_ = new List<string>();
		private static bool isFatalError_;
		private static HashSet<string> ignoreParameters_ = new HashSet<string>();

		public static void InitErrorLog()
		{
			errorLog_.Clear();
			isFatalError_ = false;
		}

		public static bool IsError()
		{
			return errorLog_.Count > 0;
		}

		public static bool IsFatalError()
		{
			return isFatalError_;
		}

		public static string GetErrorLog()
		{
			return string.Join("\n", errorLog_.ToArray());
		}

		/// <summary>
		/// VerifyEmptyObjectが無視するキーを登録する.
		/// </summary>
		public static void AddIgnoreParameter(string name)
		{
			ignoreParameters_.Add(name);
		}

		public static void AddError(string message, bool isFatal)
		{
			errorLog_.Add(message);
			isFatalError_ |= isFatal;
		}

		/// <summary>
		/// 取り出した値を検証する. True when data can be read as requireType.
		/// A missing key (or JSON null) takes defaultValue (JSON text) when one is given; without
		/// one it is an error only when IS_REQUIRED. A string is accepted for a number or a bool
		/// when it reads as one, and for a dictionary or a list when it holds one as JSON text
		/// (serializers write nested objects that way); data is then replaced by what it holds.
		/// A whole number is accepted for a double. Numbers outside min..max are errors.
		/// </summary>
		public static bool Verify(string path, ref SysJsonData data, SysJsonType requireType, bool IS_REQUIRED = false, double min = double.MinValue, double max = double.MaxValue, string defaultValue = null)
		{
			if ((data == null || data.jsonType == SysJsonType.Null) && defaultValue != null)
			{
				data = SysJsonParser.parse_(defaultValue);
			}
			if (data == null || data.jsonType == SysJsonType.Null)
			{
				if (IS_REQUIRED)
				{
					AddError(path + ": missing", false);
				}
				return false;
			}

			SysJsonType type = data.jsonType;
			if (type == SysJsonType.String && requireType != SysJsonType.String)
			{
				SysJsonData converted = convert_(data.stringValue, requireType);
				if (converted != null)
				{
					data = converted;
					type = requireType;
				}
			}
			if (type == SysJsonType.Long && requireType == SysJsonType.Double)
			{
				type = SysJsonType.Double;
			}
			if (type != requireType)
			{
				AddError(path + ": " + requireType + " expected, " + data.jsonType + " found", false);
				return false;
			}

			if (type == SysJsonType.Long || type == SysJsonType.Double)
			{
				double value = data.doubleValue;
				if (value < min || value > max)
				{
					AddError(path + ": " + value.ToString(CultureInfo.InvariantCulture) + " out of range", false);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 読まれずに残ったキーを検出する. Call after every known key was taken out with
		/// Pickout; each key left (other than the ignored ones) is logged as unknown.
		/// </summary>
		public static void VerifyEmptyObject(string path, SysJsonData data)
		{
			if (data == null || data.dictionary == null) return;
			foreach (string key in data.dictionary.Keys)
			{
				if (!ignoreParameters_.Contains(key))
				{
					AddError(path + "." + key + ": unknown key", false);
				}
			}
		}

		private static SysJsonData convert_(string text, SysJsonType requireType)
		{
			switch (requireType)
			{
			case SysJsonType.Long:
				long l;
				if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return new SysJsonData(l);
				break;
			case SysJsonType.Double:
				double d;
				if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return new SysJsonData(d);
				break;
			case SysJsonType.Bool:
				bool b;
				if (bool.TryParse(text, out b)) return new SysJsonData(b);
				break;
			case SysJsonType.Dictionary:
			case SysJsonType.List:
				SysJsonData parsed = SysJsonParser.parse_(text);
				if (parsed != null && parsed.jsonType == requireType) return parsed;
				break;
			}
			return null;
		}
	}
}
