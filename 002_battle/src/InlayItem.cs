/// <summary>
/// Read-only record of one inlaid item, holding its Id, owning id, slot and model id behind getters
/// only.
/// </summary>
public class InlayItem
{
    private string id;
    private string ownerId;
    private int slotId;
    private int modelId;

    public string Id
    {
        get { return id; }
    }

    public string OwnerId
    {
        get { return ownerId; }
    }

    public int SlotId
    {
        get { return slotId; }
    }

    public int ModelId
    {
        get { return modelId; }
    }

}
