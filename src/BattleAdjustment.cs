using UnityEngine;


/// <summary>
/// Per-battle hooks; both do nothing unless overridden.
/// </summary>
public class BattleAdjustment : BaseGameSystem
{
    public virtual void AdjustBattle(BattleDefinition battle)
    {       
    }
    public virtual void InBattleAdjustment(Player player)
    {
    }
}
