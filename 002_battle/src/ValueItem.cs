/// <summary>
/// A single bound value (for example a hp figure) shown by a model view.
/// </summary>
public class ValueItem
{
}
