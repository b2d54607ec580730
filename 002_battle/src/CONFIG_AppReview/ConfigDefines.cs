/*
 * Small config-side types grouped by namespace: an open/close state, notification kinds, a
 * privilege tip lookup keyed by a struct value, plot trigger kinds, and a field reader that
 * returns a value by field name as a string or as a struct type.
 */
namespace CONFIG_AppReview
{
    public enum FunState
    {
        OPEN,
        CLOSE,
    }
}

namespace CONFIG_Notifications
{
    public enum NotificationType
    {
        Client,
        Server,
    }
}

namespace CONFIG_Privilege
{
    public interface IPriProHelper
    {
        IPrivilegeProperty @get<T>(T val) where T : struct;
    }

    public interface IPrivilegeProperty
    {
        string getBuyTip();
        string getNomoreTip();
        string getEnableTip();
    }
}

namespace CONFIG_plot
{
    internal enum AssistType
    {
        NORMAL,
        HERO_INVINCIBLE,
        HIDE_HERO,
    }

    public enum TriggerHeroType
    {
        NONE,
        MAIN_HERO,
        OTHER_HERO,
        ALL_HERO,
    }

    public enum TriggerType
    {
        /// <summary>
        /// TriggerType starts at 1, so the default value 0 matches no member.
        /// </summary>
        MINE_HP_LOW_LIMIT = 1,
        ENEMY_HP_LOW_LIMIT = 2,
        MINE_TEAM_DIE_NUM = 3,
    }
}

namespace ConfigHelper
{
    public interface Adapter
    {
        string getFieldValue(string fieldName);
        bool tryGetFieldValue<V>(string fieldName, out V value) where V : struct;
        V getFieldValue<V>(string fieldName) where V : struct;
    }
}
