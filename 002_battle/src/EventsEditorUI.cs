/*
 * Lists the plot events of one anchor as selectable rows and lets the user add, insert, delete and
 * edit them. RefreshEventsEditor rebuilds every row from the anchor's listPlotEvents and must run
 * before the buttons are used, since each handler dereferences the current anchor. Selecting a row
 * through its ItemEvent callback reveals the insert, edit and delete buttons. Every list change
 * calls RefreshEventsEditor again, which clears the selection and hides those buttons. Edit opens
 * the panel matching the selected event's type, and an empty event first goes through the type
 * chooser, which replaces it in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventsEditorUI : UIBaseUGUI
{
    /// <summary>
    /// Anchor whose event list is shown; set only by RefreshEventsEditor.
    /// </summary>
    PlotEventAnchor currentPlotEventAnchor;

    ButtonCustom ButtonEventsAdd;
    Transform GridEvents;
    ButtonCustom ImageMaskEventsEditor;
    ButtonCustom ButtonEventsEdit;
    ButtonCustom ButtonEventsInsert;
    ButtonCustom ButtonEventsDelete;
    ButtonCustom ButtonRefresh;

    EventsTypeChooesUI eventsTypeChooesUI;
    EventAddCameraUI eventAddCameraUI;
    EventChangeCameraUI eventChangeCameraUI;
    EventAddActorUI eventAddActorUI;
    EventMotionChangeUI eventMotionChangeUI;
    EventShowHideObjUI eventShowHideObjUI;
    EventAddFXUI eventAddFXUI;
    EventEndPlotAnimationUI eventEndPlotAnimationUI;
    EventAddSoundUI eventAddSoundUI;

    public EventsEditorUI()
        : base()
    {

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();

        ButtonEventsAdd = FindTransform("ButtonEventsAdd").GetComponent<ButtonCustom>();
        GridEvents = FindTransform("GridEvents");
        ImageMaskEventsEditor = FindTransform("ImageMaskEventsEditor").GetComponent<ButtonCustom>();
        ButtonEventsEdit = FindTransform("ButtonEventsEdit").GetComponent<ButtonCustom>();
        ButtonEventsInsert = FindTransform("ButtonEventsInsert").GetComponent<ButtonCustom>();
        ButtonEventsDelete = FindTransform("ButtonEventsDelete").GetComponent<ButtonCustom>();
        ButtonRefresh = FindTransform("ButtonRefresh").GetComponent<ButtonCustom>();

        ButtonEventsAdd.onClickCustom = OnClickButtonEventsAdd;
        ImageMaskEventsEditor.onClickCustom = OnClickButtonEventsEditorBack;
        ButtonEventsInsert.onClickCustom = OnClickButtonEventsInsert;
        ButtonEventsDelete.onClickCustom = OnClickButtonEventsDelete;
        ButtonEventsEdit.onClickCustom = OnClickButtonEventsEdit;
        ButtonRefresh.onClickCustom = OnClickButtonRefresh;
    }

    void OnClickButtonRefresh(GameObject sender)
    {
        RefreshEventsEditor(currentPlotEventAnchor);
    }

    void OnClickButtonEventsEdit(GameObject sender)
    {
        // The edit, insert and delete buttons are visible only while a row is selected, so
        // currentSelectItemEvent is not null here when reached through those buttons.
        switch (currentSelectItemEvent.plotEvent.GetPlotEventType())
        {
            case PlotEventType.empty:
                // For an empty event the chooser gets the anchor and row so it can swap the event
                // in place, and its callback rebuilds this list afterward so the new row text
                // appears.
                eventsTypeChooesUI = UIBaseUGUIManager.Instance.ShowUI("EventsTypeChooesUI", transform.parent) as EventsTypeChooesUI;
                eventsTypeChooesUI.plotEventAnchor = currentPlotEventAnchor;
                eventsTypeChooesUI.itemEvent = currentSelectItemEvent;
                eventsTypeChooesUI.actionChooseFinish = () => { RefreshEventsEditor(currentPlotEventAnchor); };
                break;
            case PlotEventType.addActor:
                eventAddActorUI = UIBaseUGUIManager.Instance.ShowUI("EventAddActorUI", transform.parent) as EventAddActorUI;
                eventAddActorUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            case PlotEventType.changeMotion:
                eventMotionChangeUI = UIBaseUGUIManager.Instance.ShowUI("EventMotionChangeUI", transform.parent) as EventMotionChangeUI;
                eventMotionChangeUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            // No editor panel is opened for this type.
            case PlotEventType.delActor:
                break;
            case PlotEventType.addCamera:
                eventAddCameraUI = UIBaseUGUIManager.Instance.ShowUI("EventAddCameraUI", transform.parent) as EventAddCameraUI;
                eventAddCameraUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            case PlotEventType.changeCamera:
                eventChangeCameraUI = UIBaseUGUIManager.Instance.ShowUI("EventChangeCameraUI", transform.parent) as EventChangeCameraUI;
                eventChangeCameraUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            case PlotEventType.hideShowObj:
                eventShowHideObjUI = UIBaseUGUIManager.Instance.ShowUI("EventShowHideObjUI", transform.parent) as EventShowHideObjUI;
                eventShowHideObjUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            case PlotEventType.addFX:
                eventAddFXUI = UIBaseUGUIManager.Instance.ShowUI("EventAddFXUI", transform.parent) as EventAddFXUI;
                eventAddFXUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
            case PlotEventType.endPlotAnimation:
                eventEndPlotAnimationUI = UIBaseUGUIManager.Instance.ShowUI("EventEndPlotAnimationUI", transform.parent) as EventEndPlotAnimationUI;
                eventEndPlotAnimationUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;

            case PlotEventType.addSound:
                eventAddSoundUI = UIBaseUGUIManager.Instance.ShowUI("EventAddSoundUI", transform.parent) as EventAddSoundUI;
                eventAddSoundUI.RefreshUI(currentSelectItemEvent.plotEvent);
                break;
        }
    }

    /// <summary>
    /// Row currently highlighted; reset to null on each rebuild.
    /// </summary>
    ItemEvent currentSelectItemEvent;
    /// <summary>
    /// GameObjects created for the current rows, kept so the next rebuild can destroy them.
    /// </summary>
    List<GameObject> listPlotEventItems = new List<GameObject>();
    void ItemEventOnSelected(ItemEvent item)
    {
        // Clicking the selected row again does nothing, so its highlight stays on.
        if (currentSelectItemEvent == item)
        {
            return;
        }

        if (currentSelectItemEvent != null)
        {
            currentSelectItemEvent.SetUnSelected();
        }

        currentSelectItemEvent = item;
        currentSelectItemEvent.SetSelected();
        ShowEventsEditorBtns(true);
    }

    void OnClickButtonEventsDelete(GameObject sender)
    {
        // List.Remove drops the first entry equal to the selected event; the rebuild then drops
        // the row.
        currentPlotEventAnchor.listPlotEvents.Remove(currentSelectItemEvent.plotEvent);
        RefreshEventsEditor(currentPlotEventAnchor);
    }

    void OnClickButtonEventsInsert(GameObject sender)
    {
        // Inserts before the selected event: with events A, B, C and B selected, index is 1 and
        // the list becomes A, Empty, B, C.
        int index = currentPlotEventAnchor.listPlotEvents.IndexOf(currentSelectItemEvent.plotEvent);
        // New empty events take the anchor's anchorProgress, as every event built here and in
        // EventsTypeChooesUI does.
        PlotEventEmpty plotEventEmpty = new PlotEventEmpty(currentPlotEventAnchor.anchorProgress);
        currentPlotEventAnchor.listPlotEvents.Insert(index, plotEventEmpty);
        RefreshEventsEditor(currentPlotEventAnchor);
    }

    void OnClickButtonEventsAdd(GameObject sender)
    {
        // Appends after the last event, whereas insert places the new event before the selection.
        PlotEventEmpty plotEventEmpty = new PlotEventEmpty(currentPlotEventAnchor.anchorProgress);
        currentPlotEventAnchor.listPlotEvents.Add(plotEventEmpty);
        RefreshEventsEditor(currentPlotEventAnchor);
    }

    void OnClickButtonEventsEditorBack(GameObject sender)
    {
        Show(false);
    }

    void ShowEventsEditorBtns(bool show)
    {
        if (show)
        {
            ButtonEventsInsert.gameObject.SetActive(true);
            ButtonEventsEdit.gameObject.SetActive(true);
            ButtonEventsDelete.gameObject.SetActive(true);
        }
        else
        {
            ButtonEventsInsert.gameObject.SetActive(false);
            ButtonEventsEdit.gameObject.SetActive(false);
            ButtonEventsDelete.gameObject.SetActive(false);
        }
    }

    public void RefreshEventsEditor(PlotEventAnchor anchor)
    {
        currentPlotEventAnchor = anchor;

        currentSelectItemEvent = null;
        // Old rows are about to be destroyed, so the selection and its buttons are reset with
        // them.
        ShowEventsEditorBtns(false);

        for (int i = 0; i < listPlotEventItems.Count; i++)
        {
            // Object.Destroy takes effect at the end of the frame, so the old rows are gone before
            // the next frame draws.
            Object.Destroy(listPlotEventItems[i]);
        }

        listPlotEventItems.Clear();

        for (int i = 0; i < anchor.listPlotEvents.Count; i++)
        {
            GameObject obj = (GameObject)AssetManager.Instance.LoadRes("Assets/Editor/PlotAnimation/Prefab/ItemEvent.prefab", typeof(GameObject), false);
            listPlotEventItems.Add(obj);
            // Reparenting through transform.parent keeps world scale, so local scale is reset to
            // one afterward.
            obj.transform.parent = GridEvents;
            obj.transform.localScale = Vector3.one;

            // Each row keeps a reference to its event, which the delete, insert and edit handlers
            // use to find it in the list.
            obj.GetComponent<ItemEvent>().plotEvent = anchor.listPlotEvents[i];
            obj.GetComponent<ItemEvent>().actionSelected = ItemEventOnSelected;
            obj.GetComponent<ItemEvent>().TextContent.text = anchor.listPlotEvents[i].GetDes();
        }
    }
}
