using LuaInterface;

/// <summary>
/// Reads of a Lua table's fields as C# values (LuaListView reads its Lua class's name this way).
/// </summary>
public static class LuaTableExtension
{
    /// <summary>
    /// The field's value as a string; null when the field is absent, a number is given as its text.
    /// </summary>
    public static string GetStringField(this LuaTable table, string key)
    {
        object value = table[key];
        return value == null ? null : value.ToString();
    }
}
