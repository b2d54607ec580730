/// <summary>
/// Holds the fields shared by every item config row; the item config classes below extend it, and
/// ItemCfgHelper looks rows up by id.
/// </summary>
public class BaseItemCfg
{
    public int id;
    public string name;
    public int quality;
    public int stackNum;
    public string icon;
    public string atlas;
    public string description;
    public int sellPrice; 
    public int cost; 
    public int enchantExp; 
    public int consumeType;
	public string attrDesc;
	public int  priority;
	public string  imagename;
}
