using System;

/// <summary>
/// Holds one dialog's state: the tip text, the action for the sure button, an optional IgnoreAction
/// whose presence also shows the choice button, and the UserChoice flag that the choice button
/// flips. Clear resets all four so the object can be refilled.
/// </summary>
public class MsgBoxIgnoreViewData
{
    private string tips;
    private Action sureAction;
    private Action ignoreAction;
    private bool userChoice;

    public bool UserChoice
    {
        get
        {
            return userChoice;
        }
        set
        {
            userChoice = value;
        }
    }

    public string Tips
    {
        get
        {
            return tips;
        }
        set
        {
            tips = value;
        }
    }

    public Action SureAction
    {
        get
        {
            return sureAction;
        }
        set
        {
            sureAction = value;
        }
    }

    public Action IgnoreAction
    {
        get
        {
            return ignoreAction;
        }
        set
        {
            ignoreAction = value;
        }
    }


    public void Clear()
    {
        tips = string.Empty;
        sureAction = null;
        ignoreAction = null;
        userChoice = false;
    }
}
