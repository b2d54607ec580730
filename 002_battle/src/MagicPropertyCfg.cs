/// <summary>
/// Plain field container holding a property number along with its name, description and icon text.
/// </summary>
public class MagicPropertyCfg
{
    public int property;
    public string description;
    public string propertyIcon;
    public string name;
}
