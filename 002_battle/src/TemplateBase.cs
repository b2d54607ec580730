/// <summary>
/// Base of the generated table row classes (*Template): one row of a binary table, its columns
/// the public properties of the subclass.
/// </summary>
public abstract class TemplateBase
{
}
