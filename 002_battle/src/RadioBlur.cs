/*
 * Runs a full-screen material on the camera image while isPlayingFx is set, pushing intensity and
 * offsets to it each frame; otherwise copies the image unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RadioBlur : MonoBehaviour
{
    private Vector4 ScreenResolution;
    [Range(-1.0f, 1.0f)]
    public float OffsetX = 0.5f;
    [Range(-1.0f, 1.0f)]
    public float OffsetY = 0.5f;
    public Material CurMaterial;
    [Range(-0.5f, 2.0f)]
    public float Intensity;
    public bool isPlayingFx;

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (CurMaterial != null && isPlayingFx == true)
        {
            // These names must match the material's shader properties.
            CurMaterial.SetFloat("_Intensity", Intensity);
            CurMaterial.SetFloat("_OffsetX", OffsetX);
            CurMaterial.SetFloat("_OffsetY", OffsetY);
            Graphics.Blit(sourceTexture, destTexture, CurMaterial);
        }
        else
            Graphics.Blit(sourceTexture, destTexture);
    }
}
