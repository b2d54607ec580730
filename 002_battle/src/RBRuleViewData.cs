/*
 * Holds the rules text for RBRuleView and pushes itself to the most recently registered callback
 * whenever Fire runs.
 */
using System;
using UnityEngine;
using GameFramework;
public class RBRuleViewData
{
    ViewDataMonitor m_Monitor;

    private string ruleString;

    public string RuleString
    {
        get
        {

            return ruleString;
        }
    }


    public void Register(Action<RBRuleViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(string rule)
    {
        ruleString = rule;
    }




}
