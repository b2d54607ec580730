/*
 * Builds and previews the actor for one plot event, then writes its setup back to that event as a
 * string dictionary. RefreshUI must run first, because it stores the event and fills the fields
 * from saved data or clears them. The create button picks a model source and wraps the model in an
 * empty parent. It places that parent from the saved pose and, when a controller path is set,
 * hooks the manager's test slider so it scrubs the named animation. The write button reads the
 * parent's pose and the fields back into the same keys, and the mask button closes the panel and
 * destroys the preview.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EventAddActorUI : UIBaseUGUI
{
    private ButtonCustom BtnMask;
    private InputField InputFieldActorID;
    private ButtonCustom ButtonControllerPath;
    private Text TextControllerPath;
    private ButtonCustom ButtonActorCreate;
    private Text TextCreateSuccess;
    private ButtonCustom ButtonActorInfoWrite;
    private Text TextActorInfoWriteResult;
    private InputField InputFieldTestAnimation;
    private ButtonCustom ButtonActorPath;
    private Text TextActorPath;
    private ButtonCustom ButtonActorFromOccupation;

    private PlotEventInterface plotEvent;
    /// <summary>
    /// Kept apart from the labels, which may show placeholder or occupation text instead of a real
    /// path; these values are the ones that get written.
    /// </summary>
    private string pathController = string.Empty;
    private string pathActor = string.Empty;
    private AnimationControl animationControl;
    private GameObject gameobjCreate;
    /// <summary>
    /// When creating, this flag is checked before the actor ID and the prefab path; it is written
    /// as "occupation" "1" or "0".
    /// </summary>
    private bool isFromOccupation = false;

    /// <summary>
    /// Caches the named child widgets and routes their clicks; every lookup assumes that child
    /// exists in the panel.
    /// </summary>
    protected override void AwakeBase()
    {
        base.AwakeBase();

        BtnMask = FindTransform("BtnMask").GetComponent<ButtonCustom>();
        InputFieldActorID = FindTransform("InputFieldActorID").GetComponent<InputField>();
        ButtonControllerPath = FindTransform("ButtonControllerPath").GetComponent<ButtonCustom>();
        TextControllerPath = FindTransform("TextControllerPath").GetComponent<Text>();
        ButtonActorCreate = FindTransform("ButtonActorCreate").GetComponent<ButtonCustom>();
        TextCreateSuccess = FindTransform("TextCreateSuccess").GetComponent<Text>();
        ButtonActorInfoWrite = FindTransform("ButtonActorInfoWrite").GetComponent<ButtonCustom>();
        TextActorInfoWriteResult = FindTransform("TextActorInfoWriteResult").GetComponent<Text>();
        InputFieldTestAnimation = FindTransform("InputFieldTestAnimation").GetComponent<InputField>();
        ButtonActorPath = FindTransform("ButtonActorPath").GetComponent<ButtonCustom>();
        TextActorPath = FindTransform("TextActorPath").GetComponent<Text>();
        ButtonActorFromOccupation = FindTransform("ButtonActorFromOccupation").GetComponent<ButtonCustom>();

        BtnMask.onClickCustom = OnClickBtnMask;
        ButtonControllerPath.onClickCustom = OnClickButtonControllerPath;
        ButtonActorCreate.onClickCustom = OnClickButtonActorCreate;
        ButtonActorInfoWrite.onClickCustom = OnClickButtonActorInfoWrite;
        ButtonActorPath.onClickCustom = OnClickButtonActorPath;
        ButtonActorFromOccupation.onClickCustom = OnClickButtonActorFromOccupation;
    }

    public void RefreshUI(PlotEventInterface plotevent)
    {
        plotEvent = plotevent;
        isFromOccupation = false;

        // Saved data must hold the keys pathController, actorID, pathActor and occupation, or the
        // indexer throws; occupation must also parse as an integer.
        Dictionary<string, string> data = plotevent.GetPlotEventData();
        if (data != null)
        {
            pathController = data["pathController"];
            TextControllerPath.text = pathController;
            InputFieldActorID.text = data["actorID"];
            TextActorPath.text = data["pathActor"];
            // pathActor is read from the label before the occupation check may overwrite it, so
            // the saved prefab path survives even when the label shows the occupation text.
            pathActor = TextActorPath.text;
            if (int.Parse(data["occupation"]) == 1)
            {
                isFromOccupation = true;
                TextActorPath.text = "来自职业";
            }
        }
        else
        {
            // Without saved data, the fields, labels and both paths are cleared so values from the
            // previous event are not carried over.
            TextCreateSuccess.gameObject.SetActive(false);
            InputFieldActorID.text = string.Empty;
            TextActorInfoWriteResult.text = "(坐标记录结果)";
            InputFieldTestAnimation.text = string.Empty;
            TextCreateSuccess.gameObject.SetActive(false);
            TextActorPath.text = ".prefab";
            TextControllerPath.text = ".controller";
            pathController = string.Empty;
            pathActor = string.Empty;
        }
    }

    void OnClickButtonActorFromOccupation(GameObject sender)
    {
        // Only the flag and the label change; pathActor keeps its value and is still written with
        // the event.
        isFromOccupation = true;
        TextActorPath.text = "来自职业";
    }

    void OnClickButtonActorPath(GameObject sender)
    {
      
    }

    void OnClickBtnMask(GameObject sender)
    {
        // Removing the slider listener stops SliderValueChange from driving the preview's
        // animation after the panel closes.
        Show(false);
        PlotAnimationManager.Instance.ShowSliderTest(false);
        PlotAnimationManager.Instance.RemoveListenerUISliderForTest();
        GameObject.Destroy(gameobjCreate);
        gameobjCreate = null;
        animationControl = null;
    }

    void OnClickButtonControllerPath(GameObject sender)
    {
       
    }

    void OnClickButtonActorCreate(GameObject sender)
    {
        // Only one preview exists at a time; pressing create again replaces it.
        if (gameobjCreate != null)
        {
            GameObject.Destroy(gameobjCreate);
            gameobjCreate = null;
        }

        // Source priority: the occupation flag loads a fixed model ID, then a non-empty actor ID
        // field, then the prefab path; with none of these nothing is created.
        if (isFromOccupation == true)
        {
            gameobjCreate = battle.UnitModelLoader.Instance.CreateModelFromPool("100001");
        }
        else if (InputFieldActorID.text.Length > 0) //从actorid录入
        {
            gameobjCreate = battle.UnitModelLoader.Instance.CreateModelFromPool(InputFieldActorID.text);
        }
        else if (!string.IsNullOrEmpty(pathActor)) //从路径录入
        {
            gameobjCreate = AssetManager.Instance.LoadRes(pathActor, typeof(GameObject)) as GameObject;
        }
        else 
        {
            return;
        }
        if (gameobjCreate != null)
        {
            // The model is reparented under a new empty object of the same name, and gameobjCreate
            // then refers to that wrapper, so the saved pose is applied to and read from the
            // wrapper while the model keeps its own local offset.
            GameObject empty = new GameObject(gameobjCreate.name);
            gameobjCreate.transform.parent = empty.transform;
            gameobjCreate = empty;
        }
        else
        {
            return;
        }

        // If the controller fails to load, no animation or slider is set up.
        if (!string.IsNullOrEmpty(pathController))
        {
            RuntimeAnimatorController controller = AssetManager.Instance.LoadRes(pathController, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            if (controller != null)
            {
                // An existing AnimationControl is reused as is; the loaded controller is assigned
                // to the Animator only when a new AnimationControl is added. A model with neither
                // component throws here.
                animationControl = gameobjCreate.GetComponentInChildren<AnimationControl>();

                if (animationControl == null)
                {
                    Animator animator = gameobjCreate.GetComponentInChildren<Animator>();
                    animationControl = animator.gameObject.AddComponent<AnimationControl>();
                    animator.runtimeAnimatorController = controller;
                }

                animationControl.SetAnimationName(InputFieldTestAnimation.text);
                // The callback is set before TransferToAnimation so the slider is registered once
                // the clip length is known.
                animationControl.animationLengthGotCallback = (float length) =>
                {
                    PlotAnimationManager.Instance.ShowSliderTest(true);

                    PlotAnimationManager.Instance.RegisterListenerUISliderForTest(SliderValueChange, length);

                };
                animationControl.TransferToAnimation(InputFieldTestAnimation.text);
            }
        }
        else
        {
            // Without a controller the slider is still shown, registered with length 0.
            PlotAnimationManager.Instance.ShowSliderTest(true);

            PlotAnimationManager.Instance.RegisterListenerUISliderForTest(SliderValueChange, 0.0f);
        }



        // Saved pose keys must exist and parse as floats in the current culture, which is the same
        // culture ToString uses when writing. The saved test name reaches the field only after the
        // animation was started above, so it applies to scrubbing and to the next create.
        Dictionary<string, string> data = plotEvent.GetPlotEventData();
        if (data != null)
        {
            Vector3 pos = new Vector3(float.Parse(data["posX"]), float.Parse(data["posY"]), float.Parse(data["posZ"]));
            gameobjCreate.transform.position = pos;
            gameobjCreate.transform.rotation = Quaternion.Euler(new Vector3(float.Parse(data["rotationX"]), float.Parse(data["rotationY"]), float.Parse(data["rotationZ"])));
            InputFieldTestAnimation.text = data["testName"];
        }
        else
        {
            // Without data only the position is reset; the rotation stays at the wrapper's
            // default.
            gameobjCreate.transform.position = Vector3.zero;
        }
    }

    void SliderValueChange(float value)
    {
        // Does nothing until an animation name is entered and create has set up a controller.
        if (InputFieldTestAnimation.text.Length > 0 && animationControl != null)
        {
            animationControl.UpdateByProgress(value, InputFieldTestAnimation.text);
        }
    }

    void OnClickButtonActorInfoWrite(GameObject sender)
    {
        // Writing needs a preview because the pose comes from its wrapper.
        if (gameobjCreate == null)
        {
            return;
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("occupation", isFromOccupation == false ? "0" : "1");
        dic.Add("actorID", InputFieldActorID.text);
        dic.Add("pathActor", pathActor.ToString());
        dic.Add("pathController", pathController.ToString());
        dic.Add("testName", InputFieldTestAnimation.text);
        dic.Add("posX", gameobjCreate.transform.position.x.ToString());
        dic.Add("posY", gameobjCreate.transform.position.y.ToString());
        dic.Add("posZ", gameobjCreate.transform.position.z.ToString());
        // eulerAngles reports angles from 0 to 360, so a saved rotationY of -90 is written back as
        // 270, which gives the same rotation.
        dic.Add("rotationX", gameobjCreate.transform.rotation.eulerAngles.x.ToString());
        dic.Add("rotationY", gameobjCreate.transform.rotation.eulerAngles.y.ToString());
        dic.Add("rotationZ", gameobjCreate.transform.rotation.eulerAngles.z.ToString());
        // With the occupation flag the event gets a fixed name; otherwise it takes the wrapper's
        // name, which is the model's name.
        if (isFromOccupation == false)
        {
            plotEvent.SetName(gameobjCreate.name);
        }
        else
        {
            plotEvent.SetName("from occupation");
        }
        plotEvent.SetPlotEventData(dic);
        TextActorInfoWriteResult.text = "actorID" + InputFieldActorID.text + " actorPath " + pathActor +
            " path " + pathController + "  pos.x " + gameobjCreate.transform.position.x + "  pos.y "
            + gameobjCreate.transform.position.y + "  pos.z " + gameobjCreate.transform.position.z +
            "  rotationX " + gameobjCreate.transform.rotation.eulerAngles.x + "  rotationY " 
            + gameobjCreate.transform.rotation.eulerAngles.y + "  rotationZ " + gameobjCreate.transform.rotation.eulerAngles.z;
    }
}
