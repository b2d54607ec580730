/*
 * Edits the bind ID, bind name and effect path of one plot event and writes them back as a string
 * dictionary. RefreshUI must run first, because it sets both the event and the path that write
 * uses. The mask button hides the panel and destroys gameobjCreate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EventAddFXUI : UIBaseUGUI
{
    private ButtonCustom BtnMask;
    private InputField InputFieldBindID;
    private InputField InputFieldBindName;
    private ButtonCustom ButtonActorInfoWrite;
    private ButtonCustom ButtonFXPath;
    private Text TextFXPath;
    private Text TextFXInfoWriteResult;

    private PlotEventInterface plotEvent;
    private GameObject gameobjCreate;
    private string pathFX;

    protected override void AwakeBase()
    {
        base.AwakeBase();

        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        ButtonActorInfoWrite = FindTransform("ButtonActorInfoWrite").GetComponent<ButtonCustom>();
        ButtonFXPath = FindTransform("ButtonFXPath").GetComponent<ButtonCustom>();
        InputFieldBindID = FindTransform("InputFieldBindID").GetComponent<InputField>();
        InputFieldBindName = FindTransform("InputFieldBindName").GetComponent<InputField>();
        TextFXPath = FindTransform("TextFXPath").GetComponent<Text>();
        TextFXInfoWriteResult = FindTransform("TextFXInfoWriteResult").GetComponent<Text>();
        
        BtnMask.onClickCustom = OnClickBtnMask;
        ButtonActorInfoWrite.onClickCustom = OnClickButtonActorInfoWrite;
        ButtonFXPath.onClickCustom = OnClickButtonFXPath;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        plotEvent = plotevent;

        Dictionary<string, string> data = plotevent.GetPlotEventData();
        if (data != null)
        {
            // Saved data must contain bindid, bindName and fxPath, or the indexer throws.
            InputFieldBindID.text = data["bindid"];
            InputFieldBindName.text = data["bindName"];
            pathFX = data["fxPath"];
        }
        else
        {
            InputFieldBindID.text = string.Empty;
            InputFieldBindName.text = string.Empty;
            pathFX = string.Empty;
        }
        // The result label is cleared on every refresh, so it only reflects writes made for the
        // current event.
        TextFXInfoWriteResult.text = string.Empty;
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
        GameObject.Destroy(gameobjCreate);
        gameobjCreate = null;
    }
   

    void OnClickButtonActorInfoWrite(GameObject sender)
    {
       
        // These keys match the ones RefreshUI reads.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("bindid", InputFieldBindID.text);
        dic.Add("bindName", InputFieldBindName.text);
        dic.Add("fxPath", pathFX);
        // The event is named after the last path segment: "fx/hit/spark" gives "spark", a path
        // with no slash is used whole, and an empty path gives an empty name.
        string[] arr = pathFX.Split('/');
        plotEvent.SetName(arr[arr.Length - 1]);
        plotEvent.SetPlotEventData(dic);
        TextFXInfoWriteResult.text = "bindID" + InputFieldBindID.text + " fxPath " + pathFX +
            " bindName " + InputFieldBindName.text;
    }

    void OnClickButtonFXPath(GameObject sender)
    {
        
    }
}
