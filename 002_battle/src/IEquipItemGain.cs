/// <summary>
/// Contract for a view that takes one equipment gain data item.
/// </summary>
public interface IEquipItemGain
{
    void SetData(IEquipItemGainData data);
}
