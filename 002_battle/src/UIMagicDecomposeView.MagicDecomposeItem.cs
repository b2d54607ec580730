/*
 * A row in the decomposition result list that shows one item slot, its name and a quantity that
 * scales with how many units are being decomposed.
 */
using UnityEngine;

public class MagicDecomposeItem : MonoBehaviour
{

    private UILabel labelName;
    private UILabel labelNum;

    private ItemNameSpace.ItemSlot slot;

    //数量为1时数值
    private int count = 0;
    // Use this for initialization
    void Awake()
    {
        labelName = gameObject.FindThenScript<UILabel>("labelName");
        labelNum = gameObject.FindThenScript<UILabel>("labelNum");

        var itemReor = GameFramework.UIPoolManager.Instance.GetUIPrefab(ItemNameSpace.ItemSlot.GetItemGameObject(),
            ViewID.New_UI_MagicWeapon);
        GameFramework.UIUtility.AddChildToTarget(gameObject, itemReor);

        // Turns off the fx_ui_saoguang child of the slot and shrinks the slot to 80 percent.
        var guangxiao = itemReor.FindCom("fx_ui_saoguang");
        guangxiao.SetActive(false);

        itemReor.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        slot = itemReor.AddComponent<ItemNameSpace.ItemSlot>();
    }

    /// <summary>
    /// Multiplies the per-unit amount stored by UpdateItem. Until UpdateItem runs, count is 0 and
    /// the label reads x0.
    /// </summary>
    public void SetCount(int value)
    {
        labelNum.text = "x" + (value * count);
    }

    public void UpdateItem(int itemId, string itemCount)
    {
        // itemCount must be an integer string; it becomes the per-unit amount that SetCount later
        // multiplies.
        count = int.Parse(itemCount);
        ItemNameSpace.ItemInfo itemInfo = new ItemNameSpace.ItemInfo(itemId, 0, 0, string.Empty);
        slot.UpdateWithData(itemInfo);
        slot.SetName(string.Empty);
        labelNum.text = "x" + itemCount;
        labelName.text = itemInfo.getName();
    }
}
