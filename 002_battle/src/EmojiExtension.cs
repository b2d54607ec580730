/*
 * Lays out chat text for an NGUI label. Each '#' in a message is filled, in order, from the
 * attachment list with either an emoji texture or hyperlink markup. AddAttach walks the text glyph
 * by glyph and wraps by hand at the label width, tracking the line index and the pen position so
 * it can place emoji objects over runs of spaces reserved in the returned string. A second builder
 * collects only the visible text; its printed size is returned through pos and drives right
 * alignment. Awake must run first, because it caches the label metrics and space widths used
 * during layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ChatService;
using System.Text;

public class EmojiExtension : MonoBehaviour
{
    private const string HyperLinkFormat = "[url=id={0},lv={1},star={2},quality={3}][ff0000]{4}[-]";
    private const string ItemNameFormat = "[{0}]";
    
    private const char Space_Mark_En = ' ';
    private const char Point_Mark_En = '.';
    /// <summary>
    /// Full-width space. Each emoji placeholder starts with one of these, followed by ASCII spaces
    /// for the rest of the emoji's width.
    /// </summary>
    private const char Space_Mark_Zh = '　';

    UILabel cacheLabel;
    int fontSize;
    int labelWidth;
    int spacingX;
    /// <summary>
    /// Current vertical spacing. AddAttach resets it to baseSpacingY at the start of each call and
    /// raises it when an emoji is taller than the font.
    /// </summary>
    int spacingY;
    int baseSpacingY;

    Vector3 localPos;

    // label的depth 
    int labelDepth;

    int posX;
    int posY;

    // 第几行
    int line;

    /// <summary>
    /// Widths in pixels of the ASCII and full-width spaces at the label's font size, measured once
    /// in Awake. They convert emoji widths and padding widths into space counts.
    /// </summary>
    float spaceWidth;
    float pointWidth;
    float spaceWidthZh;

    int textureSize;

    /// <summary>
    /// Caches the label's metrics, so later layout starts from the values it had at startup rather
    /// than from values AddAttach has changed, such as spacingY.
    /// </summary>
    private void Awake()
    {
        cacheLabel = GetComponent<UILabel>();
        fontSize = cacheLabel.fontSize;
        labelWidth = cacheLabel.width;
        spacingX = cacheLabel.spacingX;
        spacingY = cacheLabel.spacingY;
        baseSpacingY = spacingY;
        localPos = cacheLabel.transform.localPosition;
        labelDepth = cacheLabel.depth;
        textureSize = fontSize;
        // NGUIText is shared static state, so the label's settings are loaded and the needed
        // glyphs prepared before any width is measured.
        cacheLabel.UpdateNGUIText();
        NGUIText.finalSize = fontSize;
        NGUIText.Prepare(" .　");
        pointWidth = NGUIText.GetGlyphWidth(Point_Mark_En,0);
        spaceWidth = NGUIText.GetGlyphWidth(Space_Mark_En,0);
        spaceWidthZh = NGUIText.GetGlyphWidth(Space_Mark_Zh, 0);
    }

    /// <summary>
    /// Builds one emoji widget drawn one depth above the label so it covers the placeholder spaces.
    /// The top-left pivot means a position set later gives the emoji's top-left corner.
    /// </summary>
    UITexture CreateEmoObj()
    {
        GameObject emoObj = new GameObject("emo");
        UITexture tex = emoObj.AddComponent<UITexture>();
        tex.depth = labelDepth + 1;
        tex.pivot = UIWidget.Pivot.TopLeft;
        emoObj.transform.localPosition = Vector3.zero;
        emoObj.transform.localEulerAngles = Vector3.zero;
        emoObj.transform.localScale = Vector3.one;
        emoObj.transform.parent = cacheLabel.transform.parent;
        return tex;
    }

    /// <summary>
    /// Returns the string to assign to the label, with emoji slots filled by spaces and hyperlinks
    /// replaced by url markup. Each '#' in message consumes the next attachment. The sequence
    /// "amp;" stands for a literal '#' and is swapped back only after the slot search. The header
    /// is measured but not returned, so the message is laid out as if continuing after it. pos
    /// receives the printed size of the visible text.
    /// </summary>
    public string AddAttach(string header, string message, List<ChatAttachItem> attachList, out Vector2 pos, bool isLeft = true, bool needHyper = false)
    {
        GameUtil.DeleteAllChild(cacheLabel.transform);
        // Spacing returns to its starting value so a tall emoji from a previous message no longer
        // widens the lines.
        spacingY = baseSpacingY;
        cacheLabel.spacingY = spacingY;

        cacheLabel.UpdateNGUIText();
        NGUIText.finalSize = cacheLabel.fontSize;
        NGUIText.Prepare(message);
        NGUIText.Prepare("#");
        NGUIText.finalSpacingX = spacingX;
        // Line height is font size plus spacing; emoji rows are computed from the same sum.
        NGUIText.finalLineHeight = fontSize + spacingY;
        float width = 0;
        int line = 0;

        // 当前行已占宽度
        float lastWidth = 0;

        // posBuilder holds only visible text for measuring, while sb holds what the label renders,
        // including url markup and emoji placeholders.
        StringBuilder posBuilder = new StringBuilder();
        StringBuilder sb = new StringBuilder();

        // 插入头部信息
        if (!string.IsNullOrEmpty(header))
        {
            NGUIText.Prepare(header);
            for (int i = 0, imax = header.Length; i < imax; i++)
            {
                int prev = i;
                // NGUI markup takes no width, so ParseSymbol skips it. After ParseSymbol moves i
                // past the tag, the decrement undoes the loop's own increment.
                if (NGUIText.ParseSymbol(header, ref i))
                {
                    string symbol = header.Substring(prev, i - prev);
                    --i;
                }
                else
                {
                    var charWidth = NGUIText.GetGlyphWidth(header[i], 0);
                    if (lastWidth + charWidth > labelWidth)
                    {
                        posBuilder.Append('\n');
                        lastWidth = 0;
                        line++;
                    }

                    posBuilder.Append(header[i]);
                    lastWidth += charWidth;
                    width += charWidth;
                }
            }

        }

        int attachIndex = message.IndexOf("#");
        // With no attachments or no '#', the message is plain text and only needs unescaping,
        // measuring and optional right alignment.
        if (null == attachList || attachList.Count <= 0 || attachIndex == -1)
        {
            string msg = message.Replace("amp;", "#");
            posBuilder.Append(msg);
            pos = NGUIText.CalculatePrintedSize(posBuilder.ToString());
            int fillSpaceNum;
            CheckInput(isLeft, pos.x, out fillSpaceNum);
            if (fillSpaceNum > 0)
            {
                StringBuilder tempBuildler = new StringBuilder();
                tempBuildler.Append(Space_Mark_En,fillSpaceNum).Append(msg);
                if (needHyper)
                {
                    AddCollider();
                }
                return tempBuildler.ToString();
            }
            if (needHyper)
            {
                AddCollider();
            }
            return msg;

        }

        int attachCount = attachList.Count;
        int startIndex = 0;
        bool isOneHyper = false;
        List<EmoInfo> emoList = new List<EmoInfo>();
        // minY tracks the largest spacing needed so far, starting from the base spacing; it only
        // grows within one call.
        float minY = spacingY;
        for (int i = 0; i < attachCount; i++)
        {
            // Fewer '#' than attachments ends the loop early, and the surplus attachments are
            // ignored.
            attachIndex = message.IndexOf("#");
            if (attachIndex == -1)
            {
                break;
            }

            int length = attachIndex - startIndex;
            string preMsg = message.Substring(startIndex, length);
            // Escapes are restored only after the slot search, so an escaped '#' never counts as a
            // slot.
            preMsg = preMsg.Replace("amp;", "#");
            
            for (int j = 0, jmax = preMsg.Length; j < jmax; j++)
            {
                int jNext = j;
                if (NGUIText.ParseSymbol(preMsg, ref j))
                {
                    string symbol = preMsg.Substring(jNext,j - jNext);
                    sb.Append(symbol);
                    --j;
                }
                else
                {
                    var text = preMsg[j];

                    // Explicit newlines reset the pen and count a line in both builders, keeping
                    // their rows in step.
                    if (text == '\n')
                    {
                        sb.Append('\n');
                        posBuilder.Append('\n');
                        lastWidth = 0;
                       line++;
                    }
                    else
                    {
                        float charWidth = NGUIText.GetGlyphWidth(text, 0);
                        if (lastWidth + charWidth > labelWidth)
                        {
                            sb.Append('\n');
                            posBuilder.Append('\n');
                            lastWidth = 0;
                            line++;
                        }
                        sb.Append(text);
                        posBuilder.Append(text);
                        lastWidth += charWidth;
                    }
                }
            }

            startIndex = attachIndex;

            // Removing the '#' shifts the rest left by one. startIndex, set just above, then
            // points at the character after the slot, and the next IndexOf finds the next slot.
            message = message.Remove(attachIndex, 1);

            ChatService.ChatAttachItem attachItem = attachList[i];
            if (attachItem.type == 1) // 表情
            {
                // An emoji id with no config entry is skipped. Its '#' is already removed, so no
                // space is reserved for it.
                CONFIG_ChatEmo.ChatEmo emo = CONFIG_ChatEmo.ChatEmo.GetByKey(attachItem.id);
                if (null == emo)
                {
                    continue;
                }

                UITexture emoTex = CreateEmoObj();
                GameObject tempObj = GameFramework.UIUtility.AddChildToTarget(cacheLabel.gameObject, emoTex.gameObject, false, ViewID.Invaild);
                GameUtil.LoadHeadIcon(emoTex, emo.emoPath, ViewID.Invaild);
                emoTex.MakePixelPerfect();

                int actualWidth = emoTex.width + spacingX;

                float actualHeight = emoTex.height;

                // One full-width space is always reserved, so only the rest of the width becomes
                // ASCII spaces. E.g. emoji 40 px, spacingX 0, full-width space 20, space 5: temp
                // is 20 and switchNum is ceil(20/5) = 4, reserving 20 + 4×5 = 40 px.
                int temp = (int)(actualWidth > spaceWidthZh ? actualWidth - spaceWidthZh : actualWidth);

                int switchNum = GetTextureSwitchSpaceNum(temp);

                // A negative count falls back to six spaces.
                switchNum = switchNum < 0 ? 6 : switchNum;

                float offWidth = switchNum * spaceWidth + spaceWidthZh;
                
                // If the reserved width does not fit in what is left of the line, the emoji moves
                // to the next line.
                if ((offWidth + lastWidth) > labelWidth)
                {
                    line++;
                    sb.Append('\n');
                    lastWidth = 0;
                }
                // How far the emoji is taller than the font: its height minus the font size.
                float curPosY = actualHeight - fontSize;

                // Spacing is raised to twice that overflow. E.g. font 24, emoji height 40:
                // overflow 16, so spacing becomes 32 and line height 56 if the current minimum is
                // below 32.
                if (curPosY * 2 > minY)
                {
                    minY = curPosY * 2;
                    spacingY = (int)minY;
                    cacheLabel.spacingY = spacingY;
                    NGUIText.finalLineHeight = fontSize + spacingY;
                }

                // With the top-left pivot, x is the pen position and y steps down one line height
                // per row. The overflow lifts the emoji so its bottom sits fontSize below the
                // row's top.
                Vector2 emoLocalPos = new Vector2(lastWidth, -line * (fontSize + spacingY) + curPosY);

                sb.Append(Space_Mark_Zh);
                posBuilder.Append(Space_Mark_Zh);
                if (switchNum > 0)
                {
                    sb.Append(Space_Mark_En,switchNum);
                    posBuilder.Append(Space_Mark_En, switchNum);
                }
                
                lastWidth += spaceWidthZh + switchNum * spaceWidth;
                EmoInfo info = new EmoInfo();
                info.Id = attachItem.id;
                info.Pos = emoLocalPos;
                info.EmoObj = tempObj;
                info.Line = line;
                // The spacing in force now is stored because later emojis may raise it; the final
                // pass compares it with the final value.
                info.SpacingY = spacingY;
                emoList.Add(info);
            }
            else
            {
                // Other attachment types go through their registered handler; a type with no
                // handler skips the slot.
                IHyperLink link = HyperLinkFactory.Instance.GetHyperLinkHandler((eAttachItemType)attachItem.type);
                if (null == link)
                {
                    continue;
                }

                string hyperMsg = string.Empty;
                // Decode returns the url markup for the label and, through hyperMsg, the plain
                // name used for measuring. A null markup string appends nothing to sb.
                string encodeMsg = link.Decode(attachItem.id, attachItem.extraInfo, out hyperMsg);
                posBuilder.Append(hyperMsg);
                NGUIText.Prepare(hyperMsg);
                StringBuilder tempBuilder = new StringBuilder();
                // The name's glyphs advance the pen and the line count like plain text, so text
                // and emojis after the link are placed behind it.
                for (int j = 0, jMax = hyperMsg.Length; j < jMax; j++)
                {
                    var text = hyperMsg[j];

                    if (text == '\n')
                    {
                        sb.Append('\n');
                        lastWidth = 0;
                        line++;
                    }
                    else
                    {
                        float charWidth = NGUIText.GetGlyphWidth(text, 0);
                        if (lastWidth + charWidth > labelWidth)
                        {
                            tempBuilder.Append('\n');
                            lastWidth = 0;
                            line++;
                        }
                        lastWidth += charWidth;
                        tempBuilder.Append(text);
                    }
                }
                sb.Append(encodeMsg);
            }
        }

        if (needHyper && !isOneHyper)
        {
            // The collider lets HyperLinkEvent receive clicks on the label.
            AddCollider();
            isOneHyper = true;
        }

        // The rest of the message after the last processed slot. Any '#' left because the
        // attachments ran out stays here as a plain character.
        string lastMsg = message.Substring(startIndex);
        lastMsg = lastMsg.Replace("amp;", "#");
        for (int i = 0, imax = lastMsg.Length; i < imax; i++)
        {
            var text = lastMsg[i];

            if (text == '\n')
            {
                sb.Append('\n');
                lastWidth = 0;
                line++;
            }
            else
            {
                float charWidth = NGUIText.GetGlyphWidth(text, 0);
                if (lastWidth + charWidth > labelWidth)
                {
                    sb.Append('\n');
                    lastWidth = 0;
                    line++;
                }
                lastWidth += charWidth;
                sb.Append(text);
            }
        }

        posBuilder.Append(lastMsg);

        // pos becomes the printed size of the visible text, in which emoji placeholders count as
        // their spaces.
        pos = NGUIText.CalculatePrintedSize(posBuilder.ToString());

        float temx = 0;
        // Right alignment is applied only to messages that stay on a single line.
        if (line == 0)
        {
            int fillSpaceNum;
            CheckInput(isLeft, pos.x, out fillSpaceNum);
            if (fillSpaceNum > 0)
            {
                // Leading spaces shift every glyph right by temx, so the emoji x positions get the
                // same shift below.
                sb.Insert(0,Space_Mark_En.ToString(),fillSpaceNum);
                temx = fillSpaceNum * spaceWidth;
            }
            if (temx > 0)
            {
                // This sets pos.x to labelWidth − temx. E.g. width 300, text 100, space 6: 33
                // spaces, temx 198, pos.x becomes 102.
                pos.x = pos.x + (labelWidth - (temx + pos.x));
            }
        }

        for (int i = 0, imax = emoList.Count; i < imax; i++)
        {
            EmoInfo info = emoList[i];
            Vector2 emoPos = info.Pos;
            float addition = 0;
            // Emojis past the first line are moved by the recorded spacing minus the final
            // spacing. This is zero or negative, since spacing only grows.
            if (info.Line > 0)
            {
                addition = info.SpacingY - spacingY;
            }

            info.EmoObj.transform.localPosition = new Vector3(emoPos.x + temx, emoPos.y + addition, 0);
        }

        MultiTasks.AsynUITask.Run(() => {
            // Unity's overloaded null comparison returns early if this component or the label has
            // been destroyed by the time the task runs.
            if (null == this || null == cacheLabel)
                return;

            BoxCollider col = cacheLabel.GetComponent<BoxCollider>();
            if (col != null)
            {
                // Auto-resize is turned off so the manual size holds: the label size plus half a
                // line height. E.g. font 24, spacing 32 gives 28 px taller.
                cacheLabel.autoResizeBoxCollider = false;
                Vector2 size = cacheLabel.localSize;
                size.y += (fontSize + spacingY) / 2;
                col.size = size;
            }

            return;
        });
        return sb.ToString();
    }

    /// <summary>
    /// Makes sure the label has a trigger BoxCollider that resizes with the text and a
    /// HyperLinkEvent to handle clicks. Repeated calls add nothing new.
    /// </summary>
    private void AddCollider()
    {
        BoxCollider col = cacheLabel.GetComponent<BoxCollider>();
        if (col == null)
        {
            col = cacheLabel.gameObject.AddComponent<BoxCollider>();
        }
        col.isTrigger = true;
        cacheLabel.autoResizeBoxCollider = true;
        HyperLinkEvent hyperCollider = cacheLabel.GetComponent<HyperLinkEvent>();
        if (null == hyperCollider)
        {
            cacheLabel.gameObject.AddComponent<HyperLinkEvent>();
        }
    }

    /// <summary>
    /// Pads only right-aligned text (isLeft false), and only when the text plus a margin of one
    /// font size and spacingX still fits. E.g. width 300, text 100, font 24, spacingX 0: 124 &lt;
    /// 300, so the 200 px gap is filled.
    /// </summary>
    private void CheckInput(bool isLeft, float posX, out int fillSpaceNum)
    {
        fillSpaceNum = 0;
        if (isLeft)
        {
            return;
        }
        if (posX + fontSize + spacingX < labelWidth)
        {
            fillSpaceNum = FillSpaceInStartNum(labelWidth - posX);
        }
    }

    /// <summary>
    /// 计算空格数
    /// </summary>
    private int FillSpaceInStartNum(float offWidth)
    {
        // Rounding down keeps the padding from pushing the text past the label width. E.g. 200 / 6
        // gives 33 spaces (198 px).
        return Mathf.FloorToInt(offWidth / spaceWidth);
    }

    /// <summary>
    /// 表情占据的空格数
    /// </summary>
    private int GetTextureSwitchSpaceNum(int textureWidth)
    {
        // Each space takes its glyph width plus spacingX. Rounding up makes the placeholder at
        // least as wide as the width passed in.
        float spaceBlock = spaceWidth + spacingX;
        return Mathf.CeilToInt(textureWidth / spaceBlock);
    }
}

/// <summary>
/// Placement of one emoji recorded during layout, applied once the alignment padding and the final
/// spacing are known.
/// </summary>
class EmoInfo
{
    public string Id { get; set; }

    public Vector2 Pos { get; set; }

    public float SpacingY { get; set; }

    public int Line { get; set; }

    public GameObject EmoObj { get; set; }
}
