using UnityEngine;

/// <summary>
/// One chat line in a channel's table, built over a row made from one of the four prefabs (other
/// or own sender, full or small size). It shows the sender's head, frame, name and level, the
/// channel mark, the time and the text with its emojis and links, and grows its background to
/// the text's height plus the table's padding so the table lays the rows out without overlap.
/// </summary>
class PartChatItemView
{
    private readonly GameObject root;
    private readonly float paddingY;
    private UITexture headTex;
    private UISprite headFrame;
    private UILabel nameLabel;
    private UILabel levelLabel;
    private UISprite channelMark;
    private UILabel timeLabel;
    private UILabel messageLabel;
    private EmojiExtension emoji;
    private UIWidget bg;

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_ChatItem.prefab";
    }

    public static string GetMyPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_MyChatItem.prefab";
    }

    public static string GetMinPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_MinChatItem.prefab";
    }

    public static string GetMinMyPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_MinMyChatItem.prefab";
    }

    public PartChatItemView(GameObject go, float paddingY)
    {
        root = go;
        this.paddingY = paddingY;
        headTex = go.FindThenScript<UITexture>("Info/Head");
        headFrame = go.FindThenScript<UISprite>("Info/GeZi");
        levelLabel = go.FindThenScript<UILabel>("Info/LblLv");
        nameLabel = go.FindThenScript<UILabel>("PlayerName");
        channelMark = go.FindThenScript<UISprite>("ChannelMark");
        timeLabel = go.FindThenScript<UILabel>("LblTime");
        messageLabel = go.FindThenScript<UILabel>("LblMessage");
        bg = go.FindThenScript<UIWidget>("bg");
        emoji = messageLabel.GetComponent<EmojiExtension>() ?? messageLabel.gameObject.AddComponent<EmojiExtension>();
    }

    /// <summary>isOther: the line is someone else's, so its text lines up on the left.</summary>
    public void InitView(ChatService.ChatMessageData message, ChatService.eChatType chatType, bool isOther)
    {
        IPartChatItem item = ChatUtils.GetPartChatItem(message, chatType);
        CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(item.GetHeadIcon());
        if (headCfg != null)
        {
            headTex.mainTexture = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        }
        headFrame.SetHeadFrameImage(item.GetHeadBox());
        nameLabel.text = item.GetPlayerName();
        levelLabel.text = item.GetPlayerLevel().ToString();
        channelMark.spriteName = item.GetChannelMark();
        timeLabel.text = TimeUtil.GetTimeStrInDay(item.GetTime());

        Vector2 size;
        messageLabel.text = emoji.AddAttach(string.Empty, item.GetChatMessage(), message.attachItem, out size, isOther, true);
        messageLabel.height = (int)size.y;
        bg.height = (int)(size.y + paddingY);
        root.name = message.time.ToString();
    }
}
