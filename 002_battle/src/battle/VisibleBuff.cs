/*
 * On enable, makes the target unit attackable and activates its game object.
 */
namespace battle
{
    public class VisibleBuff : BaseBuff
    {
        protected override void OnEnable()
        {
            CharacterStatusPool.Instance.SetAttackable(m_TargetUnit, true);
            m_TargetUnit.gameObject.SetActive(true);
        }
    }
}
