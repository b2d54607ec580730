/// <summary>
/// Bundles one role's data with its display flags and touch callback. The constructor stores each
/// argument as given, with defaults of no team, HP hidden, not dead, not searching and null
/// attributes. It also declares two delegate types: one receives role data, the other a template id
/// string, the form Embattle3DShowView passes to its touch callback.
/// </summary>
public class EmbattleRoleInfo
{
    public tagRoleData roleData;
    public CurAttrData curAttrData;

    public bool isSelect;
    public EmbattleTeamEnum teamState;

    public EmbattleRoleInfo.TouchHeroDelegate callback;

    public bool isShowHP;
    public bool isDeath;
    public bool isSearching;


    public EmbattleRoleInfo(tagRoleData roleData, bool isSelect, TouchHeroDelegate callback,
        EmbattleTeamEnum teamState = EmbattleTeamEnum.NO_TEAM, bool isShowHP = false, bool isDeath = false,
        bool isSearching = false, CurAttrData curAttrData = null)
    {
        this.roleData = roleData;
        this.isSelect = isSelect;
        this.teamState = teamState;
        this.isShowHP = isShowHP;
        this.callback = callback;
        this.isDeath = isDeath;
        this.isSearching = isSearching;
        this.curAttrData = curAttrData;
    }

    #region delegate类型申明

    public delegate void TouchHeroDelegate(tagRoleData roleData);

    public delegate void TouchHeroModelDelegate(string templateId);
    #endregion
}
