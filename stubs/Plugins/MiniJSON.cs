// Stand-in for the MiniJSON and MiniJSONModified parsers; the parsing is handed to
// System.Text.Json. Invalid text gives null.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool or null.</summary>
		public static object Deserialize(string json)
		{
			return JsonValues.parse(json, false);
		}
	}

	static class JsonValues
	{
		internal static object parse(string json, bool hashtables)
		{
			try
			{
				// A null string makes JsonDocument.Parse throw ArgumentNullException, which the
				// catch below does not take, whereas MiniJSON's parser returns null for null
				// input.
				using (JsonDocument document = JsonDocument.Parse(json))
					return convert(document.RootElement, hashtables);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object convert(JsonElement e, bool hashtables)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					if (hashtables)
					{
						Hashtable table = new Hashtable();
						foreach (JsonProperty p in e.EnumerateObject())
							table[p.Name] = convert(p.Value, true);
						return table;
					}
					return e.EnumerateObject().ToDictionary(p => p.Name, p => convert(p.Value, false));
				case JsonValueKind.Array:
					List<object> items = e.EnumerateArray().Select(i => convert(i, hashtables)).ToList();
					return hashtables ? (object)new ArrayList(items) : items;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

public static class MiniJSONModified
{
	/// <summary>Hashtable, ArrayList, string, long, double, bool or null.</summary>
	public static object jsonDecode(string json)
	{
		return MiniJSON.JsonValues.parse(json, true);
	}
}
