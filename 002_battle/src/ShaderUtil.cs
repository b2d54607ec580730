/*
 * Applies outline shader values to every skinned mesh under a model. One method sets _MainColor,
 * another sets _RimColor and _RimPower, and a Monster overload parses a config string into the rim
 * values. A material without a given property is skipped, so a model can mix shaders.
 */
using UnityEngine;

public class ShaderUtil
{
    /// <summary>
    /// Uses the passed renderers when given, otherwise collects them from modelGo. Returns the
    /// array so a caller can pass it back next time and skip the search. A null array together with
    /// a null or destroyed model yields null.
    /// </summary>
    public static SkinnedMeshRenderer[] SetOutlineMainColor(SkinnedMeshRenderer[] render, GameObject modelGo, Vector3 color)
    {
        if (render == null && !modelGo)
        {
            return null;
        }

        if (render == null && modelGo)
        {
            render = modelGo.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (render == null)
            {
                return null;
            }
        }

        for (int i = 0; i < render.Length; i++)
        {
            // Reading .materials gives this renderer's own material instances, so the colour
            // change stays on this model and does not touch the shared asset.
            foreach (Material material in render[i].materials)
            {
                if (material.HasProperty("_MainColor"))
                {
                    // The three-argument Color keeps alpha at 1, and the vector components are
                    // taken as 0–1 channel values.
                    material.SetColor("_MainColor", new Color(color.x, color.y, color.z));
                }
            }
        }
        return render;
    }


    public static void SetOutlineAttribute(GameObject modelGo, Vector3 color, float rimPower)
    {
        SkinnedMeshRenderer[] modelRenders = modelGo.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer render in modelRenders)
        {
            foreach (Material mat in render.materials)
            {
                if (mat.HasProperty("_RimColor"))
                {
                    mat.SetColor("_RimColor", new Color(color.x, color.y, color.z));
                }

                if (mat.HasProperty("_RimPower"))
                {
                    mat.SetFloat("_RimPower", rimPower);
                }
            }
        }
    }

    public static void SetOutlineAttribute(GameObject modelGo, Monster monsterCfg)
    {
        // Expects "r|g|b|power" with channels from 0 to 255. For example "255|128|0|2" gives
        // colour (1, 0.502, 0) and rim power 2. Any other number of parts is ignored, and a
        // non-numeric part makes float.Parse throw.
        var attri = monsterCfg.shaderAttri.Split('|');
        if (attri.Length != 4) return;

        var color = new Vector3(float.Parse(attri[0]) / 255, float.Parse(attri[1]) / 255, float.Parse(attri[2]) / 255);
        float rimPower = float.Parse(attri[3]);

        SetOutlineAttribute(modelGo, color, rimPower);
    }

}
