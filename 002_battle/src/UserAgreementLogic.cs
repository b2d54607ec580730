/*
 * Opens the user agreement in the introduce view through one eagerly created shared instance. The
 * parameterless Show hands off to a Lua function when one is registered, and then returns without
 * opening a C# view. Otherwise it reads the agreement from config. The overload shows a title and
 * content supplied by the caller.
 */
using System.Text;
using UnityEngine;

public class UserAgreementLogic
{
   
    /// <summary>
    /// 新人介绍界面
    /// </summary>
    private UIIntroduceView introduceView;

    /// <summary>
    /// 实体对象
    /// </summary>
    private static UserAgreementLogic userAgreementLogic=new UserAgreementLogic();

    public UserAgreementLogic()
    {
    }

    /// <summary>
    /// 获取用户协议逻辑类
    /// </summary>
    /// <returns></returns>
    public static UserAgreementLogic GetInstance()
    {
        return userAgreementLogic;
    }

    
    public void Show()
    {
        if (CSharpFunctionToLua.Check("UserAgreementLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UserAgreementLogic", "Show");
            return;
        }
        UserAgreement userAgreement = ICfgHelper<UserAgreementHelper, UserAgreement>.instance.GetString();
        introduceView = UIIntroduceView.Show();
        introduceView.SetTitle(userAgreement.title);
        introduceView.SetContent(userAgreement.content);
    }

    public void Show(string title, string content)
    {
        introduceView = UIIntroduceView.Show();
        introduceView.SetTitle(title);
        introduceView.SetContent(content);
    }
}
