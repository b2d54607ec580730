/*
 * Records the sound path of one plot event: RefreshUI stores the event and shows the saved path or
 * a placeholder, and write stores the path under "soundPath" and names the event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventAddSoundUI : UIBaseUGUI
{

    private string pathSound = string.Empty;
    private ButtonCustom BtnMask;
    private ButtonCustom ButtonSoundInfoWrite;
    private ButtonCustom ButtonSoundPath;
    private Text TextSoundPath;
    private Text TextWriteSuccess;

    private PlotEventInterface plotEvent;

    protected override void AwakeBase()
    {
        base.AwakeBase();

        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        ButtonSoundInfoWrite = FindTransform("ButtonSoundInfoWrite").GetComponent<ButtonCustom>();
        ButtonSoundPath = FindTransform("ButtonSoundPath").GetComponent<ButtonCustom>();
        TextSoundPath = FindTransform("TextSoundPath").GetComponent<Text>();
        TextWriteSuccess = FindTransform("TextWriteSuccess").GetComponent<Text>();

        BtnMask.onClickCustom = OnClickBtnMask;
        ButtonSoundInfoWrite.onClickCustom = OnClickButtonSoundInfoWrite;
        ButtonSoundPath.onClickCustom = OnClickButtonSoundPath;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        // The success label is hidden on each refresh and shown only after a write.
        TextWriteSuccess.gameObject.SetActive(false);
        plotEvent = plotevent;

        Dictionary<string, string> data = plotevent.GetPlotEventData();
        if (data != null)
        {
            TextSoundPath.text = data["soundPath"];
            pathSound = data["soundPath"];
        }
        else
        {
            // The placeholder is for display only; pathSound stays empty, so writing now stores an
            // empty path and an empty name.
            TextSoundPath.text = ".mp3";
            pathSound = string.Empty;
        }
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
    }


    void OnClickButtonSoundInfoWrite(GameObject sender)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("soundPath", pathSound);
        // The last slash-separated segment names the event: "sound/ui/click.mp3" gives
        // "click.mp3".
        string[] arr = pathSound.Split('/');
        plotEvent.SetName(arr[arr.Length - 1]);
        plotEvent.SetPlotEventData(dic);
        TextWriteSuccess.gameObject.SetActive(true);
    }

    void OnClickButtonSoundPath(GameObject sender)
    {
     
    }
}
