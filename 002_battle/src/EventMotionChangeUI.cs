/*
 * Edits a plot event that changes an actor's motion by binding it to another plot event found by
 * numeric ID. RefreshUI loads any saved data into the three input fields. Bind looks the typed ID
 * up in PlotAnimationManager and sets the success flag. Write saves the fields only after that
 * flag is set. The flag is cleared on every RefreshUI, so even reopening an already saved event
 * needs Bind pressed again before Write takes effect.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventMotionChangeUI : UIBaseUGUI
{
    ButtonCustom BtnMask;
    Text TextIDBind;
    InputField InputFieldEventID;
    ButtonCustom ButtonBind;
    Text TextBindReslutChangeMotion;
    ButtonCustom ButtonWrite;
    Text TextWriteReslut;
    InputField InputFieldMotionPlay;
    Text TextBindReslut;
    InputField InputFieldCycle;

    /// <summary>
    /// Set only by a successful OnClickButtonBind; gates OnClickButtonWrite.
    /// </summary>
    bool bindSuccess = false;
    PlotEventInterface m_plotevent;

    public EventMotionChangeUI()
        : base()
    {

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();

        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        TextIDBind = FindTransform("TextIDBind").GetComponent<Text>();
        InputFieldEventID = FindTransform("InputFieldEventID").GetComponent<InputField>();
        ButtonBind = FindTransform("ButtonBind").GetComponent<ButtonCustom>();
        TextBindReslutChangeMotion = FindTransform("TextBindReslutChangeMotion").GetComponent<Text>();
        ButtonWrite = FindTransform("ButtonWrite").GetComponent<ButtonCustom>();
        TextWriteReslut = FindTransform("TextWriteReslut").GetComponent<Text>();
        InputFieldMotionPlay = FindTransform("InputFieldMotionPlay").GetComponent<InputField>();
        TextBindReslut = FindTransform("TextBindReslut").GetComponent<Text>();
        InputFieldCycle = FindTransform("InputFieldCycle").GetComponent<InputField>();

        BtnMask.onClickCustom = OnClickBtnMask;
        ButtonBind.onClickCustom = OnClickButtonBind;
        ButtonWrite.onClickCustom = OnClickButtonWrite;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        bindSuccess = false;

        m_plotevent = plotevent;

        TextWriteReslut.gameObject.SetActive(false);

        Dictionary<string, string> dic = m_plotevent.GetPlotEventData();
        // A null dictionary means nothing was saved yet, so the fields are cleared and the bind
        // labels hidden.
        if (dic != null)
        {
            // Reads the keys bindid, bindmotion and cycle that OnClickButtonWrite stores; a
            // missing key throws KeyNotFoundException and a non-numeric ID makes int.Parse throw.
            InputFieldEventID.text = dic["bindid"];
            PlotEventInterface anchorevent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));
            if (anchorevent != null)
            {
                TextBindReslut.gameObject.SetActive(true);
                TextBindReslutChangeMotion.gameObject.SetActive(true);
                // The edited event takes the bound event's name, which is then shown as the bind
                // result.
                m_plotevent.SetName(anchorevent.GetName());
                TextBindReslutChangeMotion.text = m_plotevent.GetName();
            }

            InputFieldMotionPlay.text = dic["bindmotion"];
            InputFieldCycle.text = dic["cycle"];
        }
        else
        {
            TextBindReslut.gameObject.SetActive(false);
            TextBindReslutChangeMotion.gameObject.SetActive(false);
            InputFieldEventID.text = string.Empty;
            InputFieldMotionPlay.text = string.Empty;
            InputFieldCycle.text = string.Empty;
        }
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
    }

    void OnClickButtonBind(GameObject sender)
    {
        // int.Parse throws FormatException on an empty or non-numeric field; an ID with no
        // matching event leaves the flag and labels unchanged.
        PlotEventInterface anchorevent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));
        if (anchorevent != null)
        {
            Transform target = anchorevent.GetEventTransform();
            m_plotevent.SetName(anchorevent.GetName());
            TextBindReslut.gameObject.SetActive(true);
            TextBindReslutChangeMotion.gameObject.SetActive(true);
            TextBindReslutChangeMotion.text = m_plotevent.GetName();
            bindSuccess = true;
        }
    }

    void OnClickButtonWrite(GameObject sender)
    {
        if (bindSuccess)
        {
            TextWriteReslut.gameObject.SetActive(true);
            // The three field texts are stored as typed, with no check on the motion name or cycle
            // value.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("bindid", InputFieldEventID.text);
            dic.Add("cycle", InputFieldCycle.text);
            dic.Add("bindmotion", InputFieldMotionPlay.text);
            m_plotevent.SetPlotEventData(dic);
        }
    }
}
