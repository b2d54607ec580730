/*
 * On enable, reduces drops by a random amount drawn between the two numbers in BuffValue, written
 * as "a|b".
 */
namespace battle
{
    public class VampireGoldBuff : BaseBuff
    {
        protected override  void OnEnable() 
        {
            string[] ss = m_BufferCfg.BuffValue.Split('|');
            float a = float.Parse(ss[0]);
            float b = float.Parse(ss[1]);
            float dropCount = BattleUtil.Random(a , b);
            // Amounts of 1 or more are truncated, so 2.7 becomes 2; smaller amounts are passed on
            // as the float.
            if (dropCount >= 1)
            {
                DropBoxMgr.instance.ReduceDrop(2, 1, (int)dropCount);
            }
            else
            {
                DropBoxMgr.instance.ReduceDrop(2, 1, dropCount);
            }
        }
    }
}
