/// <summary>
/// Base of the generated row classes (*Template) of the binary config tables.
/// </summary>
public abstract class TemplateBase
{
}
