/*
 * Converts between JSON text and the SysJsonData tree using System.Text.Json. Reading parses the
 * text into a JsonDocument, then fromElement_ walks the root recursively into dictionaries, lists
 * and scalars. Writing walks the tree recursively in write_ into a Utf8JsonWriter over a memory
 * stream. parse_ fails quietly and is also used by SysJsonUtil; MakeJsonData wraps it and logs a
 * fatal error.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace DRAROTEC
{
	/// <summary>
	/// JSONテキストとSysJsonDataの相互変換.
	/// </summary>
	public static class SysJsonParser
	{
		/// <summary>
		/// JSONテキストを解析する. Whole numbers become Long, other numbers Double.
		/// Returns null for text that does not parse, and leaves a fatal error in SysJsonUtil.
		/// </summary>
		public static SysJsonData MakeJsonData(string jsonText)
		{
			SysJsonData data = parse_(jsonText);
			if (data == null)
			{
				// The message gives only the text's length, so the log never holds the text
				// itself.
				SysJsonUtil.AddError("JSON parse error: " + (jsonText == null ? "null" : jsonText.Length + " chars"), true);
			}
			return data;
		}

		/// <summary>
		/// JSONテキストにする. indent writes one member to a line; escapeUnicode writes every
		/// character outside ASCII as \uXXXX.
		/// </summary>
		public static string MakeString(SysJsonData data, bool indent, bool escapeUnicode)
		{
			var options = new JsonWriterOptions
			{
				Indented = indent,
				Encoder = escapeUnicode ? JavaScriptEncoder.Default : JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
			};
			using (var stream = new MemoryStream())
			{
				// The writer must be disposed before the stream is read, because disposing it
				// flushes what it has buffered.
				using (var writer = new Utf8JsonWriter(stream, options))
				{
					write_(writer, data);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		/// Parses without leaving an error; null when the text is no JSON.
		/// </summary>
		internal static SysJsonData parse_(string jsonText)
		{
			// JsonDocument.Parse would throw ArgumentNullException for null, and the catch below
			// does not take that.
			if (string.IsNullOrEmpty(jsonText)) return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(jsonText))
				{
					// Each value is copied into SysJsonData before the document is disposed, so
					// nothing in the result depends on it.
					return fromElement_(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static SysJsonData fromElement_(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				SysJsonData dictionary = SysJsonData.CreateDictionary();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					dictionary[property.Name] = fromElement_(property.Value);
				}
				return dictionary;
			case JsonValueKind.Array:
				SysJsonData list = SysJsonData.CreateList();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(fromElement_(item));
				}
				return list;
			case JsonValueKind.String:
				return new SysJsonData(element.GetString());
			case JsonValueKind.Number:
				long l;
				// A whole number that fits in a long is stored as Long; 3 becomes Long, and 2.5 or
				// a value beyond long's range becomes Double.
				if (element.TryGetInt64(out l)) return new SysJsonData(l);
				return new SysJsonData(element.GetDouble());
			case JsonValueKind.True:
				return new SysJsonData(true);
			case JsonValueKind.False:
				return new SysJsonData(false);
			}
			// JSON null reaches here and becomes a default-constructed value.
			return new SysJsonData();
		}

		private static void write_(Utf8JsonWriter writer, SysJsonData data)
		{
			switch (data.jsonType)
			{
			case SysJsonType.Dictionary:
				writer.WriteStartObject();
				foreach (var pair in data.dictionary)
				{
					writer.WritePropertyName(pair.Key);
					write_(writer, pair.Value);
				}
				writer.WriteEndObject();
				break;
			case SysJsonType.List:
				writer.WriteStartArray();
				foreach (SysJsonData item in data.list)
				{
					write_(writer, item);
				}
				writer.WriteEndArray();
				break;
			case SysJsonType.String: writer.WriteStringValue(data.stringValue); break;
			case SysJsonType.Long: writer.WriteNumberValue(data.longValue); break;
			case SysJsonType.Double: writer.WriteNumberValue(data.doubleValue); break;
			case SysJsonType.Bool: writer.WriteBooleanValue(data.boolValue); break;
			// Null, and any type not listed above, is written as JSON null.
			default: writer.WriteNullValue(); break;
			}
		}
	}
}
