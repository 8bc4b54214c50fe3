/// <summary>
/// Holds one static UserDataModel reference, shared by all code; it is null until assigned.
/// </summary>
public class Balloon {
	
	public static UserDataModel userData;
}
