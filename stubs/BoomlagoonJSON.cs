// Small working replacement for Boomlagoon.JSON (not served by NuGet): flat objects of strings, numbers and booleans,
// written and parsed through System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Boomlagoon.JSON {
	public class JSONValue {
		
		public object Value { get; private set; }
		
		private JSONValue(object value) {
			Value = value;
		}
		
		public static implicit operator JSONValue(string value) {
			return new JSONValue(value);
		}
		
		public static implicit operator JSONValue(double value) {
			return new JSONValue(value);
		}
		
		public static implicit operator JSONValue(bool value) {
			return new JSONValue(value);
		}
	}
	
	public class JSONObject {
		
		private Dictionary<string, object> values = new Dictionary<string, object>();
		
		public void Add(string key, JSONValue value) {
			values[key] = value.Value;
		}
		
		public bool ContainsKey(string key) {
			return values.ContainsKey(key);
		}
		
		public double GetNumber(string key) {
			return (double)values[key];
		}
		
		public string GetString(string key) {
			return (string)values[key];
		}
		
		public bool GetBoolean(string key) {
			return (bool)values[key];
		}
		
		public override string ToString() {
			return JsonSerializer.Serialize(values);
		}
		
		public static JSONObject Parse(string text) {
			JSONObject json = new JSONObject();
			foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(text)) {
				if (pair.Value.ValueKind == JsonValueKind.String) {
					json.Add(pair.Key, pair.Value.GetString());
				} else if (pair.Value.ValueKind == JsonValueKind.Number) {
					json.Add(pair.Key, pair.Value.GetDouble());
				} else {
					// Every value that is neither a string nor a number is read as a boolean, so
					// arrays, nested objects and null throw here; Boomlagoon.JSON parses all of
					// those.
					json.Add(pair.Key, pair.Value.GetBoolean());
				}
			}
			return json;
		}
	}
}
