namespace PlayerData
{
    #region 事件定义
    /// <summary>
    /// Handlers tell changes apart by this value, so appending is safer than reordering members.
    /// </summary>
    public enum PlayerUpdateEvents
    {
        AttrUpdate,    //玩家属性更新
        MagicUpdate,   //永恒战纹等级更新
        UpdateFromUserData,  //玩家基础信息更新
        UpdateFromUserGameData,   //玩家游戏信息更新
        UpdateModelID,  //玩家模型更新
        PlayerUpgrade,  //玩家升级
    }
    #endregion
}
