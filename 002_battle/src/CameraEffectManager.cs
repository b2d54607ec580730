/*
 * Adds or removes a CameraGrayEffect component on a given camera's object through a lazily created
 * shared instance.
 */
using UnityEngine;

public class CameraEffectManager
{
    #region Singleton

    private static CameraEffectManager m_Instance;

    public static CameraEffectManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CameraEffectManager();
            }

            return m_Instance;
        }
    }
    #endregion

    public void AddCameraGrayEffect(Transform camera, float effectAmount)
    {
        // Each call adds another component, so calling twice leaves two, and
        // RemoveCameraGrayEffect takes away only the one that GetComponent finds.
        CameraGrayEffect effect = camera.gameObject.AddComponent<CameraGrayEffect>();
        effect.grayScaleAmount = effectAmount;
    }

    public void RemoveCameraGrayEffect(Transform camera)
    {
        CameraGrayEffect effect = camera.gameObject.GetComponent<CameraGrayEffect>();
        if (effect != null)
        {
            // Unity destroys the component at the end of the current frame, not immediately.
            GameObject.Destroy(effect);
        }
    }
}
