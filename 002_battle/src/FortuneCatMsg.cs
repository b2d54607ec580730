/*
 * Fills one record row: Awake finds the name and amount labels under the child table, and
 * UpdateData writes them and calls Reposition so the table lays out again for the new text.
 */
using UnityEngine;

public class FortuneCatMsg : MonoBehaviour {

    UILabel labelName;
    UILabel labelNum;
    UITable table;

    void Awake()
    {
        labelName = gameObject.FindCom("table/Name").GetComponent<UILabel>();
        labelNum = gameObject.FindCom("table/Num").GetComponent<UILabel>();
        table = gameObject.FindCom("table").GetComponent<UITable>();
    }

    public void UpdateData(FortuneCatMsgData data)
    {
        labelName.text = data.Name;
        labelNum.text = data.Num.ToString();
        table.Reposition();
    }
}
