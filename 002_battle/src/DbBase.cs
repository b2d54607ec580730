/*
 * Holds a lazily created shared DbBase instance; the class itself has no state or behaviour beyond
 * that.
 */
using System.IO.Compression;


public class DbBase
{
    private static DbBase m_Instance;

    public DbBase()
    {
    }

    public static DbBase instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new DbBase();
            }

            return m_Instance;
        }
    }
}
