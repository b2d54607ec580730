/*
 * Post-processing step: each frame the camera's rendered image is copied to the output, passed
 * through CurMaterial's shader whenever a material is assigned.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class CameraTextureClip : MonoBehaviour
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
