/*
 * Editor panel for a list of dynamic text lines. Awake finds NGUI controls by path under this
 * object, and Start wires the create and delete buttons. Create adds PartTextInfo rows to the
 * table up to a typed count, and delete removes one row by its 1-based number and renumbers the
 * titles after it. InitView clears the panel and then builds it from a DynamicTextCfg, with one
 * row per TextInfo. GetDynamicTextCfg writes the inputs back into that same config object and
 * collects each row's TextInfo. The row prefab and the font-direction list are static, so the
 * first Awake loads them and every instance shares them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;

/// <summary>
/// 动字管理器
/// </summary>
class DynamicTextView : MonoBehaviour
{
    /// <summary>
    /// 文字信息前缀标题
    /// </summary>
    const string TEXT_INFO_TITLE = "剧情第{0}句";

    /// <summary>
    /// 文字信息预设
    /// </summary>
    static GameObject partTextInfo;

    /// <summary>
    /// 字体方向信息
    /// </summary>
    static List<FontDirectionInfo> fontDirectionList;

    /// <summary>
    /// 字体风格
    /// </summary>
    UIInput fontStyle;

    /// <summary>
    /// 字体大小
    /// </summary>
    UIInput fontSize;

    /// <summary>
    /// 字体色
    /// </summary>
    UIInput fontColor;

    /// <summary>
    /// 每秒出字
    /// </summary>
    UIInput perSecondShowChar;

    /// <summary>
    /// 每个字积累时间
    /// </summary>
    UIInput perCharEffectTime;

    /// <summary>
    /// 每组出字积累时间
    /// </summary>
    UIInput perTextDelayTime;
    
    /// <summary>
    /// 剧情总数
    /// </summary>
    UIInput createTextSize;

    /// <summary>
    /// 内间距
    /// </summary>
    UIInput padding;

    /// <summary>
    /// 创建按钮
    /// </summary>
    UIButton createButton;

    /// <summary>
    /// 持续时间
    /// </summary>
    UIInput continueTime;
    
    /// <summary>
    /// 剧情滚动区
    /// </summary>
    UIScrollView scrollView;

    /// <summary>
    /// 剧情列表
    /// </summary>
    UITable table;

    /// <summary>
    /// 快速出字
    /// </summary>
    UIToggle fastShowToggle;

    /// <summary>
    /// 删除输入
    /// </summary>
    UIInput deleteInput;

    /// <summary>
    /// 删除按钮
    /// </summary>
    UIButton deleteButton;

    /// <summary>
    /// Config bound to the panel. It is null after ResetView until Create or InitView sets it, and
    /// Delete and GetDynamicTextCfg do nothing while it is null.
    /// </summary>
    DynamicTextCfg textCfg;

    void Awake()
    {
        // Adds an AssetManager to this object when no instance exists, so the LoadRes call below
        // has one to use.
        if (!AssetManager.Instance)
        {
            gameObject.AddComponent<AssetManager>();
        }
        
        // The prefab is static, so it is loaded only by the first Awake that finds it null.
        if (partTextInfo == null)
        {
            partTextInfo = AssetManager.Instance.LoadRes("Assets/PlotEdit/Part_TextInfo.prefab", typeof(GameObject), false) as GameObject;
        }

        if (fontDirectionList == null)
        {
            // Builds one entry per FontDirection value, with the enum name as its description;
            // PartTextInfo.InitView selects a popup item by direction.ToString(), so the two must
            // match.
            Array values = Enum.GetValues(typeof(FontDirection));
            fontDirectionList = new List<FontDirectionInfo>();

            foreach (FontDirection value in values)
            {
                // FontDirectionInfo has its fields assigned without construction, which C# allows
                // only for a struct, so each Add stores a copy.
                FontDirectionInfo directionInfo;
                directionInfo.direction = value;
                directionInfo.desc = value.ToString();

                fontDirectionList.Add(directionInfo);
            }
        }

        fontStyle = gameObject.FindThenScript<UIInput>("DynamicFont/Font");
        fontSize = gameObject.FindThenScript<UIInput>("DynamicFont/FontSize/Input");
        fontColor = gameObject.FindThenScript<UIInput>("DynamicFont/FontColor/Input");
        perSecondShowChar = gameObject.FindThenScript<UIInput>("PerSecondChar/Input");
        perCharEffectTime = gameObject.FindThenScript<UIInput>("PerCharEffectTime/Input");
        perTextDelayTime = gameObject.FindThenScript<UIInput>("NextDelayTime/Input");
        createTextSize = gameObject.FindThenScript<UIInput>("TextSize/Input");
        createButton = gameObject.FindThenScript<UIButton>("TextSize/CreateButton");

        deleteInput = gameObject.FindThenScript<UIInput>("Delete/Input");
        deleteButton = gameObject.FindThenScript<UIButton>("Delete/DeleteButton");

        scrollView = gameObject.FindThenScript<UIScrollView>("TextInfoList");
        table = gameObject.FindThenScript<UITable>("TextInfoList/Table");

        padding = gameObject.FindThenScript<UIInput>("Padding/Input");
        continueTime = gameObject.FindThenScript<UIInput>("ContinueTime/Input");
        fastShowToggle = gameObject.FindThenScript<UIToggle>("FastShow/CheckBox");
    }

    /// <summary>
    /// Handlers are attached in Start, after Awake has resolved the buttons; each assignment
    /// replaces any earlier onClick.
    /// </summary>
    void Start()
    {
        //btn event
        createButton.gameObject.GetEvtListener().onClick = (a) => CreateButtonClickHandler();
        deleteButton.gameObject.GetEvtListener().onClick = (a) => DeleteButtonClickHandler();
    }

    void CreateButtonClickHandler()
    {
        string textSize = createTextSize.value;
        if (string.IsNullOrEmpty(textSize)) return;

        int sizeValue = 0;
        int.TryParse(textSize, out sizeValue);

        if (sizeValue <= 0) return;

        int childCount = table.transform.childCount;
        if (sizeValue <= childCount) return; //只能增加不能减少

        for (int i = 0; i < sizeValue; i++)
        {
            if (i < childCount) continue;

            GameObject obj = NGUITools.AddChild(table.gameObject, DynamicTextView.partTextInfo);
            obj.SetActive(true);

            // Rows are named by zero-based index; deletion later renumbers titles but not these
            // names.
            obj.name = i.ToString();

            PartTextInfo info = obj.GetComponent<PartTextInfo>();
            // Uses the prefab's PartTextInfo if it has one, otherwise adds one.
            if (info == null)
            {
                info = obj.AddComponent<PartTextInfo>();
            }

            // Each new row gets one popup item per direction before its title is set.
            info.InitPopupList(fontDirectionList);
            info.InitTitle(string.Format(TEXT_INFO_TITLE, i + 1));
        }
        
        // Relayouts the table and resets the scroll view so the added rows are shown in place.
        table.repositionNow = true;
        scrollView.ResetPosition();

        // Binds a fresh empty config, dropping any config passed to InitView; its fields are
        // filled only when GetDynamicTextCfg runs.
        this.textCfg = new DynamicTextCfg();
    }

    /// <summary>
    /// 删除按钮
    /// </summary>
    void DeleteButtonClickHandler()
    {
        if (textCfg == null) return;

        string deleteValue = deleteInput.value;
        if (string.IsNullOrEmpty(deleteValue)) return;

        int valueIndex = 0;
        int.TryParse(deleteValue, out valueIndex);

        // The input is 1-based: "2" removes child index 1; values below 1 or above the row count
        // are ignored.
        if (valueIndex <= 0) return;
        int childCount = table.transform.childCount;

        if (valueIndex > childCount) return;

        GameObject obj = table.transform.GetChild(valueIndex - 1).gameObject;

        //删除
        obj.SetActive(false);
        // DestroyImmediate removes the child at once, so the childCount read below already
        // excludes it and the later children's indices have shifted down by one.
        UnityEngine.GameObject.DestroyImmediate(obj);

        //重置所有子对象的标题
        childCount = this.table.transform.childCount;
        // When the last row is deleted nothing is retitled and the table is not repositioned.
        if(childCount <= 0) return;

        for(int i = valueIndex - 1; i < childCount; i++)
        {
            Transform trans = table.transform.GetChild(i);
            PartTextInfo info = trans.GetComponent<PartTextInfo>();
            info.InitTitle(string.Format(TEXT_INFO_TITLE, i + 1));
        }

        table.repositionNow = true;
        scrollView.ResetPosition();
    }

    /// <summary>
    /// 给文字对象分配配置数据
    /// </summary>
    /// <param name="textCfg"></param>
    public void InitView(DynamicTextCfg textCfg)
    {
        // ResetView clears the old rows first so loaded rows are not appended to them; the passed
        // object is then bound, so a later GetDynamicTextCfg writes into the caller's instance.
        this.ResetView();

        this.textCfg = textCfg;
        fontStyle.value = textCfg.fontStyle;
        fontSize.value = textCfg.fontSize.ToString();
        fontColor.value = textCfg.fontColor;
        perSecondShowChar.value = textCfg.perSecondChar.ToString();
        perCharEffectTime.value = textCfg.perCharEffectTime.ToString();
        perTextDelayTime.value = textCfg.nextDelayTime.ToString();
        padding.value = textCfg.padding.ToString();

        List<TextInfo> textList = textCfg.textList;
        int count = textList.Count;

        // The count box shows the loaded row count, so Create afterwards only adds beyond it.
        createTextSize.value = count.ToString();
        continueTime.value = textCfg.continueTime;
        fastShowToggle.value = textCfg.isFastShow;

        //生成文本子对象
        for (int i = 0; i < count; i++)
        {
            TextInfo info = textList[i];
            GameObject obj = NGUITools.AddChild(table.gameObject, DynamicTextView.partTextInfo);
            obj.SetActive(true);

            obj.name = i.ToString();

            PartTextInfo partTextInfo = obj.GetComponent<PartTextInfo>();
            if (partTextInfo == null)
            {
                partTextInfo = obj.AddComponent<PartTextInfo>();
            }

            partTextInfo.InitPopupList(fontDirectionList);
            partTextInfo.InitTitle(string.Format(TEXT_INFO_TITLE, i + 1));

            // Row values are applied after InitPopupList, so the direction being selected already
            // exists as an item.
            partTextInfo.InitView(info);
        }

        table.repositionNow = true;
        scrollView.ResetPosition();
    }

    /// <summary>
    /// 获取该调数据
    /// </summary>
    /// <returns></returns>
    public DynamicTextCfg GetDynamicTextCfg()
    {
        // Returns null when no config is bound or the table has no rows. Otherwise it overwrites
        // the bound config in place: unparsable integers become 0, and the time fields are copied
        // as their raw strings. The text list is rebuilt in child order, and rows without
        // PartTextInfo are skipped, so the list can be shorter than the child count.
        if (this.textCfg == null) return null;

        List<Transform> childList = this.table.GetChildList();
        int childCount = childList.Count;
        if (childCount <= 0) return null;

        //赋值整一只剧情数据
        textCfg.fontStyle = fontStyle.value;

        int fontSizeValue = 0;
        int.TryParse(fontSize.value, out fontSizeValue);
        textCfg.fontSize = fontSizeValue;

        textCfg.fontColor = fontColor.value;

        int perCharValue = 0;
        int.TryParse(perSecondShowChar.value, out perCharValue);
        textCfg.perSecondChar = perCharValue;

        int paddingValue = 0;
        int.TryParse(padding.value, out paddingValue);
        textCfg.padding = paddingValue;

        textCfg.perCharEffectTime = perCharEffectTime.value;
        textCfg.nextDelayTime = perTextDelayTime.value;
        textCfg.continueTime = continueTime.value;
        textCfg.isFastShow = fastShowToggle.value;

        // A new list is created on each call, so earlier entries never accumulate.
        textCfg.textList = new List<TextInfo>(childCount);

        //获取对象数据
        foreach (Transform trans in childList)
        {
            GameObject obj = trans.gameObject;
            PartTextInfo partTextInfo = obj.GetComponent<PartTextInfo>();

            if (partTextInfo != null)
            {
                TextInfo textInfo = partTextInfo.GetTextInfo();
                textCfg.textList.Add(textInfo);
            }
        }

        return textCfg;
    }

    /// <summary>
    /// 重置界面值
    /// </summary>
    public void ResetView()
    {
        //界面重置
        this.textCfg = null;

        //dynamic font
        this.fontStyle.value = string.Empty;
        this.fontSize.value = string.Empty;
        this.fontColor.value = string.Empty;

        // These defaults parse back to zero if the config is read before the user edits them.
        this.perSecondShowChar.value = "0";
        this.perCharEffectTime.value = "0.0";
        this.perTextDelayTime.value = "0.0";
        this.padding.value = "0";
        this.createTextSize.value = "0";//剧情总数

        this.continueTime.value = "0.0";
        this.fastShowToggle.value = false;

        //删除孩子
        GameUtil.DeleteAllChild(this.table.transform);
    }
}
