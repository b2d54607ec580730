/*
 * Returns the UIEventListener for a GameObject by calling its GetEvtListener extension as a plain
 * static method.
 */
using UnityEngine;
public class GoEventHelper
{
    public static UIEventListener GetEvtListener(GameObject targetGo)
    {
        return targetGo.GetEvtListener();
    }
}
