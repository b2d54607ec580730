/*
 * One editable text line in the dynamic text panel. Awake finds its title label, direction popup,
 * three position inputs and text input. The owner then calls InitPopupList before InitTitle and
 * InitView. GetTextInfo reads the controls back into a new TextInfo, turning the popup's stored
 * integer back into a FontDirection.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 部分文字信息
/// </summary>
class PartTextInfo : MonoBehaviour
{
    /// <summary>
    /// 部分控件
    /// </summary>
    UILabel title;

    /// <summary>
    /// 文字方向
    /// </summary>
    UIPopupList textDirection;

    UILabel directionDesc;

    UIInput positionX;

    UIInput positionY;

    UIInput positionZ;

    UIInput text;

    void Awake()
    {
        title = gameObject.FindThenScript<UILabel>("Title");
        textDirection = gameObject.FindThenScript<UIPopupList>("FontDirection/PopupList");
        directionDesc = gameObject.FindThenScript<UILabel>("FontDirection/PopupList/Label");

        positionX = gameObject.FindThenScript<UIInput>("Pos/X/Input");
        positionY = gameObject.FindThenScript<UIInput>("Pos/Y/Input");
        positionZ = gameObject.FindThenScript<UIInput>("Pos/Z/Input");
        text = gameObject.FindThenScript<UIInput>("Label/Input");
    }

    void Start()
    {
    }

    /// <summary>
    /// 初始化字体方向数据
    /// </summary>
    /// <param name="list"></param>
    public void InitPopupList(List<FontDirectionInfo> list)
    {
        // Each item's label is the description and its data the direction's integer value, which
        // GetTextInfo later casts back.
        for (int i = 0, count = list.Count; i < count; i++)
        {
            FontDirectionInfo directionInfo = list[i];
            textDirection.AddItem(directionInfo.desc, (int)directionInfo.direction);
        }
    }

    /// <summary>
    /// 初始化标题
    /// </summary>
    /// <param name="title"></param>
    public void InitTitle(string title)
    {
        this.title.text = title;
    }

    public void InitView(TextInfo textInfo)
    {
        FontDirection direction = textInfo.fontDirection;

        // Selects the item by enum name, matching the descriptions built by DynamicTextView from
        // ToString().
        this.textDirection.value = direction.ToString();

        this.positionX.value = textInfo.px.ToString();
        this.positionY.value = textInfo.py.ToString();
        this.positionZ.value = textInfo.pz.ToString();

        this.text.value = textInfo.text;
    }

    public TextInfo GetTextInfo()
    {
        TextInfo textInfo = new TextInfo();
        
        // The data was stored as an int by InitPopupList, so it is unboxed as int and then cast to
        // the enum.
        int data = (int)textDirection.data;
        textInfo.fontDirection = (FontDirection)data;

        int pxValue = 0;
        // Positions are integers: input such as "1.5" fails to parse and is stored as 0.
        int.TryParse(positionX.value, out pxValue);
        textInfo.px = pxValue;

        int pyValue = 0;
        int.TryParse(positionY.value, out pyValue);
        textInfo.py = pyValue;

        int pzValue = 0;
        int.TryParse(positionZ.value, out pzValue);
        textInfo.pz = pzValue;
        
        textInfo.text = text.value;

        return textInfo;
    }
}
