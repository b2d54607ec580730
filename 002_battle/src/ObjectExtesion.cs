/// <summary>
/// Extension methods that swap null for the string "null" so values print readably. The array form
/// overwrites the null entries of the caller's own array and returns that same array; a null array
/// comes back as null.
/// </summary>
public static class ObjectExtesion
{
    public const string NullStringRepresentation = "null";
    /// <summary>
    /// 将传入的object类型的参数数组的内容转化为字符串，以便打印
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public static object[] GenNullStrRep(this object[] args)
    {
        if (args != null)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == null)
                    args[i] = NullStringRepresentation;
            }
        }

        return args;
    }

    public static object GenNullStrRep(this object arg)
    {
        return arg == null ? NullStringRepresentation : arg;
    }
}
