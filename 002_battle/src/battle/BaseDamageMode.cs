/*
 * Abstract base for damage strategies. Both OnDamage overloads and GetMode do nothing by default,
 * so a subclass overrides only what it needs.
 */
namespace battle
{
    public abstract class BaseDamageMode
    {
        public virtual void OnDamage(Character attack, Character target, float hurt, bool isCritical)
        {
        }

        public virtual void OnDamage(Character unit, float hurt, bool isCritical)
        {
        }

        public virtual string GetMode()
        {
            return string.Empty;
        }

    }
}
