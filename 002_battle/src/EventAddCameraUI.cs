/*
 * Previews a camera prefab for one plot event and writes its path and pose back to the event.
 * RefreshUI stores the event and takes the path from saved data. Create loads the prefab at that
 * path, wraps it in an empty parent, places the parent from the saved pose and plays the "Play"
 * animation, which the manager's test slider then scrubs. Write stores the path and the parent's
 * pose, and the mask button closes the panel and destroys the preview.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventAddCameraUI : UIBaseUGUI
{ 
    PlotEventInterface plotEvent;

    private ButtonCustom ButtonCameraPath;
    private Text TextPath;
    private ButtonCustom ButtonCameraCreate;
    private ButtonCustom ButtonCameraWrite;
    private Text TextCameraWriteResult;

    private GameObject gameobjCreate;
    private AnimationControl animationControl;
    private Slider SliderExample;
    private Text TextLength; 
    private ButtonCustom BtnMask;
    /// <summary>
    /// Set only by RefreshUI; the path label is for display only.
    /// </summary>
    private string path;
    private Text TextCreateSuccess;

    protected override void AwakeBase()
    {
        base.AwakeBase();

        ButtonCameraPath = FindTransform("ButtonCameraPath").GetComponent<ButtonCustom>();
        TextPath = FindTransform("TextPath").GetComponent<Text>();
        ButtonCameraCreate = FindTransform("ButtonCameraCreate").GetComponent<ButtonCustom>();
        ButtonCameraWrite = FindTransform("ButtonCameraWrite").GetComponent<ButtonCustom>();
        TextCameraWriteResult = FindTransform("TextCameraWriteResult").GetComponent<Text>();
        TextLength = FindTransform("TextLength").GetComponent<Text>();
        SliderExample = FindTransform("SliderExample").GetComponent<Slider>();
        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>(); 
        TextCreateSuccess=FindTransform("TextCreateSuccess").GetComponent<Text>();

        ButtonCameraPath.onClickCustom = OnClickButtonCameraPath;
        ButtonCameraWrite.onClickCustom = OnClickButtonCameraWrite;
        ButtonCameraCreate.onClickCustom = OnClickButtonCameraCreate;
        BtnMask.onClickCustom = OnClickBtnMask;
        // Both the local slider and the manager's test slider feed SliderValueChange; the test
        // slider is registered once the clip length is known.
        SliderExample.onValueChanged.AddListener(SliderValueChange);
    }

    void OnClickBtnMask(GameObject sender)
    {
        Show(false);
        // Unhooks the test slider before destroying the preview so the slider no longer drives its
        // animation.
        PlotAnimationManager.Instance.ShowSliderTest(false);
        PlotAnimationManager.Instance.RemoveListenerUISliderForTest();
        GameObject.Destroy(gameobjCreate);
        gameobjCreate = null;
    }

    void OnClickButtonCameraPath(GameObject sender)
    {
    }

    void OnClickButtonCameraCreate(GameObject sender)
    {
        Debug.LogError("path  " + path);
        // If loading fails, nothing else happens and the success label keeps its state.
        gameobjCreate = AssetManager.Instance.LoadRes(path, typeof(GameObject)) as GameObject;

        if (gameobjCreate != null)
        {
            TextCreateSuccess.gameObject.SetActive(true);
            // gameobjCreate becomes the new empty parent, so pose reads and writes act on it while
            // the loaded object keeps its local transform.
            GameObject empty = new GameObject(gameobjCreate.name);
            gameobjCreate.transform.parent = empty.transform;
            gameobjCreate = empty;
        }
        else
        {
            return;
        }

        // Saved data must hold all six pose keys as floats in the current culture; without data
        // only the position is reset to the origin.
        Dictionary<string, string> data = plotEvent.GetPlotEventData();
        if (data != null)
        {
            Vector3 pos = new Vector3(float.Parse(data["posX"]), float.Parse(data["posY"]), float.Parse(data["posZ"]));
            gameobjCreate.transform.position = pos;
            gameobjCreate.transform.rotation = Quaternion.Euler(new Vector3(float.Parse(data["rotationX"]), float.Parse(data["rotationY"]), float.Parse(data["rotationZ"])));
        }
        else
        {
            gameobjCreate.transform.position = Vector3.zero;
        }

        // An existing AnimationControl is reused; otherwise one is added next to the first
        // Animator found, and a prefab with neither component throws.
        animationControl = gameobjCreate.GetComponentInChildren<AnimationControl>();

        if (animationControl == null)
        {
            Animator animator = gameobjCreate.GetComponentInChildren<Animator>();
            animationControl = animator.gameObject.AddComponent<AnimationControl>();
        }


        // Set before TransferToAnimation so the slider is registered with the real clip length.
        animationControl.animationLengthGotCallback = (float length) =>
        {
            PlotAnimationManager.Instance.ShowSliderTest(true);

            PlotAnimationManager.Instance.RegisterListenerUISliderForTest(SliderValueChange, length);
            
        };
        animationControl.TransferToAnimation("Play");
    }

    void OnClickButtonCameraWrite(GameObject sender)
    {
        // Writing needs a preview because the pose is read from it.
        if (gameobjCreate == null)
        {
            return;
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("path", path);
        dic.Add("posX", gameobjCreate.transform.position.x.ToString());
        dic.Add("posY", gameobjCreate.transform.position.y.ToString());
        dic.Add("posZ", gameobjCreate.transform.position.z.ToString());
        // Euler angles come back in the range 0 to 360, so a saved -90 is written as 270.
        dic.Add("rotationX", gameobjCreate.transform.rotation.eulerAngles.x.ToString());
        dic.Add("rotationY", gameobjCreate.transform.rotation.eulerAngles.y.ToString());
        dic.Add("rotationZ", gameobjCreate.transform.rotation.eulerAngles.z.ToString());
        // The event is named after the wrapper, which carries the loaded object's name.
        plotEvent.SetName(gameobjCreate.name);
        plotEvent.SetPlotEventData(dic);
        TextCameraWriteResult.text = "path " + path + "  pos.x " + gameobjCreate.transform.position.x + "  pos.y "
            + gameobjCreate.transform.position.y + "  pos.z " + gameobjCreate.transform.position.z +
            "  rotationX " + gameobjCreate.transform.rotation.eulerAngles.x + "  rotationY " +
            gameobjCreate.transform.rotation.eulerAngles.y + "  rotationZ " + gameobjCreate.transform.rotation.eulerAngles.z;
    }

    /// <summary>
    /// With no data, path is cleared so the previously shown event's value is not reused.
    /// </summary>
    public void RefreshUI(PlotEventInterface plotevent)
    {
        plotEvent = plotevent;
        Dictionary<string, string> data = plotevent.GetPlotEventData();
        if (data != null)
        {
            path = data["path"];
            TextPath.text = path;
        }
        else
        {
            path = null;
            TextCreateSuccess.gameObject.SetActive(false);
            TextPath.text = "path";
            TextCameraWriteResult.text = "(坐标记录结果)";
        }
    }

    void SliderValueChange(float value)
    {
        // The animation name is fixed to "Play", matching the one started on create.
        if (animationControl != null)
        {
            animationControl.UpdateByProgress(value, "Play");
        }
    }
}
