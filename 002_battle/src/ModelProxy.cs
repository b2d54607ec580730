/// <summary>
/// What a bound UI element hands to its model view's click handler: the data item it shows.
/// </summary>
public class ModelProxy
{
    public object welrovoData;
}
