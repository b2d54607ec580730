/*
 * Wires tip popups to game UI objects. Each public static entry first calls
 * CSharpFunctionToLua.Check with its own class and method name; when that returns true, it
 * forwards the same arguments to CallLuaFunction. Otherwise it validates its input and runs the
 * matching private method on a shared instance. Those methods get tip content from
 * CommonTipsFactory and then either attach a press handler, so the tips view opens on press and
 * closes on release, or open the view at once. Every path uses the single view
 * ViewID.UI_Common_Tips.
 */
using UnityEngine;
using GameFramework;

class CommonTipsLogic
{
  public CommonTipsLogic(){}
  /// <summary>
  /// Shared instance for the private C# paths; it holds no state.
  /// </summary>
  private static CommonTipsLogic logic = new CommonTipsLogic() ;

  public static void ShowMonsterTipsView(GameObject obj, string monsterId, bool isBoss)
  {
    // A false result runs the C# path below, and a true result sends the call to Lua instead. The
    // other two entries follow the same pattern.
    if (!CSharpFunctionToLua.Check("CommonTipsLogic", "ShowMonsterTipsView"))
    {
      if (obj == null || string.IsNullOrEmpty(monsterId))
      {
        return;
      }
      logic.MonsterTipsView(obj,monsterId, isBoss);
      return;
    }
    CSharpFunctionToLua.CallLuaFunction("CommonTipsLogic", "ShowMonsterTipsView", obj, monsterId, isBoss);
  }

  public static void ShowCommonTipsView(GameObject obj, string id, bool isPressHandler = true, string extraDesc = "", int level = 0)
  {
    if (!CSharpFunctionToLua.Check("CommonTipsLogic", "ShowCommonTipsView"))
    {
      // Unlike ShowMonsterTipsView, obj is not checked here; a null obj makes CommonTipsView show
      // the view immediately with no anchor.
      if (string.IsNullOrEmpty(id))
      {
        return;
      }
      logic.CommonTipsView(obj, id, isPressHandler, extraDesc, level);
      return;
    }
    CSharpFunctionToLua.CallLuaFunction("CommonTipsLogic", "ShowCommonTipsView", obj, id, isPressHandler, extraDesc, level);
  }

  public static void ShowHyperCommonTipsView(string id, int level = 0, string qualityId = "", int star = 1, int fight = 0)
  {
    if (!CSharpFunctionToLua.Check("CommonTipsLogic", "ShowHyperCommonTipsView"))
    {
      if (string.IsNullOrEmpty(id))
      {
        return;
      }
      logic.HyperCommonTipsView(id, level, qualityId, star, fight);
      return;
    }
    CSharpFunctionToLua.CallLuaFunction("CommonTipsLogic", "ShowHyperCommonTipsView", id, level, qualityId, star, fight);
  }


  private void MonsterTipsView(GameObject obj, string monsterId, bool isBoss)
  {
    ITipsContent tips = CommonTipsFactory.GetInstance().GetTipsContent(monsterId, 0, TipsType.Monster, isBoss);
    if (tips == null)
    {
      return;
    }
    // Assigning with = replaces any press handler already on the object. tips is built once here
    // and captured, so every later press reuses the same tips object.
    obj.GetEvtListener().onPress = delegate(GameObject btnObj, bool isPress)
    {
      if (isPress)
      {
        UIManager.Instance.ShowView<UICommonTipsView>(ViewID.UI_Common_Tips);
        UICommonTipsView tipView = UIManager.Instance.GetView(ViewID.UI_Common_Tips) as UICommonTipsView;
        if (tipView)
        {
          tipView.UpdateView(tips, string.Empty, obj.transform);
        }
      }
      else
      {
        // A release closes the view only if it is still showing, so a release after it was closed
        // elsewhere does nothing.
        if (!UIManager.Instance.IsOnShowing(ViewID.UI_Common_Tips))
        {
          return;
        }
        UIManager.Instance.CloseView(ViewID.UI_Common_Tips);
      }
    };
  }

  private void CommonTipsView(GameObject obj, string id, bool isPressHandler = true, string extraDesc = "", int level = 0)
  {
    ITipsContent tips = CommonTipsFactory.GetInstance().GetTipsContent(id, level);
    if (tips == null)
    {
      return;
    }
    // Unity's bool conversion treats a destroyed obj as missing. That case, like isPressHandler
    // being false, takes the immediate-show branch.
    if (obj && isPressHandler)
    {
      obj.GetEvtListener().onPress = delegate(GameObject btnObj, bool isPress)
      {
        if (isPress)
        {
          UIManager.Instance.ShowView<UICommonTipsView>(ViewID.UI_Common_Tips);
          UICommonTipsView tipView = UIManager.Instance.GetView(ViewID.UI_Common_Tips) as UICommonTipsView;
          if (tipView)
          {
            tipView.UpdateView(tips, extraDesc, obj.transform);
          }
        }
        else
        {
          if (!UIManager.Instance.IsOnShowing(ViewID.UI_Common_Tips))
          {
            return;
          }
          UIManager.Instance.CloseView(ViewID.UI_Common_Tips);
        }
      };
    }
    else
    {
      UIManager.Instance.ShowView<UICommonTipsView>(ViewID.UI_Common_Tips);
      UICommonTipsView tipView = UIManager.Instance.GetView(ViewID.UI_Common_Tips) as UICommonTipsView;
      if (tipView)
      {
        tipView.UpdateView(tips, extraDesc, null);
      }
    }
  }

  private void HyperCommonTipsView(string id, int level = 0, string qualityId = "", int star = 1, int fight = 0)
  {
    // GetTipsContent is called without a type, so monster ids are not handled on this path. Both
    // tips and info must be found, or nothing is shown.
    ITipsContent tips = CommonTipsFactory.GetInstance().GetTipsContent(id, level);
    if (tips == null)
    {
      return;
    }

    IItemBaseInfo info = CommonTipsFactory.GetInstance().GetHyperItemBaseInfo(id, level, qualityId, star, fight);
    if (info == null)
    {
      return;
    }

    UIManager.Instance.ShowView<UICommonTipsView>(ViewID.UI_Common_Tips);
    UICommonTipsView tipView = UIManager.Instance.GetView(ViewID.UI_Common_Tips) as UICommonTipsView;
    if (tipView)
    {
      tipView.UpdateView(new HyperLinkTips(tips, info), string.Empty, null);
    }
  }
}
