/*
 * Only logs an error on Awake, pointing to UIEffectToWidget instead.
 */
using UnityEngine;

public class UIEffectToWidgetSupportClip : MonoBehaviour
{
    void Awake()
    {
        Debug.LogError(string.Format("UIEffectToWidgetSupportClip脚本已废弃，请用UIEffectToWidget替换!!!"));
    }
}
