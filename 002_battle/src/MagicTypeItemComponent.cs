/*
 * Drives one left-hand type button. Awake caches its label, icon, highlight and child grid, and
 * sends clicks to the callback given to ShowItem or, if none, to
 * MagicMainLogic.ClickSelctViewTypeBtn. ShowItem sets the name, icon and highlight. For the type
 * that matches MagicMainLogic's selected magic type, it lays out the user's magics of that type in
 * a three-column grid of pooled item objects; other types hide their items. Each item's click
 * reruns the list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class MagicTypeItemComponent : MonoBehaviour
{
  private const string MAGICITEM_PATH = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicItem.prefab";
  
  private string m_MagicItemName = "Part_MagicButton_{0}";
  private MagicTypeCfg m_CurCfg;
  private UILabel m_Name;
  private UISprite m_Sign;
  private GameObject m_Light;
  
  //子物体组合对象
  private GameObject m_GridObject;
  private UIGrid m_GridComponent;

  private System.Action<MagicTypeCfg> m_ClickBtnEvent;

  private void Awake()
  {
    m_Name = gameObject.FindThenScript<UILabel>("Button/Label");
    m_Sign = gameObject.FindThenScript<UISprite>("Button/Sign");
    m_Light = gameObject.FindCom("Button/Light");
    m_GridObject = gameObject.FindCom("Grid");
    m_GridComponent = m_GridObject.GetComponent<UIGrid>();
    // The grid is disabled because ShowMagicList sets positions itself from cellWidth and
    // cellHeight.
    m_GridComponent.enabled = false;

    UIEventListener.Get(gameObject.FindCom("Button")).onClick = (GameObject a) =>
    {
      if (m_ClickBtnEvent != null)
      {
        m_ClickBtnEvent(m_CurCfg);
      }
      else
      {
        MagicMainLogic.Instance().ClickSelctViewTypeBtn(m_CurCfg);
      }
    };
  }

  public void ShowItem(MagicTypeCfg cfg, System.Action<MagicTypeCfg> click = null)
  {
    m_CurCfg = cfg;
    m_ClickBtnEvent = click;
    ShowView();
    ShowMagicList();
  }

  //根据选择的类型，显示类型下对应的灵技列表
  void ShowMagicList()
  {
    //判断
    if (m_CurCfg.Id != (int) MagicMainLogic.Instance().GetSelectMagicType())
    {
      HideMagicList();
      return;
    }
    int index = 0;
    List<tagItemData> list = MagicUtil.GetUserMagicByType((MagicType) m_CurCfg.Id);
    //这是查看更多，把界面放开多显示6个，但里面有些空的
    for (int i = 0; i < list.Count; i++)
    {
      string name = string.Format(m_MagicItemName, i);
      GameObject obj = m_GridObject.FindCom(name);
      if (null == obj)
      {
        obj = UIPoolManager.Instance.GetUIPrefab(MAGICITEM_PATH, ViewID.UI_MainViewNew);
        UIUtility.AddChildToTarget(m_GridObject, obj, false, ViewID.Invaild);
        obj.name = name;
      }
      obj.SetActive(true);
      // Three columns: column is i % 3 and row is i / 3. For i = 4 that is (cellWidth,
      // -cellHeight).
      obj.transform.localPosition = new Vector3(i % 3 * m_GridComponent.cellWidth, -i / 3 * m_GridComponent.cellHeight, 0);

      MagicItemComponent com = obj.ReuseOrAdd<MagicItemComponent>();
      com.ShowItem(list[i], ClickMagicAndRefresh);
      //这是从不是查看更多状态，点击进来，显示7个位置
      if (MagicMainLogic.Instance().GetCheckMoreState() == false && list.Count > 6 && i == 5)
      {
        com.ShowItem(null, ClickMagicAndRefresh);
        index = 6;
        break;
      }
      index++;

      // In check-more, one more null slot is added after the last magic. With 8 magics, slots 0–7
      // are filled, slot 8 is empty and index becomes 9.
      if (MagicMainLogic.Instance().GetCheckMoreState())
      {
        if (i == list.Count - 1)
        {
          int nName = i + 1;
          string nameNext = string.Format(m_MagicItemName, nName);
          GameObject objNext = m_GridObject.FindCom(nameNext);
          if (null == objNext)
          {
            objNext = UIPoolManager.Instance.GetUIPrefab(MAGICITEM_PATH, ViewID.UI_MainViewNew);
            UIUtility.AddChildToTarget(m_GridObject, objNext, false, ViewID.Invaild);
            objNext.name = nameNext;
          }
          objNext.SetActive(true);
          objNext.transform.localPosition = new Vector3(nName % 3 * m_GridComponent.cellWidth,
            -nName / 3 * m_GridComponent.cellHeight, 0);

          MagicItemComponent comNext = objNext.ReuseOrAdd<MagicItemComponent>();
          comNext.ShowItem(null, ClickMagicAndRefresh);
          index++;
        }
      }
      
    }
    
    // Slots from index up to the child count are hidden by name, so items left over from a longer
    // list disappear.
    int length = m_GridObject.transform.childCount;
    //这里需要确保显示的个数准确，如果之前显示的是8个，需要隐藏
    for (int i = index; i < length; i++)
    {
      string name = string.Format(m_MagicItemName, i);
      GameObject obj = m_GridObject.FindCom(name);
      if (null != obj)
      {
        obj.SetActive(false);
      }
    }
  }

  void ClickMagicAndRefresh()
  {
    ShowMagicList();
  }

  void HideMagicList()
  {
    // Hides every slot found by its sequential name, up to the child count.
    int length = m_GridObject.transform.childCount;
    for (int i = 0; i < length; i++)
    {
      string name = string.Format(m_MagicItemName, i);
      GameObject obj = m_GridObject.FindCom(name);
      if (null != obj)
      {
        obj.SetActive(false);
      }
    }
  }

  void ShowView()
  {
    m_Name.text = m_CurCfg.Name;
    m_Sign.spriteName = m_CurCfg.Icon;
    // The highlight shows only on the button whose config id equals the selected magic type.
    if (MagicMainLogic.Instance().GetSelectMagicType() == (MagicType) m_CurCfg.Id)
    {
      m_Light.SetActive(true);
    }
    else
    {
      m_Light.SetActive(false);
    }
  }
}
