namespace Welrovo.ViewModel
{
    /// <summary>
    /// Base of the battle views that point at the map; the main role's UI is one of them.
    /// </summary>
    public interface IBattleMapPointerView
    {
    }
}
