/*
 * Keeps one JSON object in memory and in <name>.json, with the path fixed from
 * StorageFactory.Folder at construction. Load returns false and changes nothing if no file exists;
 * Save replaces both the memory copy and the file.
 */
using System.IO;
using Boomlagoon.JSON;

namespace Branono {
	public class PersistentData : IStorage {
		
		private string path;
		
		public PersistentData(string name) {
			path = Path.Combine(StorageFactory.Folder, name + ".json");
		}
		
		public object Data {
			get {
				return JsonData;
			}
		}
		
		public JSONObject JsonData { get; private set; }
		
		public bool Load() {
			if (!File.Exists(path)) {
				return false;
			}
			
			JsonData = JSONObject.Parse(File.ReadAllText(path));
			return true;
		}
		
		public bool Save(JSONObject data) {
			JsonData = data;
			File.WriteAllText(path, data.ToString());
			return true;
		}
	}
}
