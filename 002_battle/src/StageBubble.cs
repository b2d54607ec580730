/*
 * Runs a tip bubble that blinks on a cycle. SetTips activates the object, finds its widgets on
 * first use, sets the text and a random phase, and schedules ScreenAdaption for the next frame to
 * keep the bubble inside a right edge. Update shows the offset child for 5 seconds and then hides
 * it for 1.
 */
using UnityEngine;
using GameFramework;

public class StageBubble : MonoBehaviour
{
    private UILabel bubbleTips;
    private UISprite bg;
    private GameObject offset;
    private bool init = false;

    //tips状态
    private float startTime = 0;
    private float showTime = 5f;
    private float hideTime = 1f;

    public void SetTips(string tips)
    {
        gameObject.SetActive(true);
        if (!init)
        {
            this.Init();
        }
        // A random start within the cycle keeps several bubbles from blinking together.
        startTime = UnityEngine.Random.Range(0, 5f);
        bubbleTips.text = tips;
        TimerManager.Instance.CallAtNextFrame(ScreenAdaption, null);
    }

    private void ScreenAdaption()
    {
        bg.ResetAnchors();
        var tfTemp = offset.transform;
        float startX = 0;
        while (tfTemp.parent != null)
        {
            startX += tfTemp.parent.localPosition.x;
            tfTemp = tfTemp.parent;
        }
        startX += offset.transform.localPosition.x;
        // Example: if the parents and offset sum to x 500 and the background is 120 wide at x 0,
        // endX is 449, so offset moves left by 51.
        float endX = 569 - bg.localSize.x - bg.transform.localPosition.x;
        if (startX > endX)
        {
            offset.transform.localPosition -= new Vector3(startX - endX, 0, 0);
        }
    }

    public void HideTips()
    {
        gameObject.SetActive(false);
    }
    void Update()
    {
        startTime += Time.deltaTime;
        if (startTime < showTime)
        {
            if (!offset.activeInHierarchy)
                offset.SetActive(true);
        }
        else
        {
            if (offset.activeInHierarchy)
                offset.SetActive(false);
        }
        if (startTime > showTime + hideTime)
        {
            startTime = 0;
        }
    }

    private void Init()
    {
        bubbleTips = gameObject.FindCom("offset/Tips").GetComponent<UILabel>();
        bg = gameObject.FindCom("offset/Bg").GetComponent<UISprite>();
        offset = gameObject.FindCom("offset");
    }
}
