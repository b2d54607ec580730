/*
 * Only logs an error on Awake, pointing to UIEffectToWidget instead.
 */
using UnityEngine;
using FRP;
public class UIRenderQueueToWidget : MonoBehaviour
{
    void Awake()
    {
        Debug.LogError("UIRenderQueueToWidget脚本已废弃，请用UIEffectToWidget替换!!!");
    }
}
