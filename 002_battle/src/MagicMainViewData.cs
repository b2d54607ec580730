/*
 * Holds the selection state of the magic screen: the right-hand view type, the selected magic id
 * and type, the check-more and right-only flags, the left-scroll reset flag and a list of newly
 * composed ids. Register wraps an update callback in a new ViewDataMonitor, and Fire triggers it
 * with this object. Register must come before Fire, because m_Monitor is null until then.
 */
using System.Collections.Generic;

public class MagicMainViewData
{
  private ViewDataMonitor m_Monitor;

  //底层，当前选择打开的那个界面，升级，进化，淬炼，传承
  private MagicViewType m_SeletViewType;

  public bool ResetLeftScroll
  {
    get { return m_ResetLeftScroll; }
  }

  /// <summary>
  /// Starts true, so the first rebuild resets the scroll position.
  /// </summary>
  private bool m_ResetLeftScroll = true;
  //当前选择的灵技ID
  private string m_SelectMagic;

  private List<string> m_NewCompose = new List<string>();

  public List<string> NewCompose
  {
    get { return m_NewCompose; }
  }
  
  //当前选择的灵技类型
  private MagicType m_SelectMagicType;

  private bool m_CheckMore;

  private bool m_OnlyUpdateRightView;

  //判断是不是只更新右侧，左侧不刷新
  public bool OnlyUpdateRightView
  {
    get { return m_OnlyUpdateRightView; }
  }

  public MagicType SelectMagicType
  {
    get { return m_SelectMagicType; }
  }

  //获取灵技界面是否左侧查看更多
  public bool CheckMore
  {
    get { return m_CheckMore; }
  }

  public string SelectMagic
  {
    get { return m_SelectMagic; }
  }

  public MagicViewType SeletViewType
  {
    get { return m_SeletViewType; }
  }

  //传入，当前界面将要被更新的函数
  public void Register(System.Action<MagicMainViewData> updateFunc)
  {
    // Each Register makes a new monitor, so Fire only reaches the callback from the latest
    // Register.
    m_Monitor = new ViewDataMonitor();
    m_Monitor.regAction(() =>
    {
      updateFunc(this);
    });
  }

  public void Fire()
  {
    m_Monitor.fireUpdate();
  }

  public void SetSelectViewType(MagicViewType type)
  {
    m_SeletViewType = type;
  }

  public void SetSelectMagic(string item)
  {
    m_SelectMagic = item;
  }

  public void SetSelectMagicType(MagicType type)
  {
    m_SelectMagicType = type;
  }

  //设置是不是查看更多状态，查看更多刷新左侧，不查看更多刷新右侧
  public void SetCheckMoreState(bool state)
  {
    m_CheckMore = state;
  }

  //只需要刷新右侧
  public void SetOnlyUpdateRightView(bool state)
  {
    m_OnlyUpdateRightView = state;
  }

  public void SetResetLeftScroll(bool state)
  {
    m_ResetLeftScroll = state;
  }


  //清空界面刷新数据
  public void ClearData()
  {
  }

  public void AddNewComposeMagic(string id)
  {
    // Duplicates are allowed, and the same id can be added twice.
    m_NewCompose.Add(id);
  }

  public void RemoveNewComposeMagic(string id)
  {
    // An empty list returns early; otherwise Remove deletes only the first matching id.
    if (m_NewCompose.Count == 0)
    {
      return;
    }

    if (m_NewCompose.Contains(id))
    {
      m_NewCompose.Remove(id);
    }
  }

  public void ClearNewComposeData()
  {
    m_NewCompose.Clear();
  }
}
