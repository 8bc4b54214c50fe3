using Boomlagoon.JSON;

public class Level {
	
	public static UserDataModel userData;
	
	public int Id;
	
	// the level played next: one after the last level finished, which the player's data holds under "level"
	public static Level getNextLevel() {
		Level level = new Level();
		if (userData != null) {
			JSONObject json = userData.UserData.JsonData;
			level.Id = (json != null && json.ContainsKey("level")) ? (int)json.GetNumber("level") + 1 : 1;
		}
		return level;
	}
}
