/*
 * Drives a speech bubble over a main-city building. ToggleShowState flips the bubble between shown
 * and hidden and reschedules itself through a delayed UI task: shown for the config's continue
 * time, hidden for a random gap. cancel holds the pending task's cancel action, and each
 * reschedule, stop or deactivate runs it first, so only one timer is pending. UpdatePosition
 * places the bubble at a world position plus the config offset.
 */
using System;
using UnityEngine;

public class UIMainCitySpeakItem
{
    private GameObject speakGo;
    private UIMainCitySpeakVo _speakVo;
    private int delayTime;
    private Action cancel;

    private bool isShow = true;

    public UIMainCitySpeakItem(eCityType cityType, GameObject mGo)
    {
        speakGo = mGo;
        _speakVo = new UIMainCitySpeakVo(cityType);
    }

    public void ActiveBubble()
    {
        speakGo.SetActive(false);
        // With isShow false, the first toggle keeps the bubble hidden and waits a random gap
        // before showing it.
        isShow = false;
        ToggleShowState();
    }

    public void DeActiveBubble()
    {
        speakGo.SetActive(false);
        isShow = false;
        // Hides the bubble and ends the pending toggle, so it stays hidden until ActiveBubble runs
        // again.
        cancel = cancel.DoOnceNull();
    }

    public void StopStateToggle()
    {
        cancel = cancel.DoOnceNull();
    }

    private void ToggleShowState()
    {
        // Once the bubble object is gone, the timer is cancelled and the cycle stops.
        if (speakGo == null)
        {
            cancel = cancel.DoOnceNull();
            return;
        }

        speakGo.SetActive(isShow);
        // For example, a continue time of 3 and a random gap of 5 show the bubble for 3 and then
        // hide it for 5, in the task runner's units.
        delayTime = isShow ? speakVo.hideDelayTime : speakVo.nextDelayTime;
        if (isShow)
            SetContent();

        // The state is flipped for the next scheduled call; the old task is cancelled before the
        // new one is stored.
        isShow = !isShow;
        cancel = cancel.DoOnceNull();
        cancel = MultiTasks.AsynUITask.Run(delayTime, ToggleShowState, null);
    }

    public void UpdatePosition(Vector3 pos)
    {
        if (speakGo == null)
            return;

        speakGo.transform.position = pos;
        // The offset is applied in local space after the world position is set.
        var tmpPosition = speakGo.transform.localPosition;
        tmpPosition.x += speakVo.speakCfg.offsetX;
        tmpPosition.y += speakVo.speakCfg.offsetY;
        speakGo.transform.localPosition = tmpPosition;
    }

    private void SetContent()
    {
        speakGo.transform.Find("Label").GetComponent<UILabel>().text = speakVo.Content;
        var bgSprite = speakGo.FindThenScript<UISprite>("Bg");
        bgSprite.flip = UIBasicSprite.Flip.Horizontally;
        // Direction 1 flips the background horizontally; any other value flips it vertically.
        if (speakVo.speakCfg.direction == 1)
            bgSprite.flip = UIBasicSprite.Flip.Horizontally;
        else
            bgSprite.flip = UIBasicSprite.Flip.Vertically;
    }

    public UIMainCitySpeakVo speakVo { get { return _speakVo; } }
}
