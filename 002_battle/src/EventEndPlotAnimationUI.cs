/*
 * Edits a plot event that ends the plot animation. RefreshUI must be called with the event before
 * the write button is used, because the click handler writes through the stored reference. Writing
 * needs no binding step, and the mask button only hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventEndPlotAnimationUI : UIBaseUGUI
{
    PlotEventInterface m_plotevent;

    ButtonCustom BtnMask;
    ButtonCustom ButtonWrite;
    Transform TextWriteReslut;

    public EventEndPlotAnimationUI()
        : base()
    {

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();

        ButtonWrite = FindTransform("ButtonWrite").GetComponent<ButtonCustom>();
        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        TextWriteReslut = FindTransform("TextWriteReslut");

        ButtonWrite.onClickCustom = OnClickButtonWrite;
        BtnMask.onClickCustom = OnClickBtnMask;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        m_plotevent = plotevent;

        TextWriteReslut.gameObject.SetActive(false);
    }

    void OnClickButtonWrite(GameObject sender)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("end", "1");
        // Hands the event a new dictionary holding only end = 1, then shows the write result and
        // renames the event to a fixed label.
        m_plotevent.SetPlotEventData(dic);
        TextWriteReslut.gameObject.SetActive(true);
        m_plotevent.SetName("已编辑");
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
    }
}
