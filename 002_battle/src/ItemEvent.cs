/*
 * Is one selectable row in the plot event list: it holds its event, reports clicks to whoever set
 * actionSelected, and shows or hides a highlight image on request. EventsEditorUI sets the public
 * fields after creating the row and decides which row is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEvent : UIBaseUGUI
{
    Text TextNum;
    public Text TextContent;
    Transform ImageBGSelect;

    public PlotEventInterface plotEvent;
    public System.Action<ItemEvent> actionSelected;

    protected override void AwakeBase()
    {
        base.AwakeBase();

        TextContent = FindTransform("TextContent").GetComponent<Text>();
        ImageBGSelect = FindTransform("ImageBGSelect");

        GetComponent<ButtonCustom>().onClickCustom = OnClickItemEvent;
    }

    public void SetSelected()
    {
        ImageBGSelect.gameObject.SetActive(true);
    }

    public void SetUnSelected()
    {
        ImageBGSelect.gameObject.SetActive(false);
    }

    void OnClickItemEvent(GameObject sender)
    {
        if (actionSelected != null)
        {
            actionSelected(this);
        }
    }
}
