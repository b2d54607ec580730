/*
 * Holds a nested two-value enum, 0 and 1, in an empty class.
 */
namespace TestNamespace
{
    public class AAA
    {
        public enum EnumAAA
        {
            aaa = 0,
            bbb = 1,
        }
    }
}
