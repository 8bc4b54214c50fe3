/*
 * Storage for one JSON object, which is loaded and saved with a success flag.
 */
using Boomlagoon.JSON;

namespace Branono {
	public interface IStorage {
		object Data { get; }
		JSONObject JsonData { get; }
		bool Load();
		bool Save(JSONObject data);
	}
}
