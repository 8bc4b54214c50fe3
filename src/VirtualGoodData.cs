/// <summary>
/// Holds a virtual good's type and amount. ConvertType maps "credits" to SOFT, "bones" to HARD and
/// any other string, null included, to UNKNOWN. The string overload of Create goes through
/// ConvertType and then calls the typed overload.
/// </summary>
public class VirtualGoodData {
	
	public const string SOFT_VIRTUAL_GOOD_KEY = "credits";
	public const string HARD_VIRTUAL_GOOD_KEY = "bones";
	
	public VirtualGoodType Type {get ;set;}
    public static VirtualGoodType ConvertType (string type)
    {
        if(type == SOFT_VIRTUAL_GOOD_KEY) {
            return VirtualGoodType.SOFT;
        } else if(type == HARD_VIRTUAL_GOOD_KEY) {
            return VirtualGoodType.HARD;
        } else {
			return VirtualGoodType.UNKNOWN;	
		}
    }
	
    public static VirtualGoodData Create (string type, int amount) {
        return VirtualGoodData.Create(VirtualGoodData.ConvertType(type), amount);
    }
    
    public static VirtualGoodData Create (VirtualGoodType type, int amount) {
		VirtualGoodData data = new VirtualGoodData();
		data.Type = type;
		data.Amount = amount;

        return data;    
    }
	
	public int Amount { get; set; }
}
