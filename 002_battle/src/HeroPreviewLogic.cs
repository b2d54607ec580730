/*
 * Opens the hero detail view for one role and keeps the list of roles that the arrows cycle
 * through. A single static instance holds the current config, the list and the view. Each Show can
 * be replaced by a Lua function.
 */
using System;
using System.Collections.Generic;
using CONFIG_role;

public class HeroPreviewLogic
{
    HeroPreview view;
    RoleCfg cfg;
    List<RoleCfg> roleIds;

    public HeroPreviewLogic()
    {

    }

    static HeroPreviewLogic logic = new HeroPreviewLogic();

    /// <summary>
    /// 查看英雄详细，详情属性
    /// </summary>
    /// <param name="roleId">roleId</param>
    /// <param name="roleIds">需要查看的roleId数组</param>
    public static void Show(string roleId, List<RoleCfg> roleIds)
    {
        if (CSharpFunctionToLua.Check("HeroPreviewLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroPreviewLogic", "Show", new object[] { roleId, roleIds });
            return;
        }
        logic.cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(roleId);
        if (logic.cfg == null)
        {
            return; 
        }
        logic.roleIds = roleIds;
        // InitView is passed as the view's activation callback and is also called directly with
        // the returned view; a null view is ignored.
        logic.view = HeroPreview.Show(logic.InitView);
        logic.InitView(logic.view);
    }

    /// <summary>
    /// 查看英雄详细，详情属性
    /// </summary>
    /// <param name="templateId">模板属性ID(模板属性下只有一个roleId)</param>
    public static void Show(string templateId)
    {
        if (CSharpFunctionToLua.Check("HeroPreviewLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroPreviewLogic", "Show", new object[] { templateId });
            return;
        }
        List<RoleCfg> l = new List<RoleCfg>();
        RoleCfg cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByTemplateID(templateId);
        l.Add(cfg);
        Show(templateId, l);
    }

    private void InitView(GameFramework.View actiView)
    {
        if (actiView == null)
        {
            return;
        }
        view = actiView as HeroPreview;
        view.WhichBtnOnClick = WhichBtnOnClick;
        // With fewer than two roles, the arrows are hidden.
        view.RefreshView(cfg, roleIds.Count < 2);
    }

    private void WhichBtnOnClick(HeroPreview.WhichBtnEvent obj)
    {
        string id = string.Empty;
        // Finds the current role in the list. If it is absent the index is -1, so Left goes to the
        // last role and Right to the first.
        int index = roleIds.FindIndex((RoleCfg s) => { return s.roleId == cfg.roleId; } );
	    switch (obj)
	    {
            case HeroPreview.WhichBtnEvent.Left:
                // Wraps around: with 3 roles, Left from index 0 goes to 2 and Right from 2 goes to
                // 0.
                index = index > 0 ? index - 1 : roleIds.Count - 1;
                id = roleIds[index].roleId;
                break;
            case HeroPreview.WhichBtnEvent.Right:
                index = index < roleIds.Count - 1 ? index + 1 : 0;
                id = roleIds[index].roleId;
                break;
	    }
        // A one-role list wraps onto itself, so nothing is refreshed.
        if ( cfg.roleId != id)
        {
            cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(id);
            view.RefreshView(cfg, roleIds.Count < 2);
        }
    }
}
