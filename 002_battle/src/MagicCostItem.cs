/*
 * Remembers an item ID given through ShowItem, and when the "Bg" child is clicked, passes that ID
 * to ItemGainLogic.Show.
 */
using UnityEngine;

public class MagicCostItem : MonoBehaviour
{
    private int m_ItemID;

    void Awake()
    {
        GameObject bg = this.gameObject.FindCom("Bg");
        UIEventListener.Get(bg).onClick = (GameObject a) => { ClickItemEvent(); };
    }

    private void ClickItemEvent()
    {
        ItemGainLogic.Show(m_ItemID);
    }
    public void ShowItem(int itemId)
    {
        m_ItemID = itemId;
    }
}
