/// <summary>
/// Constant names of persistent storage entries, such as the user data store.
/// </summary>
public class PersistentDataName {
	
	public const string PARAMS = "params";
	public const string USER = "UserData";
	public const string APPCENTER_BALLOON = "appcenter-balloon";
	public const string APPCENTER_LEVEL = "appcenter-level";
}
