/// <summary>
/// 竞猜公会信息
/// </summary>
    public class GCompGuessGroupInfo
    {
        /// <summary>
        /// 公会id
        /// </summary>
        private string groupId;
        /// <summary>
        /// 公会名称
        /// </summary>
        private string groupName;
        /// <summary>
        /// 公会图标
        /// </summary>
        private string groupIcon;
        /// <summary>
        /// 赔率（大于当前赔率会提示）
        /// </summary>
        private float rate;
        /// <summary>
        /// 公会总金额
        /// </summary>
        private long totalCoin;
        /// <summary>
        /// 公会总支持人数
        /// </summary>
        private int totalPlayer;



        public string GroupId
        {
            get { return groupId; }
        }

        public string GroupName
        {
            get { return groupName; }
        }
        public string GroupIcon
        {
            get { return groupIcon; }
        }
        /// <summary>
        /// 赔率
        /// </summary>
        public float Rate
        {
            get { return rate; }
        }

        public long TotalCoin
        {
            get { return totalCoin; }
        }

        public int TotalPlayer
        {
            get { return totalPlayer; }
        }
    }
