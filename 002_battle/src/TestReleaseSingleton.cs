/*
 * Holds one lazily created shared instance with public texture fields and a name-keyed Texture2D
 * dictionary, created on first read of Instance without any locking.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestReleaseSingleton {

    public UITexture textureCacha;
    public Texture2D texture2DCache;

    public Dictionary<string, Texture2D> dicTexture2D = new Dictionary<string, Texture2D>();

    static private TestReleaseSingleton m_Instance;
    static public TestReleaseSingleton Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new TestReleaseSingleton();
            }
            return m_Instance; 
        }
    }
}
