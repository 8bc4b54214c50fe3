// Stand-in for the insights (analytics) server's client (not rebuilt here): prints each event it would send and keeps it.
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono.Services {
	public class InsightsService {
		
		public List<KeyValuePair<int, JSONObject>> Events = new List<KeyValuePair<int, JSONObject>>();
		
		public void TrackEvent(int eventID, JSONObject data, int timestamp) {
			UnityEngine.Debug.Log("InsightsService :: TrackEvent -> eventID = " + eventID + " data = " + data + " timestamp = " + timestamp);
			Events.Add(new KeyValuePair<int, JSONObject>(eventID, data));
		}
	}
}
