namespace InfoData
{
    /// <summary>
    /// 好友数据
    /// </summary>
    public class FriendInfo
    {
        /// <summary>
        /// Plain data holder for friend screens; all fields are freely settable.
        /// </summary>
        public string userName { get; set; } //玩家账号名字

        public string headImage { get; set; } //头像

        public int level { get; set; } //等级

        public int floorNum { get; set; } //层数
    }
}
