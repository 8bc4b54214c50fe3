/// <summary>
/// Kinds of virtual good; the tests expect "credits" to map to SOFT, "bones" to HARD, and anything
/// else to UNKNOWN.
/// </summary>
public enum VirtualGoodType {
	SOFT,
	HARD,
	UNKNOWN
}
