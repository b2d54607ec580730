/*
 * Opens the advance-success view, through a Lua handler when one is registered. Otherwise it packs
 * the current role, previous role and title into ViewData, opens the view, and BindEvents fills
 * it. BindEvents sets up the close handler, the attribute rows, the before and after fighting
 * values, the skill and the final height. A single static instance holds the current view, which
 * BindEvents reads.
 */
using System.Collections;
using GameFramework;
using System.Collections.Generic;

public class RoleAdvanceSucceedLogic
{
    RoleAdvanceSucceedView view;
    /// <summary>
    /// Attribute names read through GetByName for the Career title.
    /// </summary>
    string[] showAttr = new string[]{ "LifeGrowUp", "PhysicqueDefGrouUp", "SpiritDefGrowUP", "AttackGrowUp" };
    static RoleAdvanceSucceedLogic logic = new RoleAdvanceSucceedLogic();
    public static void Show(RoleAdvanceBaseInfo preRole, RoleAdvanceBaseInfo curRole, Ttile title)
    {
        if (CSharpFunctionToLua.Check("RoleAdvanceSucceedLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleAdvanceSucceedLogic", "Show", new object[] { preRole, curRole, title });
            return;
        }
        ViewData viewData = new ViewData();
        ArrayList list = new ArrayList();
        list.Add(curRole);
        list.Add(preRole);
        list.Add(title);
        viewData.data = list;
        logic.view = RoleAdvanceSucceedView.Show(viewData);
        // Must run after the view is assigned above, since BindEvents reads the view field.
        logic.BindEvents(preRole,curRole,title);
    }
    void BindEvents(RoleAdvanceBaseInfo preRole, RoleAdvanceBaseInfo curRole, Ttile title)
    {
        view.CloseOnClick = () =>
        {
            UIManager.Instance.CloseView(view);
        };
        List<QualityAttri> qualityAttr = new List<QualityAttri>();
        // Advance always shows one life row, even when unchanged; Career shows only those of the
        // four attributes that changed.
        switch (title)
        {
            case Ttile.Advance:
                QualityAttri attr = new QualityAttri();
                attr.afterValue = curRole.attrData.Life;
                attr.name = "life";
                attr.beforeValue = preRole.attrData.Life;
                qualityAttr.Add(attr);
                break;
            case Ttile.Career:
                qualityAttr = GetQualityAttr(preRole, curRole);
                break;
        }
        view.RefreshAttri(qualityAttr, preRole.fighting, curRole.fighting);
        SkillItem sk;
        // -1 means no skill index is pending. A pending index selects a skill from the current
        // role and is reset to -1, so a later display does not reuse it; otherwise an empty id is
        // passed.
        if (NetMsg_Skill.OpenIndex != -1)
        {
            sk = curRole.skills[NetMsg_Skill.OpenIndex];
            NetMsg_Skill.OpenIndex = -1;
            view.RefreshSkill(sk.SkillId);
        }
        else
        {
            view.RefreshSkill("");
        }
        view.ResetHeight();
    }
    /// <summary>
    /// Adds a row only when the values differ under exact float comparison, e.g. 100 to 120 gives a
    /// row and 100 to 100 is skipped; an empty list is possible.
    /// </summary>
    List<QualityAttri> GetQualityAttr(RoleAdvanceBaseInfo prerole, RoleAdvanceBaseInfo currole)
    {
        List<QualityAttri> qualityAttr = new List<QualityAttri>();
        for (int i = 0; i < showAttr.Length; i++)
        {
            QualityAttri attr = new QualityAttri();
            attr.name = showAttr[i];
            float prenum = prerole.attrData.GetByName(attr.name);
            float curnum = currole.attrData.GetByName(attr.name);
            if (prenum != curnum)
            {
                attr.afterValue = curnum;
                attr.beforeValue = prenum;
                qualityAttr.Add(attr);
            }
        }
        return qualityAttr;
    }
    public enum Ttile
    {
        Advance,
        Career,
    }

    public class QualityAttri
    {
        public string name;
        public double beforeValue;
        public double afterValue;
    }
}
