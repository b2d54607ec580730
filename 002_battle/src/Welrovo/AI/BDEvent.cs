/*
 * Abstract base for AI events, carrying a string key.
 */
namespace Welrovo.AI
{

    public abstract class BDEvent
    {
        public string key;
    }
}
