/*
 * Applies a full-screen material to the camera's final image every frame, or copies the image
 * unchanged when no material is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraOverlayRW : MonoBehaviour
{
    public Material CurMaterial;

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (CurMaterial != null)
        {
            Graphics.Blit(sourceTexture, destTexture, CurMaterial);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

}
