/*
 * Renders the camera image through a gray-scale shader and sends grayScaleAmount to it as _Amount
 * each frame. The shader is looked up in Awake, and Start turns the component off where image
 * effects or the shader are not supported. OnRenderImage falls back to a plain copy when the
 * shader was not found.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraGrayEffect : MonoBehaviour
{
    #region Variables
    private Shader currentShader;
    private Material curMaterial;

    [Range(0.0f, 1.0f)]
    public float grayScaleAmount = 1.0f;
    #endregion

    #region Properties
    public Material material
    {
        get
        {
            if (curMaterial == null)
            {
                // Created on first use from the shader found in Awake, then reused.
                curMaterial = new Material(currentShader);
            }
            return curMaterial;
        }
    }
    #endregion

    void Awake()
    {
        currentShader = Shader.Find("RW/Camera/CameraGrayEffect");
    }

    void Start()
    {
        if (SystemInfo.supportsImageEffects == false)
        {
            enabled = false;
            return;
        }

        if (currentShader != null && !currentShader.isSupported)
        {
            enabled = false;
        }
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (currentShader != null)
        {
            material.SetFloat("_Amount", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else
        {
            // With no shader the image passes through unchanged.
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

}
