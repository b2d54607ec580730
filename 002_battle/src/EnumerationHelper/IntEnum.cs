/*
 * Returns a struct type's values as an array and maps one value to an int index.
 */
namespace EnumerationHelper
{
    public interface IntEnum<T> where T : struct
    {
        T[] getEnums();
        int getIndex(T e);
    }
}
