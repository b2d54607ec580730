/*
 * Sets the global shader color "_GlobalColor" once in Awake, in edit mode too, as color times 1.05
 * to the power identity. At identity 0 that is the color itself; at 20 it is about 2.65 times
 * brighter.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ShaderGlobalColor : MonoBehaviour
{
    [Range(0, 20)]
    public float identity = 0;
    public Color color = Color.white;
    void Awake()
    {
        Shader.SetGlobalColor("_GlobalColor", color * Mathf.Pow(1.05f, identity));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
