/*
 * Plain data holders for animated dialogue text: DynamicTextCfg carries font and timing settings
 * plus a list of TextInfo segments, each with a direction, an x/y/z position and its text.
 */
using System.Collections.Generic;

public class DynamicTextCfg
{
    public string fontStyle;
    public string fontColor;
    public int fontSize;

    /// <summary>
    /// 第一段对话的字符速度
    /// </summary>
    public int perSecondChar;

    /// <summary>
    /// 分段动画的间隔时间
    /// </summary>
    public string perCharEffectTime;

    /// <summary>
    /// 自动进入下一段的延迟时间
    /// </summary>
    public string nextDelayTime;

    public int padding;
    public string continueTime;
    public bool isFastShow;
    public List<TextInfo> textList;
}

public class TextInfo
{
    public FontDirection fontDirection;
    public int px;
    public int py;
    public int pz;
    public string text;
}
