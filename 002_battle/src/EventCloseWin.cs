/*
 * On Start, routes clicks on its own object, and on a background sprite beside it if one exists,
 * to a click handler that does nothing.
 */
using UnityEngine;

public class EventCloseWin : MonoBehaviour
{
    public GameObject m_WindowObject = null;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickCloseWinBt;
        // Looks among the siblings, so the object must have a parent; on a root object, parent is
        // null and this line throws.
        Transform blackBg = this.gameObject.transform.parent.Find("BlackBackgroudSprite");
        if (blackBg)
        {
            UIEventListener.Get(blackBg.gameObject).onClick = OnClickCloseWinBt;
        }
    }

    void OnClickCloseWinBt(GameObject button)
    {
    }
}
