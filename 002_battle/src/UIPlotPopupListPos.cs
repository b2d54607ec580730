/*
 * Needs a UISprite on the same object and keeps a serialized isSetPos flag, which SetPopupListPos
 * sets to true.
 */
using UnityEngine;

#region 经典悬浮球气泡编辑方式
[RequireComponent(typeof(UISprite))]
public class UIPlotPopupListPos : MonoBehaviour
{
    [SerializeField]
    private bool isSetPos = false;
    
    void Update()
    {
    }

    public void SetPopupListPos()
    {
        isSetPos = true;
    }
}

#endregion
