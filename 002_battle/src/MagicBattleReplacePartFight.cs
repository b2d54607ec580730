/*
 * Panel for the magic currently in battle, drawn with model depth 100 instead of 200.
 */
using UnityEngine;

public class MagicBattleReplacePartFight : MagicBattleReplacePartBase
{
    protected override void BindElement()
    {
        base.BindElement();
    }

    protected override int GetModelDepth()
    {
        return 100;
    }

}
