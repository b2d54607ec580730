/*
 * Holds shared game numbers, UI sprite names and prompt texts. Most texts are read from
 * CodeChineseHelper by id in static field initializers. These run once, no later than the first
 * access to a static field of this class, so that config must be loaded before then, and any later
 * reload does not change these strings.
 */
using UnityEngine;

public class CommonConst 
{
    /// <summary>
    /// Highest star count a stage can award.
    /// </summary>
    public const int STAR_COUNT = 3;        // 满星
    public const int ITEM_SWEEP_TICKET = 806001;        // 扫荡券

    public static string TIPS_XX_LEVEL_OPEN = CodeChineseHelper.instance.GetCfg("142").Text;
    public static string RECEIVE_SUCCEED = CodeChineseHelper.instance.GetCfg("82").Text;
    public static string TIPS_PROMPT = CodeChineseHelper.instance.GetCfg("115").Text;
    public static string TIPS_CANCEL = CodeChineseHelper.instance.GetCfg("143").Text;
    /// <summary>
    /// This text is a compile-time literal, unlike its neighbours, and does not come from config.
    /// </summary>
    public const string TIPS_NET_REQUEST_ERROR = "请求数据错误!";
    public static string TIPS_CHECK_PRIVILEGE = CodeChineseHelper.instance.GetCfg("144").Text;

    public static string TIPS_POWER_NOT_ENOUGH = CodeChineseHelper.instance.GetCfg("145").Text;
    public static string TIPS_COUNT_NOT_ENOUGH = CodeChineseHelper.instance.GetCfg("146").Text;

    public static string COPY_CHAPTER_MAP_NO_OPEN = CodeChineseHelper.instance.GetCfg("147").Text;
    public static string COPY_STAGE_NO_OPEN = CodeChineseHelper.instance.GetCfg("148").Text;
    public static string COPY_STAGE_NO_OPEN2 = CodeChineseHelper.instance.GetCfg("149").Text;
    /// <summary>
    /// Sprite names for stage buttons and headers in the lower and upper parts of the copy map.
    /// They are plain text, not config lookups.
    /// </summary>
    public static string COPY_STAGE_DOWN_NOPASS_IMAGE = "btn_DiTu01_n";
    public static string COPY_STAGE_DOWN_BIGBOSS_IMAGE = "btn_DiTu01_h";
    public static string COPY_STAGE_DOWN_PASS_IMAGE = "btn_DiTu01_d";

    public static string COPY_STAGE_UP_BIGBOSS_IMAGE = "bg_FuBen_Boss";
    public static string COPY_STAGE_UP_SMALLBOSS_IMAGE = "bg_FuBen_Elite";

    public static string COPY_TIPS_ELITE_NO_OPEN = CodeChineseHelper.instance.GetCfg("151").Text;
    public static string COPY_LABEL_XX_LEVEL_OPEN_BOX = CodeChineseHelper.instance.GetCfg("152").Text;
    /// <summary>
    /// Prefix to which a box index is appended to form a box sprite name.
    /// </summary>
    public static string COPY_BOX_IMAGE_NAME_PREFIX = "ect_BaoXiang_0";

    public static string COPY_TIPS_RESET_STAGE_COUNT = CodeChineseHelper.instance.GetCfg("153").Text;
    public static string COPY_TIPS_RESET_NOT_ENOUGH = CodeChineseHelper.instance.GetCfg("154").Text;

    public static string COPY_TIPS_VIP_XX_OPEN_SWEEP = CodeChineseHelper.instance.GetCfg("155").Text;
    public static string COPY_TIPS_VIP_XX_OPEN_GOLD_SWEEP = CodeChineseHelper.instance.GetCfg("156").Text;
    public static string COPY_TIPS_SWEEP_TICKET_NOT_ENOUGH = CodeChineseHelper.instance.GetCfg("157").Text;
    public static string COPY_TIPS_SWEEP_XX_COUNT = CodeChineseHelper.instance.GetCfg("158").Text;
    public static string COPY_TIPS_NOT_SWEEP = CodeChineseHelper.instance.GetCfg("159").Text;

    public static string COPY_TIPS_STAR_NO_ENOUGH = CodeChineseHelper.instance.GetCfg("160").Text;

    public static string EMBATTLE_TIPS_PLAYER_MUST_BATTLE = CodeChineseHelper.instance.GetCfg("161").Text;
    public static string EMBATTLE_TIPS_ROLE_NUM_MORE_THAN_MAX = CodeChineseHelper.instance.GetCfg("162").Text;
    public static string EMBATTLE_TIPS_XX_HERO_NOT_GO_TO_BATTLE = CodeChineseHelper.instance.GetCfg("163").Text;
    public static string EMBATTLE_TIPS_HERO_COUNT_BATTLE = CodeChineseHelper.instance.GetCfg("164").Text;
    public static string EMBATTLE_TIPS_NOT_ENOUGH_5_HERO = CodeChineseHelper.instance.GetCfg("165").Text;
    public static string EMBATTLE_TIPS_DEAD_HERO = CodeChineseHelper.instance.GetCfg("166").Text;
    public static string EMBATTLE_TIPS_DEFEND_HERO = CodeChineseHelper.instance.GetCfg("167").Text;

    /// <summary>
    /// int.MaxValue means no player level can reach it, so the feature gated by it stays closed.
    /// </summary>
    public const int COPY_HERO_OPEN_LEVEL = int.MaxValue;        // 主将开启等级 默认不开启

    /// <summary>
    /// Layout numbers for hero formation: an offset used when moving heroes on and off the lineup,
    /// and the number of heroes in one row.
    /// </summary>
    public const int EMBATTLE_HERO_MOVE_OFFSET = 2;//英雄上阵下找的偏移量
    public const int EMBATTLE_HERO_ONE_LINE_MAX = 6;//英雄编队一行的总数
}
