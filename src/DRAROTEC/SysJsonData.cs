using System;
using System.Collections.Generic;
using System.Globalization;

namespace DRAROTEC
{
	/// <summary>
	/// JSONの値ひとつ（辞書・リスト・文字列・数値・真偽値・null）.
	/// A value made with no type (new SysJsonData()) turns into a dictionary on the first keyed
	/// access and into a list on the first Add of an element.
	/// </summary>
	public class SysJsonData
	{
		private SysJsonType jsonType_;
		private Dictionary<string, SysJsonData> dictionary_;
		private List<SysJsonData> list_;
		private string stringValue_;
		private long longValue_;
		private double doubleValue_;
		private bool boolValue_;

		public SysJsonData()
		{
			jsonType_ = SysJsonType.Null;
		}

		public SysJsonData(SysJsonType jsonType)
		{
			jsonType_ = jsonType;
			if (jsonType == SysJsonType.Dictionary) dictionary_ = new Dictionary<string, SysJsonData>();
			if (jsonType == SysJsonType.List) list_ = new List<SysJsonData>();
		}

		public SysJsonData(int value) : this((long)value) {}

		public SysJsonData(long value)
		{
			jsonType_ = SysJsonType.Long;
			longValue_ = value;
		}

		public SysJsonData(double value)
		{
			jsonType_ = SysJsonType.Double;
			doubleValue_ = value;
		}

		public SysJsonData(bool value)
		{
			jsonType_ = SysJsonType.Bool;
			boolValue_ = value;
		}

		/// <summary>
		/// A null string gives a JSON null.
		/// </summary>
		public SysJsonData(string value)
		{
			jsonType_ = value == null ? SysJsonType.Null : SysJsonType.String;
			stringValue_ = value;
		}

		public static SysJsonData CreateDictionary()
		{
			return new SysJsonData(SysJsonType.Dictionary);
		}

		public static SysJsonData CreateList()
		{
			return new SysJsonData(SysJsonType.List);
		}

		/// <summary>
		/// JSONテキストから生成する.
		/// Text that does not parse gives an Invalid value (no keys, no elements) and leaves a
		/// fatal error in SysJsonUtil, which the caller checks with SysJsonUtil.IsFatalError.
		/// </summary>
		public static SysJsonData CreateFromJsonText(string jsonText)
		{
			return SysJsonParser.MakeJsonData(jsonText) ?? new SysJsonData(SysJsonType.Invalid);
		}

		public static implicit operator SysJsonData(int value) { return new SysJsonData(value); }
		public static implicit operator SysJsonData(long value) { return new SysJsonData(value); }
		public static implicit operator SysJsonData(float value) { return new SysJsonData((double)value); }
		public static implicit operator SysJsonData(double value) { return new SysJsonData(value); }
		public static implicit operator SysJsonData(bool value) { return new SysJsonData(value); }
		public static implicit operator SysJsonData(string value) { return new SysJsonData(value); }

		public static explicit operator string(SysJsonData data) { return data.stringValue; }

		public SysJsonType jsonType
		{
			get { return jsonType_; }
		}

		/// <summary>
		/// 辞書の中身（辞書でなければnull）.
		/// </summary>
		public Dictionary<string, SysJsonData> dictionary
		{
			get { return dictionary_; }
		}

		/// <summary>
		/// リストの中身（リストでなければnull）.
		/// </summary>
		public List<SysJsonData> list
		{
			get { return list_; }
		}

		/// <summary>
		/// リストまたは辞書の要素数（それ以外は0）.
		/// </summary>
		public int Count
		{
			get
			{
				if (list_ != null) return list_.Count;
				if (dictionary_ != null) return dictionary_.Count;
				return 0;
			}
		}

		public int Length
		{
			get { return Count; }
		}

		/// <summary>
		/// Reading a missing key adds it as a null value, so that Add can be called on it to build
		/// a list in place.
		/// </summary>
		public SysJsonData this[string key]
		{
			get
			{
				toDictionary_();
				SysJsonData value;
				if (!dictionary_.TryGetValue(key, out value))
				{
					value = new SysJsonData();
					dictionary_[key] = value;
				}
				return value;
			}
			set
			{
				toDictionary_();
				dictionary_[key] = value ?? new SysJsonData();
			}
		}

		public SysJsonData this[int index]
		{
			get { return list_[index]; }
			set { list_[index] = value; }
		}

		/// <summary>
		/// リストの末尾に追加する.
		/// </summary>
		public SysJsonData Add(SysJsonData value)
		{
			if (list_ == null)
			{
				jsonType_ = SysJsonType.List;
				list_ = new List<SysJsonData>();
			}
			list_.Add(value ?? new SysJsonData());
			return this;
		}

		/// <summary>
		/// 辞書にキーを追加する（同じキーは上書き）. Returns this, so calls can be chained.
		/// </summary>
		public SysJsonData Add(string key, SysJsonData value)
		{
			this[key] = value;
			return this;
		}

		/// <summary>
		/// キーを取り出す. The key is removed from this dictionary, so that the keys left over at
		/// the end are the ones nobody read (SysJsonUtil.VerifyEmptyObject). Null when missing.
		/// </summary>
		public SysJsonData Pickout(string key)
		{
			SysJsonData value = Find(key);
			if (value != null)
			{
				dictionary_.Remove(key);
			}
			return value;
		}

		/// <summary>
		/// キーを探す（取り出さない）. Null when missing. A string holding a JSON object (the
		/// serializers write nested objects as their text) is read as that object.
		/// </summary>
		public SysJsonData Find(string key)
		{
			SysJsonData value = null;
			if (jsonType_ == SysJsonType.String)
			{
				SysJsonData parsed = SysJsonParser.parse_(stringValue_);
				if (parsed != null && parsed.dictionary_ != null)
				{
					jsonType_ = SysJsonType.Dictionary;
					dictionary_ = parsed.dictionary_;
				}
			}
			if (dictionary_ != null)
			{
				dictionary_.TryGetValue(key, out value);
			}
			return value;
		}

		/// <summary>
		/// Numbers and booleans give their text, null gives null, containers their JSON text.
		/// </summary>
		public string stringValue
		{
			get
			{
				switch (jsonType_)
				{
				case SysJsonType.String: return stringValue_;
				case SysJsonType.Long: return longValue_.ToString(CultureInfo.InvariantCulture);
				case SysJsonType.Double: return doubleValue_.ToString("R", CultureInfo.InvariantCulture);
				case SysJsonType.Bool: return boolValue_ ? "true" : "false";
				case SysJsonType.Dictionary:
				case SysJsonType.List: return ToString(false, false);
				}
				return null;
			}
			set
			{
				jsonType_ = value == null ? SysJsonType.Null : SysJsonType.String;
				stringValue_ = value;
			}
		}

		/// <summary>
		/// A double is cut toward zero; a string is parsed (0 if it is no number).
		/// </summary>
		public long longValue
		{
			get
			{
				switch (jsonType_)
				{
				case SysJsonType.Long: return longValue_;
				case SysJsonType.Double: return (long)doubleValue_;
				case SysJsonType.Bool: return boolValue_ ? 1 : 0;
				case SysJsonType.String:
					long l;
					if (long.TryParse(stringValue_, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
					return (long)doubleValue;
				}
				return 0;
			}
		}

		public double doubleValue
		{
			get
			{
				switch (jsonType_)
				{
				case SysJsonType.Double: return doubleValue_;
				case SysJsonType.Long: return longValue_;
				case SysJsonType.Bool: return boolValue_ ? 1 : 0;
				case SysJsonType.String:
					double d;
					double.TryParse(stringValue_, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
					return d;
				}
				return 0;
			}
		}

		/// <summary>
		/// A number is true when not zero; a string when it reads "true" (any case) or a number
		/// other than zero.
		/// </summary>
		public bool boolValue
		{
			get
			{
				switch (jsonType_)
				{
				case SysJsonType.Bool: return boolValue_;
				case SysJsonType.Long: return longValue_ != 0;
				case SysJsonType.Double: return doubleValue_ != 0;
				case SysJsonType.String:
					bool b;
					if (bool.TryParse(stringValue_, out b)) return b;
					return doubleValue != 0;
				}
				return false;
			}
			set
			{
				jsonType_ = SysJsonType.Bool;
				boolValue_ = value;
			}
		}

		public int intValue
		{
			get { return (int)longValue; }
		}

		public float floatValue
		{
			get { return (float)doubleValue; }
		}

		public long GetLong() { return longValue; }
		public double GetDouble() { return doubleValue; }
		public bool GetBool() { return boolValue; }
		public string GetString() { return stringValue; }

		/// <summary>
		/// JSONテキストにする（SysJsonParser.MakeStringを参照）.
		/// </summary>
		public string ToString(bool jIndent, bool ignore = true)
		{
			return SysJsonParser.MakeString(this, jIndent, ignore);
		}

		public override string ToString()
		{
			return ToString(false, false);
		}

		private void toDictionary_()
		{
			if (dictionary_ == null)
			{
				jsonType_ = SysJsonType.Dictionary;
				dictionary_ = new Dictionary<string, SysJsonData>();
			}
		}
	}
}
