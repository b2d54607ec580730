/*
 * Moves the settings of a battle-opening dialogue step between editor input fields and a PlotCfg.
 * InitView binds the fields under a root object and fills in defaults, OnDataLoad copies a loaded
 * config into the fields, and OnDataSave builds a new config from them. InitView must run first,
 * because the other two methods use the fields it assigns. Numbers are held as text in the fields
 * and are parsed back to integers on save.
 */
using UnityEngine;

/// <summary>
/// 对战开场台词编辑器
/// </summary>
public class BattleSayPlotEditor : IPlotEditor
{
    // 字体
    UIInput fontStyleInput;
    // 字体大小
    UIInput fontSizeInput;
    // 字体颜色
    UIInput fontColorInput;
    // 每秒显示字数
    UIInput showCharCountInput;
    // 字体间距
    UIInput paddingInput;
    // 显示时间
    UIInput showTimeInput;
    // 是否为boss模式
    UIToggle isBossModelToggle;
    // 左边模型ID
    UIInput leftModelIdInput;
    // 左边说的话
    UIInput leftSayTextInput;
    // 右边边模型ID
    UIInput rightModelIdInput;
    // 右边说的话
    UIInput rightSayTextInput;

    public BattleSayPlotEditor()
    {

    }
    
    /// <summary>
    /// 初始化视图
    /// </summary>
    public void InitView(GameObject rootObj)
    {
        // Each path is resolved relative to rootObj; if one is missing, Find returns null and the
        // GetComponent call throws, so the view hierarchy must match these names.
        fontStyleInput = rootObj.transform.Find("FontInfo/Font").GetComponent<UIInput>();
        fontSizeInput = rootObj.transform.Find("FontInfo/FontSize/Input").GetComponent<UIInput>();
        fontColorInput = rootObj.transform.Find("FontInfo/FontColor/Input").GetComponent<UIInput>();
        showCharCountInput = rootObj.transform.Find("PerSecondChar/Input").GetComponent<UIInput>();
        paddingInput = rootObj.transform.Find("Padding/Input").GetComponent<UIInput>();
        showTimeInput = rootObj.transform.Find("ContinueTime/Input").GetComponent<UIInput>();
        isBossModelToggle = rootObj.transform.Find("IsBossMode/CheckBox").GetComponent<UIToggle>();
        leftModelIdInput = rootObj.transform.Find("SayInfo/Left/RoleInfo/Input").GetComponent<UIInput>();
        leftSayTextInput = rootObj.transform.Find("SayInfo/Left/SayText/Input").GetComponent<UIInput>();
        rightModelIdInput = rootObj.transform.Find("SayInfo/Right/RoleInfo/Input").GetComponent<UIInput>();
        rightSayTextInput = rootObj.transform.Find("SayInfo/Right/SayText/Input").GetComponent<UIInput>();

        // Defaults for a fresh view; padding, boss mode, model ids and say texts keep whatever the
        // view already holds until OnDataLoad or the user sets them.
        fontStyleInput.value = "MYSH";
        fontSizeInput.value = "18";
        fontColorInput.value = "ffffff";
        showCharCountInput.value = "10";
        showTimeInput.value = "2500";
    }

    public void OnDataLoad(PlotCfg plotCfg)
    {
        // A null config leaves every field as it is, so the InitView defaults or earlier values
        // stay shown.
        if (plotCfg == null)
        {
            return;
        }
        fontStyleInput.value = plotCfg.fontStyle;
        fontSizeInput.value = plotCfg.fontSize.ToString();
        fontColorInput.value = plotCfg.fontColor.ToString();
        showCharCountInput.value = plotCfg.showCharCount.ToString();
        paddingInput.value = plotCfg.fontPaddingY.ToString();
        showTimeInput.value = plotCfg.showTime.ToString();
        isBossModelToggle.value = plotCfg.isBossMode;
        leftModelIdInput.value = plotCfg.leftModelId.ToString();
        leftSayTextInput.value = plotCfg.leftSayText;
        rightModelIdInput.value = plotCfg.rightModelId.ToString();
        rightSayTextInput.value = plotCfg.rightSayText;
    }

    public PlotCfg OnDataSave()
    {
        // A new config is built on each call, so the result is not tied to any config passed to
        // OnDataLoad.
        PlotCfg plotCfg = new PlotCfg();
        plotCfg.fontStyle = fontStyleInput.value;
        int fontSize = 0;
        // TryParse writes 0 on failure, so empty or non-numeric text such as "18px" saves as 0
        // instead of throwing; the same holds for each integer field below.
        int.TryParse(fontSizeInput.value, out fontSize);
        plotCfg.fontSize = fontSize;
        plotCfg.fontColor = fontColorInput.value;
        int count = 0;
        int.TryParse(showCharCountInput.value, out count);
        plotCfg.showCharCount = count;
        int padding = 0;
        int.TryParse(paddingInput.value, out padding);
        plotCfg.fontPaddingY = padding;
        int time = 0;
        int.TryParse(showTimeInput.value, out time);
        plotCfg.showTime = time;
        plotCfg.isBossMode = isBossModelToggle.value;
        int leftModelId = 0;
        int.TryParse(leftModelIdInput.value, out leftModelId);
        plotCfg.leftModelId = leftModelId;
        plotCfg.leftSayText = leftSayTextInput.value;
        int rightModelId = 0;
        int.TryParse(rightModelIdInput.value, out rightModelId);
        plotCfg.rightModelId = rightModelId;
        plotCfg.rightSayText = rightSayTextInput.value;
        return plotCfg;
    }

}
