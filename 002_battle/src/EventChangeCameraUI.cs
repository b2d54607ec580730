/*
 * Points a plot event at the camera of another event, chosen by its ID, or at the original camera,
 * and stores that choice as "bindid" and "isorigin". RefreshUI loads the saved choice and clears
 * the bind state. The bind button checks the choice and sets the event's name. Write stores data
 * only after a bind has succeeded since the last refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventChangeCameraUI : UIBaseUGUI
{
    private PlotEventInterface m_plotevent;

    private InputField InputFieldEventID;
    private ButtonCustom ButtonBind;
    private Text TextBindReslut;
    private Text TextBindReslutCamera;
    private ButtonCustom ButtonWrite;
    private Text TextWriteReslut;
    private ButtonCustom BtnMask;
    private ButtonCustom ButtonOrginCamera;
    /// <summary>
    /// Reset on each refresh, so even loaded data must be bound again before write accepts it.
    /// </summary>
    private bool bindSuccess = false;
    /// <summary>
    /// 1 means the original camera and 0 a bound event; written as the "isorigin" string and
    /// compared with "1" on load.
    /// </summary>
    private int changeToOriginCamera=0;

    protected override void AwakeBase()
    {
        base.AwakeBase();
         
        InputFieldEventID = FindTransform("InputFieldEventID").GetComponent<InputField>();
        ButtonBind = FindTransform("ButtonBind").GetComponent<ButtonCustom>();
        TextBindReslut = FindTransform("TextBindReslut").GetComponent<Text>();
        TextBindReslutCamera = FindTransform("TextBindReslutCamera").GetComponent<Text>();
        ButtonWrite = FindTransform("ButtonWrite").GetComponent<ButtonCustom>();
        TextWriteReslut = FindTransform("TextWriteReslut").GetComponent<Text>();
        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        ButtonOrginCamera = FindTransform("ButtonOrginCamera").GetComponent<ButtonCustom>();

        ButtonBind.onClickCustom = OnClickButtonBind;
        ButtonWrite.onClickCustom = OnClickButtonWrite;
        BtnMask.onClickCustom = OnClickBtnMask;
        ButtonOrginCamera.onClickCustom = OnClickButtonOrginCamera;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        bindSuccess = false;
        m_plotevent = plotevent;

        TextWriteReslut.gameObject.SetActive(false);
        Dictionary<string, string> data = m_plotevent.GetPlotEventData();
        if (data != null)
        {
            // Only the exact string "1" selects the original camera; any other value is read as a
            // bound event ID.
            if (data["isorigin"].Equals("1"))
            {
                InputFieldEventID.text = string.Empty;
                changeToOriginCamera = 1;
                ButtonOrginCamera.GetComponent<Image>().color = Color.green;
                m_plotevent.SetName(PlotAnimationCameraManager.Instance.orginCamera.name);
            }
            else
            {
                changeToOriginCamera = 0;
                ButtonOrginCamera.GetComponent<Image>().color = Color.white;
                InputFieldEventID.text = data["bindid"];
                // bindid must parse as an integer or int.Parse throws; an ID with no matching
                // event leaves the bind labels unchanged.
                PlotEventInterface bindPlotEvent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));

                if (bindPlotEvent != null)
                {
                    TextBindReslut.gameObject.SetActive(true);
                    TextBindReslutCamera.gameObject.SetActive(true);
                    m_plotevent.SetName(bindPlotEvent.GetName());
                    TextBindReslutCamera.text = m_plotevent.GetName();
                }
            }
        }
        else
        {
            InputFieldEventID.text = string.Empty;
            changeToOriginCamera = 0;
            ButtonOrginCamera.GetComponent<Image>().color = Color.white;
            TextBindReslut.gameObject.SetActive(false);
            TextBindReslutCamera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// There is no control here that sets the flag back to 0; it is reset when saved data with
    /// "isorigin" other than "1" is loaded, or when an event without data is refreshed.
    /// </summary>
    void OnClickButtonOrginCamera(GameObject sender)
    {
        changeToOriginCamera = 1;
        ButtonOrginCamera.GetComponent<Image>().color = Color.green;
    }

    void OnClickBtnMask(GameObject sender)
    {
        this.Show(false);
    }

    void OnClickButtonBind(GameObject sender)
    {
        // Choosing the original camera skips the ID lookup, so the ID field may be empty in that
        // case.
        if (changeToOriginCamera == 0)
        {
            // The ID field must hold an integer. If no event has that ID, nothing changes,
            // including bindSuccess.
            PlotEventInterface bindPlotEvent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(InputFieldEventID.text));
            if (bindPlotEvent != null)
            {
                Transform bindtransform = bindPlotEvent.GetEventTransform();
                m_plotevent.SetName(bindPlotEvent.GetName());
                TextBindReslut.gameObject.SetActive(true);
                TextBindReslutCamera.gameObject.SetActive(true);
                TextBindReslutCamera.text = m_plotevent.GetName();
                bindSuccess = true;
            }
        }
        else
        {
            TextBindReslut.gameObject.SetActive(true);
            TextBindReslutCamera.gameObject.SetActive(true);
            TextBindReslutCamera.text = "切换原相机";
            bindSuccess = true;
        }
    }

    void OnClickButtonWrite(GameObject sender)
    {
        if (bindSuccess)
        {
            TextWriteReslut.gameObject.SetActive(true);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // With the original camera, bindid stores whatever the field holds, which is empty
            // after loading such data.
            dic.Add("bindid", InputFieldEventID.text);
            dic.Add("isorigin", changeToOriginCamera.ToString());
            m_plotevent.SetPlotEventData(dic);
        }
    }
}
