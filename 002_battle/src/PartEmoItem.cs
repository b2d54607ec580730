using System;
using UnityEngine;

/// <summary>
/// One emoji cell of the chat emoji panel: the emoji's picture, its name, and the action a click
/// runs (inserting the emoji into the chat input).
/// </summary>
class PartEmoItem : MonoBehaviour
{
    private UITexture icon;
    private Action clickHandler;

    public string Id { get; set; }

    public string Name { get; set; }

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_EmoItem.prefab";
    }

    private void Awake()
    {
        icon = gameObject.FindThenScript<UITexture>("Icon");
        gameObject.GetEvtListener().onClick = (go) =>
        {
            if (clickHandler != null)
            {
                clickHandler();
            }
        };
    }

    public void SetIcon(string emoPath)
    {
        GameUtil.LoadHeadIcon(icon, emoPath, ViewID.UIChat);
    }

    public void SetClickHandler(Action handler)
    {
        clickHandler = handler;
    }
}
