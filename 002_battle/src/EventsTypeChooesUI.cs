/*
 * Picks the type of a still-empty plot event and swaps it for a new event of that type.
 * EventsEditorUI sets plotEventAnchor, itemEvent and actionChooseFinish right after showing this
 * panel. Each type button funnels into ReplaceEmptyEvent, which reads those fields. It builds the
 * concrete event, gives it an ID, registers it with PlotAnimationManager, puts it at the empty
 * event's position, runs the callback and hides the panel. The mask button hides the panel without
 * changing the list.
 */
using UnityEngine;

public class EventsTypeChooesUI : UIBaseUGUI
{
    /// <summary>
    /// Anchor whose listPlotEvents holds the event being replaced.
    /// </summary>
    public PlotEventAnchor plotEventAnchor;
    /// <summary>
    /// Row whose plotEvent is the empty event to replace; its position in the list is looked up at
    /// replace time.
    /// </summary>
    public ItemEvent itemEvent;

    /// <summary>
    /// Run after the replacement and before the panel hides; EventsEditorUI uses it to rebuild its
    /// rows.
    /// </summary>
    public System.Action actionChooseFinish;

    ButtonCustom ImageMaskEventsTypeChooes;
    ButtonCustom ButtonActorAdd;
    ButtonCustom ButtonMotionAdd;
    ButtonCustom ButtonActorDelete;
    ButtonCustom ButtonCameraAdd;
    ButtonCustom ButtonCameraChange;
    ButtonCustom ButtonHideShowObj;
    ButtonCustom ButtonAddFX;
    ButtonCustom ButtonEndPlotAnimation;
    ButtonCustom ButtonAddSound;

    public EventsTypeChooesUI()
        : base()
    {

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();

        ImageMaskEventsTypeChooes = FindTransform("ImageMaskEventsTypeChooes").GetComponent<ButtonCustom>();
        ButtonActorAdd = FindTransform("ButtonActorAdd").GetComponent<ButtonCustom>();
        ButtonMotionAdd = FindTransform("ButtonMotionAdd").GetComponent<ButtonCustom>();
        ButtonActorDelete = FindTransform("ButtonActorDelete").GetComponent<ButtonCustom>();
        ButtonCameraAdd = FindTransform("ButtonCameraAdd").GetComponent<ButtonCustom>();
        ButtonCameraChange = FindTransform("ButtonCameraChange").GetComponent<ButtonCustom>();
        ButtonHideShowObj = FindTransform("ButtonHideShowObj").GetComponent<ButtonCustom>();
        ButtonAddFX = FindTransform("ButtonAddFX").GetComponent<ButtonCustom>();
        ButtonEndPlotAnimation = FindTransform("ButtonEndPlotAnimation").GetComponent<ButtonCustom>();
        ButtonAddSound = FindTransform("ButtonAddSound").GetComponent<ButtonCustom>();

        ImageMaskEventsTypeChooes.onClickCustom = OnClickImageMaskEventsTypeChooes;
        ButtonActorAdd.onClickCustom = OnClickButtonActorAdd;
        ButtonMotionAdd.onClickCustom = OnClickButtonMotionAdd;
        ButtonActorDelete.onClickCustom = OnClickButtonActorDelete;
        ButtonCameraAdd.onClickCustom = OnClickButtonCameraAdd;
        ButtonCameraChange.onClickCustom = OnClickButtonCameraChange;
        ButtonHideShowObj.onClickCustom = OnClickButtonHideShowObj;
        ButtonAddFX.onClickCustom = OnClickButtonAddFX;
        ButtonEndPlotAnimation.onClickCustom = OnClickButtonEndPlotAnimation;
        ButtonAddSound.onClickCustom = OnClickButtonAddSound;
    }

    void OnClickImageMaskEventsTypeChooes(GameObject sender)
    {
        Show(false);
    }

    void OnClickButtonHideShowObj(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.hideShowObj);
    }

    void OnClickButtonCameraAdd(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.addCamera);
    }

    void OnClickButtonActorAdd(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.addActor);
    }

    void OnClickButtonMotionAdd(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.changeMotion);
    }

    void OnClickButtonActorDelete(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.delActor);
    }

    void OnClickButtonCameraChange(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.changeCamera);
    }

    void OnClickButtonAddFX(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.addFX);
    }

    void OnClickButtonEndPlotAnimation(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.endPlotAnimation);
    }

    void OnClickButtonAddSound(GameObject sender)
    {
        ReplaceEmptyEvent(PlotEventType.addSound);
    }

    void ReplaceEmptyEvent(PlotEventType anchorType)
    {
        // The index is found at click time, not when the panel opened, so it matches the list as
        // it stands now; if the event is no longer in the list, IndexOf returns -1 and RemoveAt
        // below throws ArgumentOutOfRangeException.
        int index = plotEventAnchor.listPlotEvents.IndexOf(itemEvent.plotEvent);
        PlotEventInterface plotEventInterface = null;
        // Each of the nine type buttons passes a type that has a case here; the new event takes
        // the anchor's anchorProgress, as the empty event did when EventsEditorUI created it.
        switch (anchorType)
        {
            case PlotEventType.addActor:
                plotEventInterface = new PlotEventAddActor(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.addCamera:
                plotEventInterface = new PlotEventAddCamera(plotEventAnchor.anchorProgress);
                break;

            case PlotEventType.changeMotion:
                plotEventInterface = new PlotEventMotionChange(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.delActor:
                plotEventInterface = new PlotEventActorDelete(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.changeCamera:
                plotEventInterface = new PlotEventChangeCamera(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.hideShowObj:
                plotEventInterface = new PlotEventHideShow(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.addFX:
                plotEventInterface = new PlotEventAddFX(plotEventAnchor.anchorProgress);
                break;

            case PlotEventType.endPlotAnimation:
                plotEventInterface = new PlotEventEndAnimation(plotEventAnchor.anchorProgress);
                break;
            case PlotEventType.addSound:
                plotEventInterface = new PlotEventAddSound(plotEventAnchor.anchorProgress);
                break;
        }
        // The ID comes from PlotAnimationManager.GetMaxEventID, and the event is then added to the
        // manager's event dictionary under that same ID.
        plotEventInterface.SetPlotEventID(PlotAnimationManager.Instance.GetMaxEventID());
        PlotAnimationManager.Instance.AddToPlotEventDic(plotEventInterface.GetPlotEventID(), plotEventInterface);

        // Removing and inserting at the same index replaces the entry in place: with A, Empty, C
        // the empty one at index 1 becomes the new event and the order stays A, New, C.
        plotEventAnchor.listPlotEvents.RemoveAt(index);
        plotEventAnchor.listPlotEvents.Insert(index, plotEventInterface);

        if (actionChooseFinish != null)
        {
            actionChooseFinish();
        }

        Show(false);
    }
}
