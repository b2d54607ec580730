/// <summary>
/// Read-only row pairing a DonateIncomeType with a field name. GroupDonateTypeCfgHelper.GetByType
/// looks rows up by the income type.
/// </summary>
public class GroupDonateTypeCfg
{
    private int id;
    private string fieldName;
    private DonateIncomeType incomeType;

    public int Id { get { return id; } }
    public string FieldName { get { return fieldName; } }
    public DonateIncomeType IncomeType { get { return incomeType; } }
}
