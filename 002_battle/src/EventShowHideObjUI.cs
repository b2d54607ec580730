/*
 * Edits a plot event that shows or hides an object, bound to another plot event by numeric ID.
 * RefreshUI restores saved bindid and show values and, when the bound event is found, shows
 * whether show or hide is set. Bind resolves the typed ID through PlotAnimationManager and sets
 * the flag that Write requires. RefreshUI clears that flag each time, so Write does nothing until
 * Bind succeeds after the panel is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventShowHideObjUI : UIBaseUGUI
{
    PlotEventInterface m_plotevent;

    InputField InputFieldEventID;
    InputField InputFieldHideShow;
    ButtonCustom ButtonBind;
    Text TextBindReslut;
    ButtonCustom ButtonWrite;
    Text TextWriteReslut;
    ButtonCustom BtnMask;
    Text TextBindReslutHide;
    Text TextBindReslutShow;

    /// <summary>
    /// Gates OnClickButtonWrite; becomes true only after a bind lookup finds an event.
    /// </summary>
    bool bindSuccess = false;

    public EventShowHideObjUI()
        : base()
    {

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();

        InputFieldEventID = FindTransform("InputFieldEventID").GetComponent<InputField>();
        ButtonBind = FindTransform("ButtonBind").GetComponent<ButtonCustom>();
        TextBindReslut = FindTransform("TextBindReslut").GetComponent<Text>();
        ButtonWrite = FindTransform("ButtonWrite").GetComponent<ButtonCustom>();
        TextWriteReslut = FindTransform("TextWriteReslut").GetComponent<Text>();
        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        TextBindReslutHide = FindTransform("TextBindReslutHide").GetComponent<Text>();
        TextBindReslutShow = FindTransform("TextBindReslutShow").GetComponent<Text>();
        InputFieldHideShow = FindTransform("InputFieldHideShow").GetComponent<InputField>();

        ButtonBind.onClickCustom = OnClickButtonBind;
        ButtonWrite.onClickCustom = OnClickButtonWrite;
        BtnMask.onClickCustom = OnClickBtnMask;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        bindSuccess = false;

        m_plotevent = plotevent;

        TextWriteReslut.gameObject.SetActive(false);

        // A null dictionary means no data was written yet; then all three bind labels are hidden.
        Dictionary<string, string> dic = m_plotevent.GetPlotEventData();
        if (dic != null)
        {
            // Reads "bindid" and "show"; int.Parse throws if the stored ID is not numeric.
            InputFieldEventID.text = dic["bindid"];
            InputFieldHideShow.text = dic["show"];
            PlotEventInterface anchorevent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));
            if (anchorevent != null)
            {
                TextBindReslut.gameObject.SetActive(true);

                // This tests the input field's text, loaded from the stored "show" value above.
                // Values other than "1" or "0" change neither label.
                if (InputFieldHideShow.text.Equals("1"))
                {
                    TextBindReslutShow.gameObject.SetActive(true);
                    TextBindReslutHide.gameObject.SetActive(false);
                }
                else if (InputFieldHideShow.text.Equals("0"))
                {
                    TextBindReslutShow.gameObject.SetActive(false);
                    TextBindReslutHide.gameObject.SetActive(true);
                }

                // The edited event takes the bound event's name, as in OnClickButtonBind.
                m_plotevent.SetName(anchorevent.GetName());
                TextBindReslut.text = m_plotevent.GetName();
            }
        }
        else
        {
            TextBindReslutShow.gameObject.SetActive(false);
            TextBindReslutHide.gameObject.SetActive(false);
            TextBindReslut.gameObject.SetActive(false);
        }
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
    }

    void OnClickButtonBind(GameObject sender)
    {
        // int.Parse throws FormatException on an empty or non-numeric field. Binding does not
        // touch the show and hide labels; those are set only when RefreshUI loads saved data.
        PlotEventInterface anchorevent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));
        if (anchorevent != null)
        {
            Transform target = anchorevent.GetEventTransform();
            m_plotevent.SetName(anchorevent.GetName());
            TextBindReslut.gameObject.SetActive(true);
            TextBindReslut.gameObject.SetActive(true);
            TextBindReslut.text = m_plotevent.GetName();
            bindSuccess = true;
        }
    }

    void OnClickButtonWrite(GameObject sender)
    {
        // Without a prior successful Bind the click is ignored and no result label appears.
        if (bindSuccess)
        {
            TextWriteReslut.gameObject.SetActive(true);
            // Writes the same two keys RefreshUI reads, so a saved event reopens with its fields
            // filled; the show text is stored as typed, and only 1 or 0 later select a label.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("bindid", InputFieldEventID.text);
            dic.Add("show", InputFieldHideShow.text);
            m_plotevent.SetPlotEventData(dic);
        }
    }
}
