using System;

namespace ConfigHelper
{
    /// <summary>
    /// Marks a class whose rows are read from a configuration table ([AutoConfig] on BattleCfg and
    /// CONFIG_battle.Drop).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AutoConfigAttribute : Attribute
    {
    }
}
