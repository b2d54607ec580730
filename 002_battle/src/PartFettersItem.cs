/*
 * Recolors a fetter's detail entry: title, level, two description lines and two attribute lines,
 * plus two effect objects. Awake binds every child by path and overwrites the public fields. The
 * show methods recolor the current label text in place, so the text must be set before they run.
 */
using UnityEngine;

public class PartFettersItem : MonoBehaviour
{
    public UILabel fName;
    public UILabel fLevel;
    public UILabel fDesc;
    public UILabel fDescAttr;
    public UILabel fDescNext;
    public UILabel fDescNextAttr;
    public UITable fTabel;
    public UITable fDescTable;
    public GameObject fxName;
    public GameObject fxLv;
    
    private void Awake()
    {
        fTabel = gameObject.FindCom("Table").GetComponent<UITable>();
        fName = gameObject.FindCom("titleName").GetComponent<UILabel>();
        fLevel = gameObject.FindCom("titleLv").GetComponent<UILabel>();
        fDesc = gameObject.FindCom("DescTable/desc").GetComponent<UILabel>();
        fDescAttr = gameObject.FindCom("DescTable/descAttr").GetComponent<UILabel>();
        fDescNext = gameObject.FindCom("DescTable/descNext").GetComponent<UILabel>();
        fDescNextAttr = gameObject.FindCom("DescTable/descNextAttr").GetComponent<UILabel>();
        fDescTable = gameObject.FindCom("DescTable").GetComponent<UITable>();
        fxName = gameObject.FindCom("titleName/fx_fetter");
        fxLv = gameObject.FindCom("titleLv/fx_fetter");
    }

    /// <summary>
    /// baseFetter must be non-null, because only its IsFullLv result picks the color of the
    /// next-level attribute line. The next description line stays gray even when the fetter is
    /// active.
    /// </summary>
    public void ShowActiveColor(IBaseFetter baseFetter)
    {
        //名称
        fName.text = SetColor("[FF7200]", fName.text);
        //Lv
        fLevel.text = SetColor("[FF7200]", fLevel.text);
        //第一行描述
        fDesc.text = SetColor("[FF7200]", fDesc.text);
        //第二行描述
        fDescNext.text = SetColor("[898989]", fDescNext.text);
        //第二行属性
        fDescAttr.text = SetColor("[FF7200]", fDescAttr.text);
        //第三行属性
        if (baseFetter.IsFullLv())
        {          
            fDescNextAttr.text = SetColor("[FF7200]", fDescNextAttr.text);
        }
        else
        {
            fDescNextAttr.text = SetColor("[898989]", fDescNextAttr.text);
        }
    }

    /// <summary>
    /// Every line becomes gray, including the lines that ShowActiveColor makes orange.
    /// </summary>
    public void ShowUnActiveColor()
    {
        //名称
        fName.text = SetColor("[898989]", fName.text);
        //Lv
        fLevel.text = SetColor("[898989]", fLevel.text);
        //描述
        fDesc.text = SetColor("[898989]", fDesc.text);
        //第二行描述
        fDescNext.text = SetColor("[898989]", fDescNext.text);
        //属性
        fDescAttr.text = SetColor("[898989]", fDescAttr.text);
        //第三行属性
        fDescNextAttr.text = SetColor("[898989]", fDescNextAttr.text);
    }

    /// <summary>
    /// Both effect objects are toggled together.
    /// </summary>
    public void ShowEffect(bool isShow)
    {
        fxLv.SetActive(isShow);
        fxName.SetActive(isShow);
    }
    
    private string SetColor(string color, string str)
    {
        // Existing markup is stripped first, and then the text is wrapped as [color]text[-].
        return $"{color}{FettersHelper.RemoveBBCode(str)}[-]";
    }
}
