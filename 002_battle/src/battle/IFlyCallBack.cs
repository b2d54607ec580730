/*
 * Declares an abstract callback type whose subclasses implement DoCallBack.
 */
namespace battle
{
    abstract class IFlyCallBack
    {
        public abstract void DoCallBack();
    }
}
