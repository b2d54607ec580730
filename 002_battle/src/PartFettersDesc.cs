/*
 * Recolors a fetter's name and level labels and toggles its effect object. Awake looks up the
 * children by path and overwrites the public fields, so the other methods must run after Awake.
 * Each recolor passes the current text through FettersHelper.RemoveBBCode and wraps the result as
 * [color]text[-].
 */
using UnityEngine;

/// <summary>
/// 装备羁绊描述组件
/// </summary>
public class PartFettersDesc : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;
    public GameObject fxFetter;
    
    private void Awake()
    {
        labelName = gameObject.FindCom("offset/Name").GetComponent<UILabel>();
        labelLevel = gameObject.FindCom("offset/Level").GetComponent<UILabel>();
        fxFetter = gameObject.FindCom("fx_fetter");
    }

    public void ShowActiveColor()
    {
        labelName.text = SetColor("[7DFF00]", labelName.text);
        labelLevel.text = SetColor("[7DFF00]", labelLevel.text);
    }

    public void ShowUnActiveColor()
    {
        labelName.text = SetColor("[E9E9E9]", labelName.text);   
        labelLevel.text = SetColor("[E9E9E9]", labelLevel.text);
    }

    public void ShowEffect(bool isShow)
    {
        fxFetter.SetActive(isShow);
    }
    
    private string SetColor(string color, string str)
    {
        return $"{color}{FettersHelper.RemoveBBCode(str)}[-]";
    }
}
