/*
 * Bobs an object above a sprite: it starts at the sprite's top edge and moves 22 units up and back
 * in a linear, one-second ping-pong loop.
 */
using UnityEngine;

public class UpDownMotion : MonoBehaviour {
    public UISprite parentObj;
	// Use this for initialization
	public void  Awake () {
        // Runs by itself only when parentObj is assigned before Awake; otherwise callers invoke
        // showMotion.
        if (parentObj != null)
        {
            showMotion(parentObj);
        }
	}

    public void showMotion(UISprite parentUI)
    {
        if (parentUI == null)
        {
            return;
        }
        float posY=parentUI.transform.localPosition.y+parentUI.height;
        transform.localPosition = new Vector3(0,posY,0);
        posY += 22;
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", posY, "time",
        1f,"oncomplete", "resetPosition", "oncompletetarget", gameObject, "looptype",
        iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
    }
}
