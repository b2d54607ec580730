/*
 * Declares ProcessData, an empty class with no fields or methods.
 */
namespace battle
{
    public class ProcessData
    {
    }
}
