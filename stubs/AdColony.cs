// Stand-in for the AdColony ad network (not rebuilt here): a video is available for each zone that Configure was given.
using System.Collections.Generic;

public class AdColony {
	
	private static List<string> zones = new List<string>();
	
	public static void Configure(string version, string appId, string[] zoneIds) {
		UnityEngine.Debug.Log("AdColony :: Configure -> appId = " + appId + " - zones = " + string.Join(", ", zoneIds));
		zones = new List<string>(zoneIds);
	}
	
	public static bool IsVideoAvailable(string zoneId) {
		return zones.Contains(zoneId);
	}
}
