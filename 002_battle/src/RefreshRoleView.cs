/// <summary>
/// 刷新玩家方式
/// </summary>
public enum RefreshRoleView
{
    EquipInfoView,//刷新装备
    EquipGainInfoView,//刷新装备属性
    RoleView//角色界面
}
