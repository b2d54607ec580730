/*
 * Shows one privilege description string in a single label. The part has no buttons, so both
 * callback hooks are empty.
 */
using FightGrowth;
using UnityEngine;

public sealed class FightUpPrivilgePart : FRP.FRPSimplePart<IFightUpPrivilegeData>
{
    private const string privilegeDescStr = "Label";

    UILabel privilegeDesc;

    private static ViewID PartViewID = ViewID.FightUpPrivilgePart;

    /// <summary>
    /// Null data leaves the label text unchanged. Any markup already in Desc is rendered as given.
    /// </summary>
    public override void UpdateDataAndUI(IFightUpPrivilegeData data, int index)
    {
        if (data == null)
        {
            return;
        }
        this.privilegeDesc.text = data.Desc;
    }

    public static new string GetPrefab()
    {
        return FRP.FRPSimplePart<IFightUpPrivilegeData>.GetPrefab(PartViewID);
    }

    protected override void OnAwake()
    {
        var go = gameObject;
        privilegeDesc = go.FindThenScript<UILabel>(privilegeDescStr);
    }

    

    protected override void InitCallbacks()
    {
        
    }

    public override void ClearCallbacks()
    {
       
    }
}
