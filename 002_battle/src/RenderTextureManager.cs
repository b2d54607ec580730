/*
 * Lazily created singleton holding one ARGB32 render texture.
 */
using UnityEngine;

public class RenderTextureManager
{
	private static RenderTextureManager m_Instance= null;

    /// <summary>
    /// Created at the screen size that is current when the first Instance access constructs the
    /// manager.
    /// </summary>
    public RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 1, RenderTextureFormat.ARGB32);

    public static RenderTextureManager Instance
    {
        get
        {
            if(m_Instance == null)
            {
                m_Instance = new RenderTextureManager();
            }
            return m_Instance;
        }
    }
}
