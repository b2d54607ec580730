/*
 * Turns chat input containing bracketed attachment tokens into plain text plus a list of
 * attachment items for sending. The Insert methods build a display token such as "[Name]", return
 * it for the input field and record an InsertAttachInfo under that token in itemMap.
 * GetAttachItemList_ later scans the typed text for bracketed tokens. It replaces each recognised
 * one with the "#" mark and emits a matching ChatAttachItem. ResetInputValue clears the recorded
 * tokens, so it should run only after a message has been sent successfully. ValidateInput caps
 * input by a weighted character width.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

/// <summary>
/// Singleton that holds the attachment state for one chat input field at a time; reach it through
/// Instance.
/// </summary>
class InputHandler
{
    /// <summary>
    /// 链接的组装格式
    /// </summary>
    private const char Attach_Start = '[';

    private const char Attach_End = ']';

    /// <summary>
    /// Used for magic attachments, so the level is part of the token: name "Fire" with level 3
    /// becomes "[Fire-3]".
    /// </summary>
    private const string Attach_Magic_Format = "[{0}-{1}]";

    private const string Attach_Format = "[{0}]";

    /// <summary>
    /// Replaces every '#' the user typed, so any '#' left in the output is an attachment
    /// placeholder.
    /// </summary>
    public const string Escape_Symbol = "amp;";

    /// <summary>
    /// Placeholder written into the outgoing text at each position where a recognised attachment
    /// token stood.
    /// </summary>
    public const string Attach_Mark = "#";

    /// <summary>
    /// 存改变后输入框的长度信息
    /// </summary>
    private int oldTextLen;

    private int newTextLen;

    private int insertIndex;

    /// <summary>
    /// Set by every Insert method from newTextLen, together with attachSize, the length of the
    /// token just inserted.
    /// </summary>
    private int attachIndex;

    private int attachSize;

    /// <summary>
    /// 存储链接列表
    /// </summary>
    private List<InsertAttachInfo> attachList = new List<InsertAttachInfo>();

    private bool check = true;

    private bool endChange = true;

    private string inputText = string.Empty;

    /// <summary>
    /// Maps a display token to the attachment it stands for. When two attachments share a token,
    /// only the first one inserted is kept.
    /// </summary>
    private Dictionary<string, InsertAttachInfo> itemMap = new Dictionary<string, InsertAttachInfo>();

    private InputHandler() { }

    /// <summary>
    /// Eagerly created instance behind the private constructor.
    /// </summary>
    private static readonly InputHandler handler = new InputHandler();

    public static InputHandler Instance
    {
        get { return handler; }
    }

    /// <summary>
    /// 获取链接列表
    /// </summary>
    /// <returns></returns>
    public List<ChatService.ChatAttachItem> GetAttachItemList_(string text, out string outputStr)
    {
        // Escaping happens before any early return, so callers always get the escaped text in
        // outputStr, even when the method returns null.
        outputStr = text.Replace(Attach_Mark, Escape_Symbol);

        // A null return means "no attachments": there is nothing recorded, no '[' in the text, or
        // no ']' in the text.
        if (itemMap == null || itemMap.Count <= 0)
        {
            return null;
        }

        int index = outputStr.IndexOf(Attach_Start);
        if (index == -1)
        {
            return null;
        }

        int endIndex = outputStr.IndexOf(Attach_End);
        if (endIndex == -1)
        {
            return null;
        }

        StringBuilder finalStr = new StringBuilder();
        List<ChatService.ChatAttachItem> finalList = new List<ChatService.ChatAttachItem>();


        // Text before the first '[' cannot contain a token and is copied through unchanged.
        int startIndex = outputStr.IndexOf(Attach_Start);
        if (startIndex > 0)
        {
            finalStr.Append(outputStr.Substring(0, startIndex));
        }

        int startLen = startIndex;
        int len = outputStr.Length;

        // startLen moves forward through outputStr; each pass consumes plain text up to the next
        // '[', or one token-sized chunk ending at the next ']'.
        for (; startLen < len; )
        {
            string curStr = outputStr.Substring(startLen);
            // When no ']' remains, nothing more can close a token, so the rest of the text is
            // appended as is.
            int endPosIndex = curStr.IndexOf(Attach_End);
            if (endPosIndex == -1)
            {
                finalStr.Append(curStr);
                break;
            }

            int nextStartIndex = curStr.IndexOf(Attach_Start);

            // A '[' later in the remainder means the text before it is plain; copy it and loop
            // again so the next pass starts at that '['.
            if (nextStartIndex > 0)
            {
                string tmpStr = curStr.Substring(0, nextStartIndex);
                finalStr.Append(tmpStr);

                startLen += tmpStr.Length;
            }
            else
            {
                // The chunk is either "[...]" when the remainder starts with '[', or plain text up
                // to and including a stray ']' when no '[' follows. Example: remainder "[Sword]
                // hi" gives "[Sword]".
                curStr = curStr.Substring(nextStartIndex != -1 ? nextStartIndex : 0, endPosIndex + 1);


                // Only tokens recorded by an Insert method become attachments; any other bracketed
                // text, such as "[abc]" typed by hand, stays literal.
                if (itemMap.ContainsKey(curStr))
                {
                    InsertAttachInfo info = itemMap[curStr];

                    // Emoticons go out with their own id; every other type is encoded by its
                    // hyperlink handler into an id and an extra-info string.
                    if (info.type == ChatService.eAttachItemType.Emo)
                    {
                        ChatService.ChatAttachItem item = new ChatService.ChatAttachItem();
                        item.id = info.id;
                        item.type = (int)(info.type);
                        finalList.Add(item);
                    }
                    else
                    {
                        IHyperLink link = HyperLinkFactory.Instance.GetHyperLinkHandler(info.type);
                        if (link == null)
                        {
                            // When no handler exists or encoding fails, the token is dropped from
                            // the output entirely; no text and no mark are written for it.
                            startLen += curStr.Length;
                            continue;
                        }

                        ExtraInfo extraInfo = link.Encode(info.id);
                        if (extraInfo == null)
                        {
                            startLen += curStr.Length;
                            continue;
                        }

                        ChatService.ChatAttachItem item = new ChatService.ChatAttachItem();
                        item.id = extraInfo.Id;
                        item.type = (int)(info.type);
                        item.extraInfo = extraInfo.Value;
                        finalList.Add(item);
                    }
                    // One mark per item, in the same order as finalList, so the n-th '#' pairs
                    // with the n-th item. Example: "hi [Sword] ok" gives "hi # ok" and one item.
                    finalStr.Append(Attach_Mark);

                }
                else
                {
                    finalStr.Append(curStr);
                }
                // Advances past the whole chunk whether it matched or not, so the loop always
                // moves forward.
                startLen += curStr.Length;
            }
        }


        outputStr = finalStr.ToString();

        return finalList;
    }

    /// <summary>
    /// 清楚输入框内部数据
    /// </summary>
    public void ResetInputValue()
    {
        // Clears itemMap along with everything else, so tokens typed after a reset are no longer
        // recognised as attachments.
        attachList.Clear();
        oldTextLen = 0;
        newTextLen = 0;
        check = true;
        insertIndex = 0;
        attachIndex = 0;
        attachSize = 0;
        inputText = string.Empty;
        endChange = true;
        itemMap.Clear();
    }

    public string InsertEmo(string emoId)
    {
        // An unknown emoticon id returns null and records nothing.
        CONFIG_ChatEmo.ChatEmo cfg = CONFIG_ChatEmo.ChatEmo.GetByKey(emoId);
        if (cfg == null)
        {
            return null;
        }

        // The token is the configured display text in brackets; that exact string is also the
        // itemMap key.
        string insertStr = string.Format(Attach_Format, cfg.emoShowText);

        attachIndex = newTextLen;
        attachSize = insertStr.Length;

        InsertAttachInfo info = new InsertAttachInfo();
        info.type = ChatService.eAttachItemType.Emo;
        info.id = emoId;
        // insertIndex is taken from inputText, which ResetInputValue empties and these methods do
        // not update, so within this code it stays the length left by the last reset.
        info.insertIndex = inputText.Length;
        info.showText = insertStr;
        attachList.Add(info);
        endChange = false;
        insertIndex = inputText.Length + 1;

        // Duplicate tokens keep their first mapping, so inserting the same emoticon twice sends
        // two items with the first recorded id.
        if (!itemMap.ContainsKey(insertStr))
        {
            itemMap.Add(insertStr, info);
        }

        return insertStr;

    }

    /// <summary>
    /// 插入物品
    /// </summary>
    public string InsertItem(string id, int level,string name)
    {
        // Item tokens carry only the name, so two items with the same name resolve to whichever
        // was inserted first.
        string insertStr = string.Format(Attach_Format, name);

        attachIndex = newTextLen;
        attachSize = insertStr.Length;

        InsertAttachInfo info = new InsertAttachInfo();
        info.type = ChatService.eAttachItemType.Item;
        info.id = id;
        info.level = level;
        info.insertIndex = inputText.Length;
        info.showText = insertStr;

        attachList.Add(info);
        endChange = false;
        insertIndex = inputText.Length + 1;

        if (!itemMap.ContainsKey(insertStr))
        {
            itemMap.Add(insertStr, info);
        }
        return insertStr;
    }

    public string InsertMagic(string id, int level, string name)
    {
        // The level is stored only in the token text, not in info.level, unlike InsertItem.
        string insertStr = string.Format(Attach_Magic_Format, name,level);

        attachIndex = newTextLen;
        attachSize = insertStr.Length;

        InsertAttachInfo info = new InsertAttachInfo();
        info.type = ChatService.eAttachItemType.Magic;
        info.id = id;
        info.insertIndex = inputText.Length;
        info.showText = insertStr;

        attachList.Add(info);
        endChange = false;
        insertIndex = inputText.Length + 1;

        if (!itemMap.ContainsKey(insertStr))
        {
            itemMap.Add(insertStr, info);
        }
        return insertStr;
    }

    /// <summary>
    /// 插入武将
    /// </summary>
    public string InsertHero(string id,string name)
    {
        // Hero tokens are "[name]" and are encoded through the Hero hyperlink handler when sent.
        string insertStr = string.Format(Attach_Format, name);

        attachIndex = newTextLen;
        attachSize = insertStr.Length;

        InsertAttachInfo info = new InsertAttachInfo();
        info.type = ChatService.eAttachItemType.Hero;
        info.id = id;
        info.insertIndex = inputText.Length;
        info.showText = insertStr;

        attachList.Add(info);
        endChange = false;
        insertIndex = inputText.Length + 1;

        if (!itemMap.ContainsKey(insertStr))
        {
            itemMap.Add(insertStr, info);
        }
        return insertStr;
    }

    /// <summary>
    /// Input validation callback: returning '\0' rejects the typed character, and returning ch
    /// accepts it.
    /// </summary>
    public char ValidateInput(string text, int index, char ch)
    {
        // Characters U+2000 to U+200F are always rejected, whatever the length.
        if (ch >= '\u2000' && ch <= '\u200F')
        {
            return '\0';
        }
        else
        {
            int len = 0;
            string data = text;

            // Width of the current text, before ch is added: any char above 127 counts 2 and ASCII
            // counts 1.
            for (int i = 0; i < data.Length; i++)
            {
                char j = data[i];

                if (j > 127)
                {
                    len += 2;
                }
                else
                {
                    len += 1;
                }
            }
            // The check uses the text before the new char, so a text of width 130 (for example 65
            // CJK chars) still accepts one more, and the final width can reach 131 or 132.
            if (len <= 130)
            {
                return ch;
            }
            else
            {
                return '\0';
            }
        }
    }
}

/// <summary>
/// Record of one inserted attachment, stored in InputHandler's itemMap and attachList and read back
/// when building send items.
/// </summary>
class InsertAttachInfo
{
    public ChatService.eAttachItemType type;

    public int insertIndex;

    public string showText;

    public string id;

    public int level;

}
