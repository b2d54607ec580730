using UnityEngine;

/// <summary>
/// One line of the system channel: the system mark and the text with its emojis and links; the
/// background grows to the text's height plus the table's padding.
/// </summary>
class PartSystemItem
{
    private readonly GameObject root;
    private readonly float paddingY;
    private UILabel messageLabel;
    private EmojiExtension emoji;
    private UIWidget bg;

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_SystemItem.prefab";
    }

    public PartSystemItem(GameObject go, float paddingY)
    {
        root = go;
        this.paddingY = paddingY;
        messageLabel = go.FindThenScript<UILabel>("LblMessage");
        bg = go.FindThenScript<UIWidget>("bg");
        emoji = messageLabel.GetComponent<EmojiExtension>() ?? messageLabel.gameObject.AddComponent<EmojiExtension>();
    }

    public void SetData(ChatService.ChatMessageData message)
    {
        Vector2 size;
        messageLabel.text = emoji.AddAttach(string.Empty, message.message, message.attachItem, out size, true, true);
        messageLabel.height = (int)size.y;
        bg.height = (int)(size.y + paddingY);
        root.name = message.time.ToString();
    }
}
