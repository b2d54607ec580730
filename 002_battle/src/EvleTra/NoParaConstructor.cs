namespace EvleTra{
/// <summary>
/// Marks the types that ObjPoolTool may hand out: built through their constructor without parameters.
/// </summary>
public interface NoParaConstructor
{
}
}
