/*
 * Lazily creates one shared cache whose Init registers a listener that sets magicHaveChanged
 * whenever a normal magic-change event fires.
 */
using UIEventSystem;

public class EmbattleDataCache
{
    private static EmbattleDataCache m_Instance;

    /// <summary>
    /// Set to true by the listener; no code here sets it back to false.
    /// </summary>
    public bool magicHaveChanged;

    public EmbattleDataCache()
    {

    }

    public static EmbattleDataCache Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new EmbattleDataCache();
            }
            return m_Instance;
        }
    }

    public void Init()
    {
        UIEventMgr.Register(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString(), delegate(string typ, object arg)
        {
            magicHaveChanged = true;
        });
    }
}
